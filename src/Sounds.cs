/*
 * Plays clip 0 or clip 1 once on the shared audio source; Scene.Wire supplies exactly two clips.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] soundClip;

    public void Sound0()
    {
        audioSource.PlayOneShot(soundClip[0]);
    }

    public void Sound1()
    {
        audioSource.PlayOneShot(soundClip[1]);
    }
}
