// Stand-in for Unity's Resources: the art is not here, so Load gives a blank placeholder asset
// named after the path.
using System;
using System.Linq;

namespace UnityEngine;

public static class Resources
{
    public static Object Load(string path)
    {
        return Engine.MakePrefab(new GameObject(path));
    }

    public static Object[] FindObjectsOfTypeAll(Type type)
    {
        return Object.live.Where(type.IsInstanceOfType).ToArray();
    }
}
