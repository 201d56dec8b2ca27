// Stand-in for Unity's Random: the int Range leaves out its upper bound, the float one does not.
namespace UnityEngine;

public static class Random
{
    static readonly System.Random rng = new System.Random();

    public static int Range(int min, int max)
    {
        return min < max ? rng.Next(min, max) : min;
    }

    public static float Range(float min, float max)
    {
        return min + (float)rng.NextDouble() * (max - min);
    }

    public static float RandomRange(float min, float max)
    {
        return Range(min, max);
    }
}
