/*
 * Loads the saved sound-effect and music flags into static ints in Awake, keeping the listener
 * silent while they load. Each toggle method saves the complement of the current static value and
 * returns it without changing the static itself.
 */
using UnityEngine;


public class MyAudioSettings : MonoBehaviour {
	
	public static int background = 1;
	public static int soundEffects = 1;
	
	void Awake() {
		
		AudioListener.volume = 0f;
		

		if(PlayerPrefs.HasKey("SFX"))
			soundEffects = PlayerPrefs.GetInt("SFX");
		if(PlayerPrefs.HasKey("BackgroundSound"))
			background = PlayerPrefs.GetInt("BackgroundSound");
		
		AudioListener.volume = 1f;
		
	}
	
	public static int ToggleSaveSoundEffectsSettings() {
		PlayerPrefs.SetInt("SFX",1-soundEffects);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("SFX");
	}
	
	public static int ToggleSaveBackgroundSoundSettings() {
		PlayerPrefs.SetInt("BackgroundSound",1-background);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("BackgroundSound");
	}
}
