// A plain stand-in for UnityEditor, written for this project: it is not Unity's editor. It holds
// only what GameEventParameterDescriptor.DrawType calls, and renders nothing: the field gives back
// its text as it is, the help box writes its message.
using System;
using UnityEngine;

namespace UnityEditor
{
    public enum MessageType { Error }

    public static class EditorGUILayout
    {
        public static string TextField(GUIContent label, string text)
        {
            return text;
        }

        public static void HelpBox(string message, MessageType type)
        {
            Console.WriteLine($"{type}: {message}");
        }
    }
}
