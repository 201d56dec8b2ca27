// Stand-in for Unity's Texture: a named image of a size.
namespace UnityEngine;

public class Texture : Object
{
    public int width, height;
}
