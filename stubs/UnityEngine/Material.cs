// Stand-in for Unity's Material.
using System.Collections.Generic;

namespace UnityEngine;

public class Material : Object
{
    Dictionary<string, Color> colors = new Dictionary<string, Color>();

    public Material()
    {
    }

    public Material(Material source)
    {
        colors = new Dictionary<string, Color>(source.colors);
    }

    public void SetColor(string property, Color color) => colors[property] = color;
    public Color GetColor(string property) => colors.GetValueOrDefault(property);
}
