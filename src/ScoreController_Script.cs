/*
 * Keeps the race score in a static field: from 3 s on, a repeating call every 0.1 s adds
 * increaseScoreCounter, saves the total as "CurrentScore" and formats it for the label OnGUI
 * draws. The step doubles every 20 s, and setting decreaseScoreForTimeMode takes a one-time
 * penalty on the next tick.
 */
using UnityEngine;

[System.Serializable]
public class ScoreController_Script : MonoBehaviour{
	float originalWidth = 1024f;//base screen width
	float originalHeight = 768f;//base screen height
	Vector3 scale;
	public GUISkin skin;
	
	[System.NonSerialized]
	public static float score;
	public float increaseScoreCounter = 5;
	[System.NonSerialized]
	public static bool decreaseScoreForTimeMode;
	
	public string scoreText;
	public GUIStyle scoreStyle;
	
	public virtual void Start (){
		InvokeRepeating("IncreaseScoreCounter",20,20);
		InvokeRepeating("calculateScore",3,0.1f);
		score = 0;
		PlayerPrefs.SetInt("checkIfHighScore",0);
		decreaseScoreForTimeMode = false;
	}
	
	public virtual void Update (){
		
	}
	
	public virtual void OnGUI (){
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight; 
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; 
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.Label(new Rect(430,590,150,300),scoreText , scoreStyle);
		
		GUI.matrix = svMat;
	}
	
	public virtual void calculateScore (){
		score += increaseScoreCounter;
		
		if(decreaseScoreForTimeMode == true){
			if(score > 0){
				// The penalty is five steps, applied after this tick's increase: with a step of 5,
				// +5 then -25 nets -20.
				score -= (5 * increaseScoreCounter);
			}
			decreaseScoreForTimeMode = false;
		}
		
		scoreText = score.ToString();
		PlayerPrefs.SetInt("CurrentScore", (int)score);
	}
	
	public virtual void IncreaseScoreCounter (){
		increaseScoreCounter *= 2;
	}
	
	public static void calculateHighScore (){
		// Compares the saved current score with the best for the active mode; checkIfHighScore
		// becomes 1 when a new best is stored.
		if(PlayerPrefs.GetInt("isInTimeMode") == 1 && PlayerPrefs.GetInt("CurrentScore") > PlayerPrefs.GetInt("TimeModeHighScore")){
			PlayerPrefs.SetInt("TimeModeHighScore", PlayerPrefs.GetInt("CurrentScore"));
			PlayerPrefs.SetInt("checkIfHighScore",1);
		}
		if(PlayerPrefs.GetInt("isInSurvivalMode") == 1 && PlayerPrefs.GetInt("CurrentScore") > PlayerPrefs.GetInt("SurvivalModeHighScore")){
			PlayerPrefs.SetInt("SurvivalModeHighScore", PlayerPrefs.GetInt("CurrentScore"));
			PlayerPrefs.SetInt("checkIfHighScore",1);
		}
	}
	
	virtual protected void Main (){}
}
