// Stand-in for Unity's Coroutine: a running IEnumerator of a script.
using System.Collections;

namespace UnityEngine;

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
}
