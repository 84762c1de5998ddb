/*
 * Turns game state change requests into scene load requests, and announces the new state only
 * after a scene has loaded. A request event carrying a GameState picks which referenced scene to
 * request, or quits the application. The later scene-loaded event raises the changed event with
 * whatever the shared gameState reference holds at that moment. This class never writes gameState
 * itself, so the announced value depends on something else setting it before loading completes,
 * such as a GameStateSetter in the loaded scene.
 */
using System;
using Sirenix.OdinInspector;
using LANNORA;
using UnityEngine;

/// <summary>
/// Manages the game's state, react to state change requests,
/// sends request to change scenes when state changes.
/// </summary>
public class GameStateController : MonoBehaviour, IGameEventListener
{
    [SerializeField]
    protected GameStateVariableReference gameState;

    [SerializeField]
    private UnitySceneVariableReference mainMenuScene;
    [SerializeField]
    private UnitySceneVariableReference creditsScene;
    [SerializeField]
    private UnitySceneVariableReference gameScene;

    [SerializeField]
    [Required]
    [InputGameEvent("GameState gameState")]
    protected GameEvent gameStateChangeRequest;

    [SerializeField]
    [Required]
    [OutputGameEvent("GameState gameState")]
    protected GameEvent gameStateChangedEvent;

    [SerializeField]
    [Required]
    [OutputGameEvent("UnityScene scene")]
    protected GameEvent loadSceneRequest;

    [SerializeField]
    [Required]
    [InputGameEvent]
    protected GameEvent sceneLoadedEvent;

    /// <summary>
    /// Listening is tied to the enabled state, so events raised while this component is disabled
    /// never reach it.
    /// </summary>
    protected void OnEnable()
    {
        gameStateChangeRequest.RegisterListener(this);
        sceneLoadedEvent.RegisterListener(this);
    }

    protected void OnDisable()
    {
        gameStateChangeRequest.UnregisterListener(this);
        sceneLoadedEvent.UnregisterListener(this);
    }

    /// <summary>
    /// Raises the game state changed event with the current game state
    /// </summary>
    private void ChangeGameState()
    {
        gameStateChangedEvent.Raise(gameState.Value);
    }

    public void OnEventRaised(GameEvent gameEvent, object[] parameters)
    {
        if (gameEvent == gameStateChangeRequest)
        {
            // The first parameter must be a boxed GameState; any other type fails the unboxing
            // cast with an InvalidCastException.
            GameState newGameState = (GameState)parameters[0];
            OnGameStateChangeRequested(newGameState);
        }
        else if (gameEvent == sceneLoadedEvent)
        {
            ChangeGameState();
        }
    }

    /// <summary>
    /// Prepare game, raise events and request scene load
    /// </summary>
    /// <param name="newGameState"></param>
    private void OnGameStateChangeRequested(GameState newGameState)
    {
        switch (newGameState)
        {
            case GameState.MainMenu:
                loadSceneRequest.Raise(mainMenuScene.Value);
                break;
            case GameState.Game:
                loadSceneRequest.Raise(gameScene.Value);
                break;
            case GameState.Credits:
                loadSceneRequest.Raise(creditsScene.Value);
                break;
            // Quitting requests no scene load, so this path raises no changed event.
            case GameState.Quitting:
                Application.Quit();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
