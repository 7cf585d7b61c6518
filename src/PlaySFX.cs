/*
 * Plays shop interface sounds as one-shots on this object's AudioSource, with one public method
 * per clip so UI events can trigger them. Start must run before any call, since it fetches the
 * AudioSource.
 */
using UnityEngine;

public class PlaySFX : MonoBehaviour
{
    private AudioSource audioSource;
    public AudioClip changeTab_SFX;
    public AudioClip interTheShop_SFX;
    public AudioClip exitTheShop_SFX;
    public AudioClip flipPage_SFX;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
    }

    public void ChangeTab_SFX()
    {
        // PlayOneShot lets clips overlap instead of cutting off one that is already playing.
        audioSource.PlayOneShot(changeTab_SFX);
    }

    public void InterShop_SFX()
    {
        audioSource.PlayOneShot(interTheShop_SFX);
    }
    
    public void ExitTheShop_SFX()
    {
        audioSource.PlayOneShot(exitTheShop_SFX);
    }

    public void FlipPage()
    {
        audioSource.PlayOneShot(flipPage_SFX);
    }
}
