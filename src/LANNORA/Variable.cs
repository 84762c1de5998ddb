using Sirenix.OdinInspector;
using System;
using UnityEngine;

namespace LANNORA
{
    // This scriptable object implements a variable, the type for which is given
    // as a template parameter.
    //
    // Its value can be got or set from code as read-only or read-write.

    public class Variable<T> : ScriptableObject
    {
        /// <summary>
        /// The value stored in the asset. It is read only as the starting value at runtime.
        /// </summary>
        [HideInInspector] [SerializeField] private T serialisedValue = default;
        [HideInInspector] [NonSerialized] private T runtimeValue = default;
        [NonSerialized] private bool isInitialised;
        [Multiline] public string DeveloperDescription = string.Empty;

        [ShowInInspector] public T Value
        {
            get
            {
                Initialise();
                return Application.isPlaying ? runtimeValue : serialisedValue;
            }
            set
            {
                Initialise();
                if (Application.isPlaying)
                    runtimeValue = value;
                else
                    serialisedValue = value;
            }
        }

        private void Initialise()
        {
            // The value is copied only in play mode and only once per load, because isInitialised
            // is not serialised. Changes made while playing affect runtimeValue only, so the saved
            // asset value stays as it was after play.
            if (!isInitialised && Application.isPlaying)
            {
                runtimeValue = serialisedValue;
                isInitialised = true;
            }
        }
    }
}
