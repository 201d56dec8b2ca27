// Stand-in for Unity's engine (Unity is not rebuilt here): only what the game and its host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal static List<Object> live = new List<Object>();
    internal bool destroyed;

    public virtual string name { get; set; }

    public Object()
    {
        live.Add(this);
    }

    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject go = original as GameObject ?? (original as Component)?.gameObject;
        var map = new Dictionary<Object, Object>();
        Vector3 p = go.transform.position;
        Quaternion r = go.transform.rotation;
        GameObject copy = go.CloneTree(map);
        copy.transform.parentT = null;
        copy.transform.localPosition = p;
        copy.transform.localRotation = r;
        foreach (Object o in map.Values)
        {
            o.Remap(map);
        }
        copy.Wake();
        return (T)map[original];
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        T copy = Instantiate(original);
        Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
        t.position = position;
        t.rotation = rotation;
        return copy;
    }

    public static void Destroy(Object obj)
    {
        Engine.destroyQueue.Add(obj);
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return live.OfType<T>().FirstOrDefault(o => (o as Component)?.gameObject.activeInHierarchy ?? false);
    }

    internal Object Copy(Dictionary<Object, Object> map)
    {
        var copy = (Object)MemberwiseClone();
        live.Add(copy);
        map[this] = copy;
        return copy;
    }

    // Fields that point inside the original now point at the clone's own parts.
    void Remap(Dictionary<Object, Object> map)
    {
        for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object mapped))
                {
                    f.SetValue(this, mapped);
                }
            }
        }
    }

    internal virtual void Kill()
    {
        destroyed = true;
        live.Remove(this);
    }

    public static bool operator ==(Object a, Object b)
    {
        if (a is null || b is null)
        {
            return (a is null || a.destroyed) && (b is null || b.destroyed);
        }
        return ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    public override bool Equals(object other)
    {
        return ReferenceEquals(this, other);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}
