// Stand-in for Unity's Collision.
namespace UnityEngine;

public class Collision
{
    public Collider collider;
    public ContactPoint[] contacts;

    public Collision(Collider collider, params ContactPoint[] contacts)
    {
        this.collider = collider;
        this.contacts = contacts;
    }

    public Transform transform
    {
        get { return collider.transform; }
    }
}
