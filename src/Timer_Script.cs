/*
 * Runs the pre-race countdown and the race clock, and raises the static startRace flag that other
 * scripts wait on. Update takes frame time off countDown until the race starts and off timer
 * afterwards; OnGUI shows the countdown, switches to "GO" once it drops below 1, shows the
 * remaining time in time mode and loads the game-over scene when it runs out.
 */
using UnityEngine;

[System.Serializable]
public class Timer_Script : MonoBehaviour{
	
	float originalWidth = 1024f;//base screen width
	float originalHeight = 768f;//base screen height
	Vector3 scale;
	public GUISkin skin;
	
	
	[System.NonSerialized]
	public static int displayMinutes;
	[System.NonSerialized]
	public static int displaySeconds;
	[System.NonSerialized]
	public static int displayFractionSeconds;
	[System.NonSerialized]
	public static string timerText;
	[System.NonSerialized]
	public static float timer;
	public string countDownText;
	public float countDown;
	
	public GUIStyle timerStyle;
	
	[System.NonSerialized]
	public static bool startRace;
	
	public bool isInStart = true;
	
	public virtual void Start (){
		
		timer = 100f;
		countDown = 4;
		// timeScale is global and outlives scene loads, so it is set back to 1 for this race.
		Time.timeScale = 1;
		startRace = false;
		isInStart = true;
		
	}
	
	public virtual void Update (){
		
		if(startRace == true){
			timer -= Time.deltaTime;
		}else{
			countDown -= Time.deltaTime;
		}
		
	}
	
	public virtual void OnGUI (){
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight; 
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; 
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		// Digits are the whole seconds left, e.g. 2.7 shows "02".
		displaySeconds = (int)(countDown % 60);
		if(countDown < 1){
			if(isInStart == true){
				countDownText = "GO";
				GUI.Label(new Rect(485,180,140,300),countDownText , timerStyle);
				// Cleared right after the first draw, so "GO" is drawn in only one OnGUI call.
				isInStart = false;
			}
			startRace = true;
		}else{
			countDownText = string.Format ("{0:00}", displaySeconds);
			GUI.Label(new Rect(485,180,140,300),countDownText , timerStyle);
		}
		
		if(startRace){
			if(PlayerPrefs.GetInt("isInTimeMode") == 1){
				timerText = string.Format ("{0:00.0}",  timer);
				GUI.Label(new Rect(140,105,300,300),timerText , timerStyle);
			}
			
		}else{
			if(PlayerPrefs.GetInt("isInTimeMode") == 1)
				GUI.Label(new Rect(140,105,300,200),"100.0" , timerStyle);
		}
		
		if(PlayerPrefs.GetInt("isInTimeMode") == 1){
			if(timer < 0){
				Application.LoadLevel("gameOverScene");
			}
		}
		
		
		GUI.matrix = svMat;
	}
	
	public static string setTimeFormatforDisplay (float timeInSeconds){
		displayMinutes = (int)(timeInSeconds / 60);
		displaySeconds = (int)(timeInSeconds % 60);
		// For 75.25 s this gives 1, 15 and 25, shown as "01:15:25".
		displayFractionSeconds = (int)(timeInSeconds * 100 % 100);
		timerText = string.Format ("{0:00}:{1:00}:{2:00}", displayMinutes, displaySeconds, displayFractionSeconds);
		
		return timerText;
	}
	
	virtual protected void Main (){}
}
