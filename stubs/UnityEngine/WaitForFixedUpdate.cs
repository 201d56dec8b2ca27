// Stand-in for Unity's WaitForFixedUpdate: a coroutine waits for the next physics step.
namespace UnityEngine;

public class WaitForFixedUpdate
{
}
