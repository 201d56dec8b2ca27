// Stand-in for Unity's UI Graphic: a component with a colour.
namespace UnityEngine.UI;

public class Graphic : MonoBehaviour
{
    public Color color = Color.white;
}
