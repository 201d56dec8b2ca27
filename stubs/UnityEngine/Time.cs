// Stand-in for Unity's Time.
namespace UnityEngine;

public static class Time
{
    internal static long frames;

    public static float fixedDeltaTime
    {
        get { return 0.02f; }
    }

    /// <summary>
    /// Always 0.02 here; Unity's deltaTime follows the frame time outside FixedUpdate.
    /// </summary>
    public static float deltaTime
    {
        get { return fixedDeltaTime; }
    }

    public static float time
    {
        get { return (float)(frames * 0.02); }
    }
}
