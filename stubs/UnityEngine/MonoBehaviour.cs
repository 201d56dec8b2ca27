// Stand-in for Unity's MonoBehaviour.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time)
    {
        Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { owner = this, routine = routine };
        Engine.Resume(c);
        return c;
    }

    public Coroutine StartCoroutine(string methodName)
    {
        return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null));
    }
}
