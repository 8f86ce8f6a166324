/*
 * Plays the game's sounds through four AudioSources wired in from outside. Awake publishes the
 * instance, Start applies the saved MyAudioSettings, and each Play method puts its clip on the
 * effects source. The engine and flight sources follow the soundEffects setting, and the music
 * follows the background setting.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public static PlaySound instance;

	public AudioSource bgMusic;          // background music
	public AudioSource planeSound;       // helicopter's engine
	public AudioSource flySound;         // helicopter's flight
	public AudioSource effects;          // sound effects

	public AudioClip buttonClip;
	public AudioClip followRouteClip;
	public AudioClip increaseSpeedClip;
	public AudioClip completeClip;
	public AudioClip failedClip;
	public AudioClip welldoneClip;
	public AudioClip starClip;
	public AudioClip passThroughClip;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		BgMusicCheck();    // apply the saved settings
		PlaneSoundCheck();
		flySoundCheck();
	}

	void play_effect(AudioClip clip)   // once, only with sound effects on
	{
		// Any value other than 1 plays nothing. All effects share one source, so a new effect
		// replaces the one playing.
		if(MyAudioSettings.soundEffects == 1)
		{
			effects.clip = clip;
			effects.Play();
		}
	}

	void source_check(AudioSource source, int setting)   // mute when off, unmute and play when on
	{
		// Only 0 mutes; a value such as 2 unmutes the source without starting playback.
		source.mute = setting == 0;
		if(setting == 1)
		{
			source.Play();
		}
	}

	public void PlayButtonSound()
	{
		play_effect(buttonClip);
	}

	public void PlayFollowRouteSound()
	{
		play_effect(followRouteClip);
	}

	public void PlayIncreaseSpeedSound()
	{
		play_effect(increaseSpeedClip);
	}

	public void PlayCompleteSound()
	{
		play_effect(completeClip);
	}

	public void PlayFailedSound()
	{
		play_effect(failedClip);
	}

	public void PlayWelldoneSound()
	{
		play_effect(welldoneClip);
	}

	public void PlayStarSound()
	{
		play_effect(starClip);
	}

	public void PlayPassThroughSound()
	{
		play_effect(passThroughClip);
	}

	public void PlaneSoundCheck()
	{
		source_check(planeSound, MyAudioSettings.soundEffects);
	}

	public void flySoundCheck()
	{
		source_check(flySound, MyAudioSettings.soundEffects);
	}

	public void BgMusicCheck()
	{
		source_check(bgMusic, MyAudioSettings.background);
	}

	public void flySound_Pause()
	{
		flySound.Pause();
	}
}
