/*
 * Scene sound player reached through the static instance. The first Awake claims the instance, and
 * later copies destroy their own GameObject. Start stops the background music and starts the crowd
 * loop. Each play method checks ControllerScript.isSoundOn, but the stop methods do not, so
 * stopping still works with sound off. One-shot clips play through this object's own AudioSource.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {
    private static SoundEffectManager mInstance = null;
    public AudioSource crowdSoundBG;
    public AudioSource crowdCheeringVictory;
    public AudioSource heartBeatSound;
    public AudioClip bellSoundClip;
    public AudioClip[] deathSoundClip;

    public static SoundEffectManager instance
    {
        get
        {
            return mInstance;
        }
    }

    public void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
        else
        {
            print("DESTROY");
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // BackgroundMusicController.instance must already exist when Start runs.
        BackgroundMusicController.instance.stop();
        playCrowdSoundBG();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void playCrowdSoundBG()
    {
        if (ControllerScript.isSoundOn())
        {
            crowdSoundBG.Play();
        }
    }

    public void stopCrowdSoundBG()
    {
        crowdSoundBG.Stop();
    }

    public void playBellSoundClip()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
        }
    }

    public void playCrowdCheeringVictory()
    {
        if (ControllerScript.isSoundOn())
        {
            crowdCheeringVictory.Play();
        }
    }

    public void playHeartBeatSound()
    {
        if (ControllerScript.isSoundOn())
        {
            heartBeatSound.Play();
        }

    }
    public void stopHeartBeatSound()
    {
        heartBeatSound.Stop();
    }

    public void playPlayerDeathSound()
    {
        if (ControllerScript.isSoundOn())
        {
            // The integer Random.Range excludes its maximum, so any index from 0 to Length-1 can
            // be picked. At least one clip is required.
            GetComponent<AudioSource>().PlayOneShot(deathSoundClip[Random.Range(0, deathSoundClip.Length)]);
        }
    }
		
    void playCrowdCheeringSound()
    {
        if (ControllerScript.isSoundOn())
        {
            crowdCheeringVictory.Play();
        }
    }
}
