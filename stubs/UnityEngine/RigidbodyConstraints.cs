// Stand-in for Unity's RigidbodyConstraints.
namespace UnityEngine;

public enum RigidbodyConstraints
{
    FreezeRotation
}
