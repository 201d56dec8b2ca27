// Stand-in for Unity's ParticleSystem.
namespace UnityEngine;

public class ParticleSystem : Component
{
    public bool isStopped { get; private set; }

    public void Stop(bool withChildren)
    {
        isStopped = true;
    }
}
