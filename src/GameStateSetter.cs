using Sirenix.OdinInspector;
using LANNORA;
using UnityEngine;

/// <summary>
/// This class is used to set current value of game state in prefab and other game object.
/// </summary>
public class GameStateSetter : MonoBehaviour
{
    #region Fields

    [SerializeField]
    [Required]
    protected GameStateVariableReference currentGameStateReference;
    [SerializeField]
    protected GameState gameStateToSet;

    #endregion


    #region Methods

    private void Awake()
    {
        // Set in Awake so the shared state holds this value before any Start runs. If several
        // setters wake, the last one's value remains.
        currentGameStateReference.Value = gameStateToSet;
    }
    #endregion
}
