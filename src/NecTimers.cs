using UnityEngine;

public class NecTimers
{
    public float roundTime = 90f;
    private float startTime;

    public void ResetGameTime()
    {
        startTime = Time.time;
    }

    /// <summary>
    /// Whole seconds left of the round, never below 0.
    /// </summary>
    public int GameRoundTime()
    {
        return Mathf.CeilToInt(Mathf.Max(0f, roundTime - (Time.time - startTime)));
    }
}
