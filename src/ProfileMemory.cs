/*
 * Logs the name and runtime memory size in bytes of every loaded Texture object, including objects
 * not in a scene.
 */
using UnityEngine;

public class ProfileMemory
{
    public static void GetAssetMemoryList()
    {
        Object[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture));
        foreach (Texture tex in textures)
        {
            Debug.Log("Texture object " + tex.name + " using: " + UnityEngine.Profiling.Profiler.GetRuntimeMemorySizeLong(tex) + "Bytes" );
        }
    }
    
}
