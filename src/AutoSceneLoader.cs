using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
///  Automaticaly load the specified scenes on every game controller awake.
/// </summary>
[ScriptExecutionOrder(-32000)]
public class AutoSceneLoader : MonoBehaviour
{
    [Serializable]
    public class Scene
    {
        public bool LoadOnlyOnce;
        public UnityScene UnityScene;
    }

    public List<Scene> Scenes = new List<Scene>();

    /// <summary>
    /// Keeps track of which scenes have been loaded. Won't load them again.
    /// </summary>
    private static HashSet<int> loadedScenes = new HashSet<int>();

    protected void Awake()
    {
        foreach (Scene scene in Scenes)
        {
            // A scene without LoadOnlyOnce loads again on every Awake. A flagged scene is skipped
            // once its path hash is recorded.
            if (!(scene.LoadOnlyOnce && loadedScenes.Contains(scene.UnityScene.FullPathHash)))
            {
                Debug.Log($"Loading scene {scene.UnityScene.Path}");

                SceneManager.LoadScene(scene.UnityScene, LoadSceneMode.Additive);

                if (scene.LoadOnlyOnce)
                {
                    // The set is static, so it outlives this component and reloads of its scene: a
                    // flagged scene loads once per run.
                    loadedScenes.Add(scene.UnityScene.FullPathHash);
                }
            }
        }
    }
}
