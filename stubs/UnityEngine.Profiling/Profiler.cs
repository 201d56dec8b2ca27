// Stand-in for Unity's Profiler: a texture's size is width x height x the bytes of a pixel.
namespace UnityEngine.Profiling;

public static class Profiler
{
    public static long GetRuntimeMemorySizeLong(Object o)
    {
        return o is Texture2D t ? (long)t.width * t.height * (t.format == TextureFormat.RGB24 ? 3 : 4) : 0;
    }
}
