using System;
using LANNORA;
using UnityEngine;

/// <summary>
/// A scene, referred to by its path, as SceneManager.LoadScene takes it.
/// </summary>
[Serializable]
public class UnityScene
{
    public string Path;

    public int FullPathHash { get { return Path.GetHashCode(); } }

    public static implicit operator string(UnityScene scene)
    {
        return scene.Path;
    }
}

[CreateAssetMenu(
    menuName = "Variables/UnityScene Variable",
    order = 14)]
public class UnitySceneVariable : Variable<UnityScene> { }

[Serializable]
public class UnitySceneVariableReference
    : VariableReference<UnityScene, UnitySceneVariable>
{ public UnitySceneVariableReference() { } }
