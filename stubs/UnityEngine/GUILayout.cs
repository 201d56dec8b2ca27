// Stand-in for Unity's GUILayout: a renderer that keeps what was drawn in the last frame.
using System.Collections.Generic;

namespace UnityEngine;

public static class GUILayout
{
    public static List<(string text, int fontSize)> drawn = new List<(string, int)>();

    public static void Label(string text, GUIStyle style)
    {
        drawn.Add((text, style.fontSize));
    }
}
