using UnityEngine;

public class DungeonProgression : MonoBehaviour
{
    private float Progression = 0.5f;

    /// <summary>
    /// Every call adds the given amount. Nothing here resets it.
    /// </summary>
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
