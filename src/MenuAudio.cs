/*
 * Plays one click clip at full volume on its source.
 */
using UnityEngine;

public class MenuAudio : MonoBehaviour
{
    public AudioClip audioClip;
    public AudioSource audioSource;
    public void PlayClickSFX()
    {
        audioSource.PlayOneShot(audioClip, 1f);
    }

}
