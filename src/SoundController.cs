using UnityEngine;

/// <summary>
/// Plays the click sound of the menu buttons. Static is the one in the scene, set in Awake.
/// </summary>
public class SoundController : MonoBehaviour
{
    public static SoundController Static;

    public AudioSource clickSound;

    void Awake()
    {
        Static = this;
    }

    public void PlayClickSound()
    {
        clickSound.Play();
    }
}
