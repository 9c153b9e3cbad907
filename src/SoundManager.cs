/*
 * Plays and stops sounds on four assigned sources: source1 fires one-shot clips from its array,
 * and source3 swaps in a clip and restarts. The background and bike sources are only stopped.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager obj;
    public AudioSource bgmSource, source1, source3, bikeSource;
    public AudioClip[] source1Clips, source3Clips;

    void Awake()
    {
        obj = this;
    }

    public void StopBgM()
    {
        bgmSource.Stop();
    }

    public void PlaySource1Clip(int clipNo, float volume = 1)
    {
        // The volume stays set for later source1 sounds.
        source1.volume = volume;
        source1.PlayOneShot(source1Clips[clipNo]);
    }

    public void stopBikeSound()
    {
        bikeSource.Stop();
    }

    public void PlaySource3Clip(int clipNo, int charNo, string charName)
    {
        source3.clip = source3Clips[clipNo];
        source3.Play();
    }
}
