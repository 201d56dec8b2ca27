// Stand-in for Unity's UI Text.
namespace UnityEngine.UI;

public class Text : Graphic
{
    public string text = "";
}
