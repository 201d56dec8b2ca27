// Stand-in for Unity's UI Image.
namespace UnityEngine.UI;

public class Image : Graphic
{
    public Sprite sprite;
}
