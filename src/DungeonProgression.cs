/*
 * Holds a running difficulty value that starts at 0.5 and grows by each amount passed to
 * ProgressToNextLevel.
 */
using UnityEngine;

public class DungeonProgression : MonoBehaviour
{
    private float Progression = 0.5f;

    void Start()
    {
    }

    void Update()
    {
    }

    public void ProgressToNextLevel(float additionalDifficulty)
    {
        Progression += additionalDifficulty;
    }

    public float GetProgression()
    {
        return Progression;
    }
}
