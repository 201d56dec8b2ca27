// Stand-in for Unity's ContactPoint.
namespace UnityEngine;

public struct ContactPoint
{
    public Vector3 point;
    public Vector3 normal;

    public ContactPoint(Vector3 point, Vector3 normal)
    {
        this.point = point;
        this.normal = normal;
    }
}
