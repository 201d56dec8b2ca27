// Stand-in for Unity's Coroutine.
using System.Collections;

namespace UnityEngine;

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
}
