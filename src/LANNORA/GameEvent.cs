using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANNORA
{
    // This scriptable object implements a game event.
    //
    // To raise the event, its Raise method is called. Nothing else is needed.
    //
    // To register a listener, its RegisterListener method is called.
    // RegisterListener does nothing if the listener given as a parameter has
    // already been registered.
    //
    // To unregister a listener, its UnregisterListener method is called.

    [CreateAssetMenu(menuName = "LANNORA/GameEvent")]
    public class GameEvent : ScriptableObject
    {
        /// <summary>
        /// This list is private and not serialised, so registrations exist only at runtime and are
        /// never saved with the asset.
        /// </summary>
        private readonly List<IGameEventListener> eventListeners =
            new List<IGameEventListener>();
        [Multiline] public string DeveloperDescription = string.Empty;
        public List<GameEventParameterDescriptor> Parameters = new List<GameEventParameterDescriptor>();

        public void Raise(params object[] parameters)
        {
            CheckParameterTypes(parameters);

            // Walks the list backwards so that a listener can unregister itself from inside
            // OnEventRaised without another listener being skipped. Listeners registered later are
            // called first.
            for (int i = eventListeners.Count - 1; i >= 0; i--)
                eventListeners[i].OnEventRaised(this, parameters);
        }

        public void RegisterListener(IGameEventListener listener)
        {
            // Stops a listener being added twice, which would notify it twice for each Raise.
            if (!eventListeners.Contains(listener))
                eventListeners.Add(listener);
        }

        public void UnregisterListener(IGameEventListener listener)
        {
            // Removing a listener that was never registered does nothing.
            eventListeners.Remove(listener);
        }

        private void CheckParameterTypes(object[] parameters)
        {
            // The counts must match before the loop below, so that indexing parameters by
            // Parameters.Count stays in range.
            if (parameters.Length != Parameters.Count)
                throw new ArgumentException($"Parameters count mismatch for event {name}.\n" +
                    $"Expected: {Parameters.Count} Passed: {parameters.Length}");

            for (int i = 0; i < Parameters.Count; i++)
            { 
                Type paramType = Parameters[i].GetAssemblyType();
                Type passedType = parameters[i].GetType();
                // A descriptor whose type name cannot be resolved gives a null type and is
                // reported as a mismatch. Derived types are accepted through IsAssignableFrom.
                if (paramType == null || !paramType.IsAssignableFrom(passedType))
                    throw new ArgumentException($"Parameter types mismatch for event {name}.\n" +
                        $"Expected: {paramType} Passed: {passedType}");
            }
        }
    }
}
