using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour{
	
	float originalWidth = 1024f;//base screen width
	float originalHeight = 768f;//base screen height
	Vector3 scale;
	
	[System.NonSerialized]
	public static bool paused;
	
	public GUIStyle pauseButtonStyle;
	
	public virtual void Start (){
		// The flag is static and outlives level loads, so each start of play begins unpaused.
		paused = false;
	}
	
	public virtual void OnGUI (){
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight; 
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; 
		// Rects are laid out on 1024x768 and scaled to the screen: at 2048x1536 this button is 140
		// wide.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		// Time stands still while paused, so the clock, the score and the speed raises wait.
		if(GUI.Button(new Rect(944 , 10 , 70 , 70), string.Empty , pauseButtonStyle)){
			paused = !paused;
			Time.timeScale = paused ? 0 : 1;
		}
		
		GUI.matrix = svMat;
	}
	
	virtual protected void Main (){}
}
