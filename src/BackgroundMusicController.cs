using UnityEngine;

/// <summary>
/// Menu music and button sounds. It lives in the start scene with an AudioSource; the screens
/// put BMSound or CrowedSound in that source and call play().
/// </summary>
public class BackgroundMusicController : MonoBehaviour
{
    public static BackgroundMusicController instance;

    public AudioClip BMSound;
    public AudioClip CrowedSound;

    /// <summary>
    /// When set, the main menu opens this prefab instead of Menus/PlayerProfileMenu.
    /// </summary>
    public GameObject PlayerProfileMenu;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Plays the source's current clip, only while sound is on.
    /// </summary>
    public void play()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void stop()
    {
        GetComponent<AudioSource>().Stop();
    }

    public void playButtonSound(AudioClip clip)
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
