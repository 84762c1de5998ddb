// A plain stand-in for Sirenix.OdinInspector, written for this project: it is not Odin Inspector.
// The attributes hold what they are given; the editor that acts on them is not rebuilt.
using System;

namespace Sirenix.OdinInspector
{
    public enum InfoMessageType { Error }

    public class RequiredAttribute : Attribute { }

    public class ShowInInspectorAttribute : Attribute { }

    public class CustomValueDrawerAttribute : Attribute
    {
        public string Action { get; }

        public CustomValueDrawerAttribute(string action)
        {
            Action = action;
        }
    }

    public class ValidateInputAttribute : Attribute
    {
        public string Condition { get; }
        public string DefaultMessage { get; }
        public InfoMessageType MessageType { get; }

        public ValidateInputAttribute(string condition, string defaultMessage, InfoMessageType messageType)
        {
            Condition = condition;
            DefaultMessage = defaultMessage;
            MessageType = messageType;
        }
    }
}
