using UnityEngine;

public class AudioMgr : Singleton<AudioMgr>
{
    public enum SndIdx
    {
        StartGameSnd,
        Cere
    }

    /// <summary>
    /// One clip for each SndIdx, in its order.
    /// </summary>
    public AudioClip[] clips;

    public void Play(SndIdx idx)
    {
        GetComponent<AudioSource>().PlayOneShot(clips[(int)idx]);
    }
}
