using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace LANNORA
{
    [Serializable]
    public class GameEventParameterDescriptor
    {
        [CustomValueDrawer("DrawType")]
        public string Type;
        public string Name;

        public Type GetAssemblyType()
        {
            // Returns null instead of throwing when the name cannot be resolved. Types outside
            // mscorlib and the calling assembly need an assembly-qualified name.
            return System.Type.GetType(Type, false);
        }

#if UNITY_EDITOR
        /// <summary>
        /// Draws the type name, with an error where it names no type that GetAssemblyType finds.
        /// </summary>
        private string DrawType(string value, GUIContent label)
        {
            Type = UnityEditor.EditorGUILayout.TextField(label, value);
            if (Type == null || GetAssemblyType() == null)
                UnityEditor.EditorGUILayout.HelpBox($"No type is named \"{Type}\"", UnityEditor.MessageType.Error);
            return Type;
        }
#endif
    }
}
