using Sirenix.OdinInspector;
using LANNORA;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scenes that are requested, and tells when a scene has been loaded.
/// </summary>
public class SceneLoader : MonoBehaviour, IGameEventListener
{
    [SerializeField]
    [Required]
    [InputGameEvent("UnityScene scene")]
    protected GameEvent loadSceneRequest;

    [SerializeField]
    [Required]
    [OutputGameEvent]
    protected GameEvent sceneLoadedEvent;

    protected void OnEnable()
    {
        loadSceneRequest.RegisterListener(this);
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    protected void OnDisable()
    {
        loadSceneRequest.UnregisterListener(this);
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// The scene is loaded additively, so the scenes loaded once, such as the managers', stay.
    /// </summary>
    public void OnEventRaised(GameEvent gameEvent, object[] parameters)
    {
        SceneManager.LoadScene((UnityScene)parameters[0], LoadSceneMode.Additive);
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        sceneLoadedEvent.Raise();
    }
}
