// Stand-in for Unity's AudioSource, a device: it keeps what it was asked to play.
using System.Collections.Generic;

namespace UnityEngine;

public class AudioSource : Component
{
    public List<AudioClip> played = new List<AudioClip>();

    public void PlayOneShot(AudioClip clip)
    {
        played.Add(clip);
    }
}
