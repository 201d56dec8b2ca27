// Stand-in for Unity's MeshRenderer: each renderer, clones included, has its own material.
namespace UnityEngine;

public class MeshRenderer : Component
{
    Material ownMaterial;

    public Material material
    {
        get { return ownMaterial ??= new Material(); }
    }

    internal override void OnCloned()
    {
        ownMaterial = ownMaterial == null ? null : new Material(ownMaterial);
    }
}
