/*
 * Starts dungeon generation one frame after the scene starts, raising a start event before
 * generation and a nav mesh request once generation has finished. If an object named Progression
 * is found, its DungeonProgression is advanced by AdditionalDifficulty, and the resulting value
 * becomes the generator's length multiplier.
 */
using System.Collections;
using DunGen;
using Sirenix.OdinInspector;
using LANNORA;
using UnityEngine;

public class DungeonGenerationController : MonoBehaviour
{
    [SerializeField]
    [Required]
    [OutputGameEvent]
    private GameEvent dungeonGenerationStart;
    [SerializeField]
    [Required]
    [OutputGameEvent]
    private GameEvent navMeshGenerationRequest;

    [SerializeField]
    [Required]
    private RuntimeDungeon dungeon;
    [SerializeField]
    private float AdditionalDifficulty = 0.5f;

    private IEnumerator Start()
    {
        GameObject progressionObject = GameObject.Find("Progression");
        if (progressionObject != null)
        {
            DungeonProgression dungeonProgression = progressionObject.GetComponent<DungeonProgression>();

            dungeonProgression.ProgressToNextLevel(AdditionalDifficulty);

            // With the default progression of 0.5 and an AdditionalDifficulty of 0.5, the first
            // generation gets a length multiplier of 1.0.
            dungeon.Generator.LengthMultiplier = dungeonProgression.GetProgression();
        }

        dungeonGenerationStart.Raise();

        // The step is registered before Generate is called, so the nav mesh request fires after
        // DunGen's built-in post-processing.
        dungeon.Generator.RegisterPostProcessStep(OnDungeonGenerated, 0, PostProcessPhase.AfterBuiltIn);

        yield return null; // Needed to prevent a race condition

        dungeon.Generate();
    }

    /// <summary>
    /// Call <see cref="DunGen.DungeonGenerator.RegisterPostProcessStep"/> with this method as an argument.
    /// </summary>
    /// <param name="generator"></param>
    private void OnDungeonGenerated(DungeonGenerator generator)
    {
        navMeshGenerationRequest.Raise();
    }
}
