// Stand-in for Unity's UI Graphic.
namespace UnityEngine.UI;

public class Graphic : MonoBehaviour
{
    public Color color = Color.white;
}
