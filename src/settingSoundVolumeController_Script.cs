/*
 * Settings screen with music and effects volume bars, each with plus and minus buttons, and a back
 * button; Escape also returns to the main menu. A press plays the button sound, moves its bar by
 * 30 pixels, saves the width, then messages the persistent sound controller to change volume by
 * 0.05, so a full 300-pixel bar matches the 0.5 volume top after ten steps. Widths and volumes are
 * stored under separate keys and stay matched only by moving together.
 */
using UnityEngine;

[System.Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour{
	
	float originalWidth = 1024f;//base screen width
	float originalHeight = 768f;//base screen height
	Vector3 scale;
	public GUISkin skin;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public Texture progressBarTexture;
	public Texture progressBarBGTexture;
	
	public int progressBarWidth_Sound = 300;
	public int progressBarWidth_FX = 300;
	
	public GUIStyle bgLayerStyle;
	public GUIStyle plusButtonStyle;
	public GUIStyle minusButtonStyle;
	public GUIStyle backButtonStyle;
	
	public virtual void Start (){
		if(PlayerPrefs.HasKey("progressBarWidth_Sound")){
			progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
		}else{
			progressBarWidth_Sound = 300;
		}
		
		if(PlayerPrefs.HasKey("progressBarWidth_FX")){
			progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX");
		}else{
			progressBarWidth_FX = 300;
		}
		
		
		// Finds the sound controller created at startup, which carries over between scenes.
		startUpSoundController = (StartUpSoundController_Script)GameObject.FindObjectOfType(typeof(StartUpSoundController_Script));
	}
	
	public virtual void Update (){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("mainMenuScene");
		}
	}
	
	public virtual void OnGUI (){
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight; 
		scale.z = 1;
		// The old matrix is kept so it can be restored before OnGUI returns; the scale maps the
		// 1024x768 layout to the screen.
		Matrix4x4 svMat = GUI.matrix; 
		
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		
		GUI.Box(new Rect(0 , 0 , originalWidth , originalHeight), string.Empty, bgLayerStyle);
		
		if(GUI.Button(new Rect(10 , 680 , 66 , 78), string.Empty, backButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("mainMenuScene");
		}
		
		// Background at the full 300 pixels, fill at the saved width, so 180 shows 60 percent.
		GUI.DrawTexture(new Rect(565 , 420 , 300 ,24), progressBarBGTexture);
		GUI.DrawTexture(new Rect(565 , 420 , progressBarWidth_Sound ,24), progressBarTexture);
		
		// The plus and minus buttons of each row sit either side of its bar; this row, at y 420,
		// controls music.
		if(GUI.Button(new Rect(875 , 402 , 56 , 68), string.Empty , plusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeInc");
		}
		
		if(GUI.Button(new Rect(498 , 402 , 56 , 68), string.Empty , minusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeDec");
		}
		
		// Effects row, drawn above the music row.
		GUI.DrawTexture(new Rect(565 , 340 , 300 ,24), progressBarBGTexture);
		GUI.DrawTexture(new Rect(565 , 340 , progressBarWidth_FX ,24), progressBarTexture);
		
		if(GUI.Button(new Rect(875 , 320 , 56 , 68), string.Empty , plusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeInc");
		}
		
		if(GUI.Button(new Rect(498 , 320 , 56 , 68), string.Empty , minusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeDec");
		}
		
		GUI.matrix = svMat;
	}
	
	public virtual void soundProgressInc (){
		// Steps of 30 from 300 stay on multiples of 30, so 270 goes to 300 and then the bar stops
		// growing.
		if(progressBarWidth_Sound < 300){
			progressBarWidth_Sound += 30;
		}
	}
	
	public virtual void soundProgressDec (){
		if(progressBarWidth_Sound > 0){
			progressBarWidth_Sound -= 30;
		}
	}
	
	public virtual void FXProgressInc (){
		if(progressBarWidth_FX < 300){
			progressBarWidth_FX += 30;
		}
	}
	
	public virtual void FXProgressDec (){
		if(progressBarWidth_FX > 0){
			progressBarWidth_FX -= 30;
		}
	}
	
	virtual protected void Main (){}
}
