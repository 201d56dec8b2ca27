// Stand-in for Unity's GameObject.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    internal bool isAsset;
    public string tag = "Untagged";
    public Transform transform;

    public bool activeSelf { get; private set; } = true;

    public bool activeInHierarchy
    {
        get { return activeSelf && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public GameObject gameObject
    {
        get { return this; }
    }

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
    }

    public static GameObject Find(string name)
    {
        return live.OfType<GameObject>().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        activeSelf = value;
        if (!was && activeInHierarchy)
        {
            Wake();
        }
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T();
        c.gameObject = this;
        components.Add(c);
        if (activeInHierarchy)
        {
            c.Wake();
        }
        return c;
    }

    public void SendMessage(string methodName, object value)
    {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
        {
            Engine.Call(b, methodName, value);
        }
    }

    internal void Wake()
    {
        if (!activeInHierarchy)
        {
            return;
        }
        foreach (Component c in components.ToArray())
        {
            c.Wake();
        }
        foreach (Transform child in transform.children.ToArray())
        {
            child.gameObject.Wake();
        }
    }

    internal GameObject CloneTree(Dictionary<Object, Object> map)
    {
        var copy = (GameObject)Copy(map);
        copy.isAsset = false;
        copy.components = new List<Component>();
        foreach (Component c in components)
        {
            var cc = (Component)c.Copy(map);
            cc.gameObject = copy;
            cc.awoken = cc.started = false;
            cc.OnCloned();
            copy.components.Add(cc);
        }
        copy.transform = (Transform)map[transform];
        copy.transform.children = new List<Transform>();
        foreach (Transform child in transform.children)
        {
            Transform t = child.gameObject.CloneTree(map).transform;
            t.parentT = copy.transform;
            copy.transform.children.Add(t);
        }
        return copy;
    }

    internal override void Kill()
    {
        base.Kill();
        foreach (Component c in components)
        {
            c.Kill();
        }
        foreach (Transform child in transform.children.ToArray())
        {
            child.gameObject.Kill();
        }
    }
}
