/*
 * Sets up the game's audio: three AudioSources on its own object for looping music, button sounds
 * and hurdle sounds, with saved volumes applied, then loads the main menu. The object survives
 * scene loads, so later scenes find it and call its methods by message, while the two effect
 * sources are static for direct use. Volume changes in steps of 0.05 toward a top of 0.5 and a
 * bottom of 0, and each change is saved to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class StartUpSoundController_Script : MonoBehaviour{
	public AudioClip bgMusic_MenuClip;
	public AudioClip bgMusic_GamePlayClip;
	public AudioClip buttonSound_Clip;
	public AudioClip hurdlesSound_Clip;
	
	public AudioSource bgMusic;
	[System.NonSerialized]
	public static AudioSource buttonSound;
	[System.NonSerialized]
	public static AudioSource hurdlesSound;
	
	public virtual void Start (){
		
		bgMusic = this.gameObject.AddComponent<AudioSource>();
		bgMusic.loop = true;
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.volume = 0.5f;
		bgMusic.Play();
		
		buttonSound = this.gameObject.AddComponent<AudioSource>();
		buttonSound.clip = buttonSound_Clip;
		buttonSound.volume = 0.5f;
		
		hurdlesSound = this.gameObject.AddComponent<AudioSource>();
		hurdlesSound.clip = hurdlesSound_Clip;
		hurdlesSound.volume = 0.5f;
		
		// Must come before loading the main menu so this object and its sources are not destroyed
		// by that load.
		DontDestroyOnLoad(this.gameObject);
		
		// Saved volumes override the 0.5 defaults set above.
		if(PlayerPrefs.HasKey("soundVolume")){
			bgMusic.volume = PlayerPrefs.GetFloat("soundVolume");
		}else{
			bgMusic.volume = 0.5f;
		}
		
		if(PlayerPrefs.HasKey("FXVolume")){
			buttonSound.volume = PlayerPrefs.GetFloat("FXVolume");
			hurdlesSound.volume = PlayerPrefs.GetFloat("FXVolume");
		}else{
			buttonSound.volume = 0.5f;
			hurdlesSound.volume = 0.5f;
		}
		
		loadMainMenu();
	}
	
	public virtual void loadMainMenu (){
		Application.LoadLevel("mainMenuScene");
	}
	
	public virtual void setGamePlayBGMusic (){
		bgMusic.Stop();
		bgMusic.clip = bgMusic_GamePlayClip;
		bgMusic.Play();
	}
	
	public virtual void setMenuBGMusic (){
		bgMusic.Stop();
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.Play();
	}
	
	public virtual void soundVolumeInc (){
		if(bgMusic.volume < 0.5f){
			bgMusic.volume = bgMusic.volume + 0.05f;
			PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
		}
	}
	
	public virtual void soundVolumeDec (){
		if(bgMusic.volume > 0){
			bgMusic.volume = bgMusic.volume - 0.05f;
			PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
		}
	}
	
	public virtual void FXVolumeInc (){
		// Only buttonSound's volume is tested and saved; hurdlesSound moves by the same step, so
		// both stay equal.
		if(buttonSound.volume < 0.5f){
			buttonSound.volume = buttonSound.volume + 0.05f;
			hurdlesSound.volume = hurdlesSound.volume + 0.05f;
			PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
		}
	}
	
	public virtual void FXVolumeDec (){
		if(buttonSound.volume > 0){
			buttonSound.volume = buttonSound.volume - 0.05f;
			hurdlesSound.volume = hurdlesSound.volume - 0.05f;
			PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
		}
	}
	
	public virtual void playButtonSound (){
		// PlayOneShot lets repeated presses overlap instead of restarting the clip.
		buttonSound.PlayOneShot(buttonSound_Clip);
	}
	
	public virtual void playHurdleSound (){
		hurdlesSound.PlayOneShot(hurdlesSound_Clip);
	}
	
	virtual protected void Main (){}
}
