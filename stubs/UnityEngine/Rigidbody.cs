// Stand-in for Unity's Rigidbody: each physics step moves its object by its velocity.
namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float drag;
    public RigidbodyConstraints constraints;
}
