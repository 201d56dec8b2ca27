// Stand-in for Unity's Transform.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Transform parentT;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public Transform parent
    {
        get { return parentT; }
        set
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentT?.children.Remove(this);
            parentT = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }

    /// <summary>
    /// Private here; Unity's lossyScale is public.
    /// </summary>
    Vector3 lossyScale
    {
        get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
    }

    public Vector3 position
    {
        get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
        set
        {
            if (parentT == null)
            {
                localPosition = value;
                return;
            }
            Vector3 s = parentT.lossyScale;
            Vector3 v = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
            localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }
    }

    public Quaternion rotation
    {
        get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
        set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
    }

    public Vector3 eulerAngles
    {
        get { return rotation.eulerAngles; }
        set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
    }

    public Vector3 forward
    {
        get { return rotation * Vector3.forward; }
    }
}
