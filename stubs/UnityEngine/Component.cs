// Stand-in for Unity's Component.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject;
    internal bool awoken, started;

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public string tag
    {
        get { return gameObject.tag; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    internal void Wake()
    {
        if (!awoken)
        {
            awoken = true;
            Engine.Call(this, "Awake", null);
        }
        if (this is Behaviour b && b.enabled)
        {
            Engine.Call(this, "OnEnable", null);
        }
    }

    internal virtual void OnCloned()
    {
    }
}
