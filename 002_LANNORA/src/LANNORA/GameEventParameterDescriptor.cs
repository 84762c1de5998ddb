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
    }
}
