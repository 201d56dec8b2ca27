// Stand-in for Unity's Collider: what the host names in the contacts it reports.
namespace UnityEngine;

public class Collider : Component
{
}
