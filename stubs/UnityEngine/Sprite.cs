// Stand-in for Unity's Sprite.
namespace UnityEngine;

public class Sprite : Object
{
    public Texture2D texture;
    public Rect rect;

    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
    {
        // The pivot is ignored here; Unity keeps it on the sprite.
        return new Sprite { texture = texture, rect = rect };
    }
}
