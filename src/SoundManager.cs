/*
 * Holds the game's AudioSources and plays them only while the static musicOn or soundOn flag is 1.
 * Other scripts reach it through Instance, which finds it lazily. Start restores both flags from
 * PlayerPrefs and keeps the object alive across scene loads. The toggles flip a flag, mute or
 * restart audio at once, then write both flags back. Sound effects are gated twice: PlaySound
 * checks soundOn, and ToggleSound also mutes every child AudioSource.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {
 
	public AudioSource buttonClick;
	public AudioSource gameplayMusic;
    public AudioSource trashDropSound;

    public AudioSource raking;
    public AudioSource brooming;
    public AudioSource clipping;
    public AudioSource spraying;
    public AudioSource wiping;
    public AudioSource buttonClick2;
    public AudioSource particle;
    public AudioSource shoveling;
    public AudioSource watering;
    public AudioSource fertilizing;
    public AudioSource reaping;
    public AudioSource popUp;
    public AudioSource alert;
    public AudioSource flowers;
    public AudioSource bomb;
    public AudioSource splashFruit;
    public AudioSource sliceFruit;




    /// <summary>
    /// 1 means on and 0 means off; these defaults hold until Start finds saved values.
    /// </summary>
    public static int musicOn = 1;
	public static int soundOn = 1;
    public static bool forceTurnOff = false;

    static SoundManager instance;

    /// <summary>
    /// Searches the scene only while no instance is cached, so it returns null if no SoundManager
    /// exists yet.
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
            }
            return instance;
        }
    }


    void Start ()   {
		// Kept across scene loads so the flags and sources outlive the scene that created them.
		DontDestroyOnLoad(gameObject);

		if (PlayerPrefs.HasKey("SoundOn")) {
			musicOn = PlayerPrefs.GetInt("MusicOn");
			soundOn = PlayerPrefs.GetInt("SoundOn");
		}

        // Keeps the device screen from sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	public void Play_ButtonClick()  {
		if (buttonClick.clip != null && soundOn == 1) {
			buttonClick.Play();
		}
	}

	public void Play_GameplayMusic()    {
		if(gameplayMusic.clip != null && musicOn == 1) {
			gameplayMusic.Play();
		}
	}

	public void Stop_GameplayMusic()
    {
        if (gameplayMusic.clip != null && musicOn == 1)
        {
            // Fades rather than stopping at once; when musicOn is 0 the call does nothing.
            StartCoroutine(FadeOut(gameplayMusic, 0.005f));
        }
    }

    public void PlaySound(AudioSource source)
    {
        // A null source is accepted and skipped, which covers callers such as TrashCleaning that
        // pass no sound for the duster.
        if (source != null && source.clip != null && soundOn == 1)
        {
            source.Play();
        }
        Debug.Log("SoundPlay");
    }

    /// <summary>
    /// time is the volume step per frame, not a duration: from 1.0 with a step of 0.005 the fade
    /// takes 200 frames. The volume is restored after Stop so the next Play starts at the original
    /// level.
    /// </summary>
    IEnumerator FadeOut(AudioSource sound, float time)
    {
        float originalVolume = sound.volume;

        while (sound.volume != 0)
        {
            sound.volume = Mathf.MoveTowards(sound.volume, 0, time);
            yield return null;
        }

        sound.Stop();

        sound.volume = originalVolume;
    }

    public void MuteAllSounds()   {
        // Only AudioSources on direct children are affected, and each child is expected to carry
        // one.
        foreach (Transform child in transform)   {
            child.GetComponent<AudioSource>().mute = true; 
        }
    }

    public void UnmuteAllSounds()  {
        foreach (Transform child in transform)    {
            child.GetComponent<AudioSource>().mute = false;
        }
    }

    /// <summary>
    /// The settings panel's sound button: mutes or unmutes every source and saves the choice.
    /// </summary>
    public void ToggleSound()
    {
        soundOn = soundOn == 1 ? 0 : 1;
        if (soundOn == 1)
        {
            UnmuteAllSounds();
        }
        else
        {
            MuteAllSounds();
        }
        SaveSoundSettings();
    }

    /// <summary>
    /// The settings panel's music button: stops or restarts the gameplay music and saves the
    /// choice.
    /// </summary>
    public void ToggleMusic()
    {
        musicOn = musicOn == 1 ? 0 : 1;
        if (musicOn == 1)
        {
            Play_GameplayMusic();
        }
        else
        {
            gameplayMusic.Stop();
        }
        SaveSoundSettings();
    }

    /// <summary>
    /// Start reads both keys only when "SoundOn" exists, so they are always saved together.
    /// </summary>
    private void SaveSoundSettings()
    {
        PlayerPrefs.SetInt("SoundOn", soundOn);
        PlayerPrefs.SetInt("MusicOn", musicOn);
        PlayerPrefs.Save();
    }
}
