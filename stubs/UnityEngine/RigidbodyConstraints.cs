// Stand-in for Unity's RigidbodyConstraints.
namespace UnityEngine;

public enum RigidbodyConstraints
{
    None = 0,
    FreezeRotation = 112
}
