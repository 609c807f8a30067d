using UnityEngine;

[System.Serializable]
public class StartUpSoundController_Script : MonoBehaviour {
	// Good place to assign all Audio Clips required throughout the Game.
	public AudioClip bgMusic_MenuClip;
	public AudioClip bgMusic_GamePlayClip;
	public AudioClip buttonSound_Clip;
	public AudioClip ground_Clip;
	public AudioClip target_Clip;
	
	public AudioSource bgMusic;
	/// <summary>
	/// Static, so every scene reaches the same effects source.
	/// </summary>
	public static AudioSource  buttonSound; // it will be same throughout the game so use static so that if user navigates / scenes it is there.
	
	// Use this for initialization.
	 public virtual void Start ()
	{ // as the singleton instance is created at the very start up iin the thrre scene ( shootingSplashScreen & mainMenuScene) simply naviagte to Menu Scene.
		bgMusic = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		bgMusic.loop = true;
	bgMusic.clip = bgMusic_MenuClip; // use Scene switcher Script & all other UI Element Scripts to Switch/Set BG Music ( otherwise it wont Loop)
	// This is replaced below by the saved value, or by 0.175.
	bgMusic.volume = 0.025f;
		bgMusic.Play();
		
		buttonSound = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		buttonSound.clip = buttonSound_Clip;
	
		buttonSound.volume = 0.5f;
		
		// Must run before the menu scene loads, or this object and its music are destroyed.
		DontDestroyOnLoad(gameObject);// So That AUido is same throughout theGame
		
		// A saved volume takes priority over the defaults.
		if(PlayerPrefs.HasKey ("soundVolume"))
			bgMusic.volume = PlayerPrefs.GetFloat("soundVolume");
		else 
			bgMusic.volume = 0.175f;

		if(PlayerPrefs.HasKey ("FXVolume"))
			buttonSound.volume = PlayerPrefs.GetFloat("FXVolume");
		else 
			buttonSound.volume = 0.35f;


		loadMainMenu(); // going to Menu once required resources are Loaded.
	}

	// Loade Main Menu.
	public virtual void loadMainMenu ()
	{
		Application.LoadLevel("Menu Scene");
	}
	
	// These method will be called from various ui elements & xml parser because its neat to handle all calls related to sound from one place .
	// So, instead of storing every AUdio clip in the UI element itself. just store it here to maintain uniformity throughout the game.
	public virtual void setMenuBGMusic ()
	{
		bgMusic.Stop();
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.Play();		
	}
	
	public virtual void soundVolumeInc ()
	{
		// Music volume steps by 0.025 up to 0.25, and every change is saved.
		if(bgMusic.volume < 0.25f) {
		bgMusic.volume += 0.025f;
		PlayerPrefs.SetFloat("soundVolume", bgMusic.volume);
		}
	}
	
	public virtual void soundVolumeDec ()
	{
		if(bgMusic.volume > 0) {
		bgMusic.volume -= 0.025f;
		PlayerPrefs.SetFloat("soundVolume", bgMusic.volume);
		}
	}
	
	public virtual void FXVolumeInc ()
	{
		// Effects volume steps by 0.05 up to 0.5, and every change is saved.
		if(buttonSound.volume < 0.5f) {
		buttonSound.volume += 0.05f;
		PlayerPrefs.SetFloat("FXVolume", buttonSound.volume);
		}
	}

	public virtual void FXVolumeDec ()
	{
		if(buttonSound.volume > 0) {
		buttonSound.volume -= 0.05f;
		PlayerPrefs.SetFloat("FXVolume", buttonSound.volume);
		}
	}
	public virtual void playButtonSound()
	{
		// PlayOneShot lets the clips overlap on the one effects source, and they share its volume.
		buttonSound.PlayOneShot(buttonSound_Clip);
	}
	public virtual void groundButtonSound()
	{
		buttonSound.PlayOneShot(ground_Clip);
	}
	public virtual void targetButtonSound()
	{
		buttonSound.PlayOneShot(target_Clip);
	}
}
