// Stand-in for Unity's WaitForFixedUpdate.
namespace UnityEngine;

public class WaitForFixedUpdate
{
}
