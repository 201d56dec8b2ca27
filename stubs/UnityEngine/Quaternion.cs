// Stand-in for Unity's Quaternion; Euler angles turn about z, then x, then y, as Unity's do.
namespace UnityEngine;

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    public static Quaternion Euler(float x, float y, float z)
    {
        return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
    }

    static Quaternion Axis(float ax, float ay, float az, float degrees)
    {
        float h = degrees * Mathf.Deg2Rad / 2, s = Mathf.Sin(h);
        return new Quaternion(ax * s, ay * s, az * s, Mathf.Cos(h));
    }

    public Vector3 eulerAngles
    {
        get
        {
            float ex = Mathf.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1));
            float ey = Mathf.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
            float ez = Mathf.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
            return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
        }
    }

    static float Degrees(float radians)
    {
        float d = radians * Mathf.Rad2Deg;
        return d < 0 ? d + 360 : d;
    }

    // Up stays world up: the heading and pitch of the forward vector, no roll.
    public static Quaternion LookRotation(Vector3 forward)
    {
        if (forward.sqrMagnitude < 1e-10f)
        {
            return identity;
        }
        Vector3 f = forward.normalized;
        return Euler(-Mathf.Asin(f.y) * Mathf.Rad2Deg, Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
    }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t);
        float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
        var q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
        float m = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
    }

    public static Quaternion Inverse(Quaternion q)
    {
        return new Quaternion(-q.x, -q.y, -q.z, q.w);
    }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        Vector3 t = 2 * Vector3.Cross(u, v);
        return v + q.w * t + Vector3.Cross(u, t);
    }
}
