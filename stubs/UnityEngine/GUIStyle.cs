// Stand-in for Unity's GUIStyle.
namespace UnityEngine;

public class GUIStyle
{
    public int fontSize;
}
