/*
 * Plays one-shot sound effects and switches background music, keeping both on/off flags in
 * PlayerPrefs under Sound and Music. One instance survives scene loads. Every Make…Sound method
 * goes through MakeSound or MakeNormalSound, which drop the request while sound is off and
 * otherwise pass the clip to PlayAudioClip, which spawns a temporary AudioSource object. Music is
 * the AudioSource on this same GameObject, switched by enabling or disabling that component.
 */
using UnityEngine;

/*
 * class SoundManager, inherit MonoBehaviour
 */
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later duplicates destroy themselves.
    /// </summary>
    public static SoundManager Instance;

    /// <summary>
    /// Clips are assigned in the Inspector; a null clip that reaches PlayAudioClip throws when
    /// clip.length is read.
    /// </summary>
    public AudioClip hit1;
    public AudioClip hit2;
    public AudioClip hit3;
    public AudioClip miss;
    public AudioClip lighting;
    public AudioClip coin;
    public AudioClip sealSound;
    public AudioClip click_tach;
    public AudioClip fire;
    public AudioClip teleport;
    public AudioClip nejiPushSkill;
    public AudioClip blast;
    public AudioClip kame;
    public AudioClip unlock;
    public AudioClip switchSound;
    public AudioClip heal;

    public AudioClip sword;
    public AudioClip explosion;
    public AudioClip smallBlast;
    public AudioClip teleport2;
    public AudioClip diabaySound;

    public AudioClip lightingCharge;
    public AudioClip bomb1;
    public AudioClip bomb2;
    public AudioClip clickDBZ;
    public AudioClip block;
    public AudioClip massCharge;
    public AudioClip explosion2;
    public AudioClip kiExplosion;
    public AudioClip miniBombExplosion;
    public AudioClip scatterBeam;
    public AudioClip smallBlast2;
    public AudioClip telekinesisFire;
    public AudioClip deidaraVoice;
    public AudioClip smokeSound;

    public AudioClip sharingan;
    public AudioClip water;
    public AudioClip hidanDefSound;
    public AudioClip bigbangSound;

    public AudioClip strongAttackSound;

    /// <summary>
    /// Loaded from PlayerPrefs in Awake; a stored 1 means on.
    /// </summary>
    public bool isSoundEnable;
    public bool isMusicEnable;

	/*
	 * function Awake
	 * Call when game start, UNITY recommend Awake function to initialize
	 * Return null
	 */
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // Keeps the manager, and with it the music AudioSource, alive across scene loads.
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
        {
            // Destroy is deferred to the end of the frame, so the rest of Awake still runs on this
            // duplicate.
            Destroy(gameObject);
        }

        // On first launch both flags default to on; only the Sound key is checked, since both keys
        // are always written together here and in SaveSoundInfo.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.Save();
        }

        isSoundEnable = PlayerPrefs.GetInt("Sound") == 1 ? true : false;
        isMusicEnable = PlayerPrefs.GetInt("Music") == 1 ? true : false;
        // Music is silenced by disabling the AudioSource component rather than by stopping
        // playback.
        if (!isMusicEnable) StopMusic();
    }

    /*
     * function StopMusic, stop background music
     * Return null
     */
    public void StopMusic()
    {
        GetComponent<AudioSource>().enabled = false;
    }

    /*
     * function PlayMusic, play background music
     * Return null
     */
    public void PlayMusic()
    {
        // Does nothing while music is off, so it cannot override the player's setting.
        if (isMusicEnable)
        {
            GetComponent<AudioSource>().enabled = true;
        }
    }

    /// <summary>
    /// Plays strongAttackSound at the world origin at full volume, like the other MakeNormalSound
    /// wrappers.
    /// </summary>
    public void MakeStrongAtkSound()
    {
        MakeNormalSound(strongAttackSound);
    }

	/*
	 * function MakeThrowSound
	 * Return null
	 */
	public void MakeThrowSound()
	{
		// Plays the miss clip through MakeSound at this object's position, while MakeMissSound
		// plays the same clip at the origin.
		MakeSound(miss, 1.0f);
	}


	/*
	 * function MakeHitSound
	 * Return null
	 */
	public void MakeHit1Sound()
	{
		MakeSound(hit1, 1.0f);
	}

	/*
	 * function MakeHitSound
	 * Return null
	 */
	public void MakeHit2Sound()
	{
		// This hit clip plays at 0.6 volume; the other two play at full volume.
		MakeSound(hit2, 0.6f);
	}

	/*
	 * function MakeHitSound
	 * Return null
	 */
	public void MakeHit3Sound()
	{
		MakeSound(hit3, 1.0f);
	}

	/*
	 * function MakeMissSound
	 * Return null
	 */
	public void MakeMissSound()
	{
		MakeNormalSound(miss);
	}

    public void MakeExplosionSound()
    {
        MakeNormalSound(explosion);
    }

    public void MakeSmallBlastSound()
    {
        MakeNormalSound(smallBlast);
    }

    public void MakeHidanDefSound()
    {
        MakeNormalSound(hidanDefSound);
    }

    public void MakeWaterSound()
    {
        MakeNormalSound(water);
    }

    public void MakeLightingSound()
    {
        MakeNormalSound(lighting);
    }

    public void MakeFireSound()
    {
        MakeNormalSound(fire);
    }

	/*
	 * function MakeTeleportSound
	 * Return null
	 */
	public void MakeTeleportSound()
	{
        MakeNormalSound(teleport);
    }

	/*
	 * function MakeCoinSound
	 * Return null
	 */
	public void MakeCoinSound()
	{
        MakeNormalSound(coin);
    }

	/*
	 * function MakeSkillSound
	 * Return null
	 */
	public void MakeSkillSound()
	{
		MakeNormalSound(sealSound);
	}

	/*
	 * function MakeNejiPushSkillSound
	 * Return null
	 */
	public void MakeNejiPushSkillSound()
	{
		MakeNormalSound(nejiPushSkill);
	}

    public void MakeSharinganSound()
    {
        MakeNormalSound(sharingan);
    }

    public void MakeBlastSound()
    {
        MakeNormalSound(blast);
    }

    public void MakeKameSound()
    {
        MakeNormalSound(kame);
    }

    public void MakeBigbangSound()
    {
        MakeNormalSound(bigbangSound);
    }

    public void MakeSwordSound()
    {
        MakeNormalSound(sword);
    }

	/*
	 * function MakeClickSound
	 * Return null
	 */
	public void MakeClickSound()
	{
		// Plays the same clip as MakeSwitchSound.
		MakeNormalSound(switchSound);
	}

	/*
	 * function MakeSwitchSound
	 * Return null
	 */
	public void MakeSwitchSound()
	{
        MakeNormalSound(switchSound);
    }

	/*
	 * function MakeLightingCharge
	 * Return null
	 */
	public void MakeLightingCharge()
	{
        MakeNormalSound(lightingCharge);
    }

    public void MakeUnlockSound()
    {
        MakeNormalSound(unlock);
    }

    public void MakeHealSound()
    {
        MakeNormalSound(heal);
    }

    public void MakeDiaBaySound()
    {
        MakeNormalSound(diabaySound);
    }

	/*
	 * function MakeRandomHitSound
	 * Return null
	 */
	public void MakeRandomHitSound()
	{

		// The integer overload excludes the upper bound, so randomHit is 1, 2 or 3 and the default
		// case is never taken.
		int randomHit = Random.Range(1, 4);

		switch(randomHit)
		{
			case 1:
				MakeHit1Sound();
				break;
			case 2:
                MakeHit2Sound();
                break;
			case 3: 
				MakeHit3Sound();
				break;
			default:
				break;
		}

	}

    public void MakeTeleport2Sound()
    {
        MakeNormalSound(teleport2);
    }

    public void MakeBomb1Sound()
    {
        MakeNormalSound(bomb1);
    }

    public void MakeBomb2Sound()
    {
        MakeNormalSound(bomb2);
    }

    public void MakeClickDBZSound()
    {
        MakeNormalSound(clickDBZ);
    }

    public void MakeBlockSound()
    {
        MakeNormalSound(block);
    }

    public void MakeMassCharge()
    {
        MakeNormalSound(massCharge);
    }

    public void MakeExplosionSound2()
    {
        MakeNormalSound(explosion2);
    }

    public void MakeKiExplosionSound()
    {
        MakeNormalSound(kiExplosion);
    }

    public void MakeMiniExplosionSound()
    {
        MakeNormalSound(miniBombExplosion);
    }

    public void MakeScatterBeamSound()
    {
        MakeNormalSound(scatterBeam);
    }

    public void MakeSmallBlastSound2()
    {
        MakeNormalSound(smallBlast2);
    }

    public void MakeTelekinesisFireSound()
    {
        MakeNormalSound(telekinesisFire);
    }

    public void MakeDeidaraVoiceSound()
    {
        MakeNormalSound(deidaraVoice);
    }

    public void MakeSmokeSound()
    {
        MakeNormalSound(smokeSound);
    }

	/*
	 * function MakeSound
	 * Return null
	 */
    void MakeSound(AudioClip originalClip, float volume)
    {
        // Positional variant: plays at this manager's position with a volume the caller chooses.
        if (isSoundEnable)
        {
            PlayAudioClip(originalClip, transform.position, volume);
        }
    }

    void MakeNormalSound(AudioClip originalClip)
    {
        if (isSoundEnable)
        {
            // Plays at the world origin with full volume.
            PlayAudioClip(originalClip, Vector3.zero, 1.0f);
        }
    }

    /// <summary>
    /// Flips music on or off, applies the change to the AudioSource and stores the new flags.
    /// </summary>
    public void OnOffMusic()
    {
        isMusicEnable = !isMusicEnable;
        if (!isMusicEnable)
        {
            StopMusic();
        }
        else
        {
            PlayMusic();
        }
        SaveSoundInfo();
    }

    /// <summary>
    /// Unlike OnOffMusic this sets a fixed state, so repeated calls leave the same result.
    /// </summary>
    public void TurnOnMusic()
    {
        isMusicEnable = true;
        PlayMusic();
        SaveSoundInfo();
    }

    public void TurnOffMusic()
    {
        isMusicEnable = false;
        StopMusic();
        SaveSoundInfo();
    }

    public void OnOffSound()
    {
        isSoundEnable = !isSoundEnable;
        // Only the flag changes; clips already playing finish, and later MakeSound calls are
        // skipped.
        SaveSoundInfo();
    }

    public void TurnOnSound()
    {
        isSoundEnable = true;
        SaveSoundInfo();
    }

    public void TurnOffSound()
    {
        isSoundEnable = false;
        SaveSoundInfo();
    }

    /*
     * function PlayAudioClip, Play an audio clip at a given position in world space
     * @param AudioClip clip, Vector3 position, float volume
     * @return AudioSource
     */
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Each call creates its own GameObject, so overlapping sounds do not cut each other off.
        GameObject audioObject = new GameObject("One shot audio");
        audioObject.transform.position = position;
        AudioSource source = audioObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.Play();
        // Destruction is scheduled after the clip's length in seconds, e.g. a 0.8 s clip removes
        // its object 0.8 s later; DontDestroyOnLoad keeps a scene change from cutting the sound
        // short.
        Destroy(audioObject, clip.length);
        DontDestroyOnLoad(audioObject);

        return source;
    }

    public void SaveSoundInfo()
    {
        // The flags are set in PlayerPrefs without an explicit Save; OnApplicationQuit calls this
        // again so the last values are set before exit.
        PlayerPrefs.SetInt("Sound", isSoundEnable ? 1 : 0);
        PlayerPrefs.SetInt("Music", isMusicEnable ? 1 : 0);
    }

    void OnApplicationQuit()
    {
        SaveSoundInfo();
    }
}
