/*
 * Moves the player's bike once Timer_Script.startRace is set: each frame it sets the rigidbody's z
 * velocity to jetVelocity, keeps "bikeFollowPoint" level with the bike and adds to a distance
 * total saved to PlayerPrefs. OnGUI reads the static flags of the two rotation button scripts,
 * rolling the bike one way and the "tunnels"-tagged object the other, and eases both back when
 * neither is held. Every 30 s the speed rises and a label shows briefly; in survival mode a health
 * bar is drawn, and an empty bar loads the game-over scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerBike_Script : MonoBehaviour{
	
	/// <summary>
	/// Each is true while its rotation button is not held; only when both are true does OnGUI roll
	/// the bike and tunnel back toward level.
	/// </summary>
	public bool notSteeringRight = true;
	public bool notSteeringLeft = true;
	
	public StartUpSoundController_Script startUpSoundController;
	
	
	float originalWidth = 1024f;//base screen width
	float originalHeight = 768f;//base screen height
	Vector3 scale;
	public GUISkin skin;
	/// <summary>
	/// Forward speed written into the rigidbody's z velocity every race frame; starts at 60 and is
	/// raised by IncreaseSpeedCounter.
	/// </summary>
	int jetVelocity = 60;
	
	float distanceCovered;
	/// <summary>
	/// Amount added to distanceCovered per race frame; starts at 3 and is halved on each speed
	/// raise.
	/// </summary>
	float distanceCounter;
	
	bool showSpeedCounter;
	
	[System.NonSerialized]
	public static int healthBarWidth = 300;
	public Texture healthBarBGTexture1;
	public Texture healthBarBGTexture2;
	public Texture gamePlayBGBottomTexture;
	public Texture gamePlayBGTopTexture1;
	public Texture gamePlayBGTopTexture2;
	
	public GUIStyle speedTextStyle;
	
	
	
	public virtual void Start (){
		notSteeringRight = true;
		notSteeringLeft = true;
		
		healthBarWidth = 300;
		
		// Finds the sound controller that persists across scenes and switches its music to the
		// gameplay clip by message.
		startUpSoundController = (StartUpSoundController_Script)GameObject.FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setGamePlayBGMusic");
		
		jetVelocity = 60;
		distanceCovered = 0;
		distanceCounter = 3;
		InvokeRepeating("IncreaseSpeedCounter",30,30);
	}
	
	public virtual void Update (){
		if(Timer_Script.startRace == true){
			
				GameObject.Find("bikeFollowPoint").transform.position 
				= new Vector3(
					GameObject.Find("bikeFollowPoint").transform.position.x, 
					GameObject.Find("bikeFollowPoint").transform.position.y, 
					this.transform.position.z);
			
			
			//adding velocity in the forward direction
				this.transform.rigidbody.velocity 
				= new Vector3(
					this.transform.rigidbody.velocity.x, 
					this.transform.rigidbody.velocity.y, 
					jetVelocity);
			
			if(PlayerPrefs.GetInt("isInSurvivalMode") == 1 && healthBarWidth == 0){
				Application.LoadLevel("gameOverScene");
			}
			
			// Added once per frame of the race, so distance depends on frame count.
			distanceCovered += distanceCounter;
		}
		PlayerPrefs.SetInt("DistanceCovered",(int)distanceCovered);
	}
	
	public virtual void OnGUI (){
		// Maps the 1024x768 layout to the real screen, e.g. 2048x1536 gives a scale of 2 on both
		// axes; the old GUI.matrix is saved and put back at the end.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight; 
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; 
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 40;
		
		if(Timer_Script.startRace == true){
			
			// OnGUI runs more than once per frame (layout and repaint at least), so each
			// 1.5-degree step here is per call, not per frame; the tunnel turns opposite to the
			// bike.
			if(BtnRightRotation_Script.rightApplied){
				float adjustRotation = this.transform.eulerAngles.z + 1.5f;
				this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x , this.transform.eulerAngles.y , adjustRotation);
				
				float adjustRotation_Tunnel = GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z - 1.5f;
				GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles = new Vector3(
					GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.x , 
					GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.y , 
					adjustRotation_Tunnel);
				
				notSteeringRight = false;
			
			}else{
				notSteeringRight = true;
			}
			
			if(BtnLeftRotation_Script.leftApplied){
				float adjustRotation = this.transform.eulerAngles.z - 1.5f;
				this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x , this.transform.eulerAngles.y , adjustRotation);
				
				float adjustRotation_Tunnel = GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z + 1.5f;
				GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles = new Vector3(
					GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.x , 
					GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.y , 
					adjustRotation_Tunnel);
				
				notSteeringLeft = false;
			}else{
				notSteeringLeft = true;
			}
			
			// Both checks re-read the angle, so a z just above zero that drops past it wraps above
			// 180 and is raised again in the same call: 1 becomes 359.5, then 361, read back as 1.
			if(notSteeringRight == true && notSteeringLeft == true){
				if(this.transform.eulerAngles.z >= 0 && this.transform.eulerAngles.z <= 180){
					float adjustRotation = this.transform.eulerAngles.z - 1.5f;
					this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x , this.transform.eulerAngles.y , adjustRotation);
				}
				
				if(this.transform.eulerAngles.z > 180 && this.transform.eulerAngles.z < 360){
					float adjustRotation = this.transform.eulerAngles.z + 1.5f;
					this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x , this.transform.eulerAngles.y , adjustRotation);
				}
				
				
				
				
				
				if(GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z >= 0 
				   && GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z <= 180){
					float adjustRotation = GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z - 1.5f;
					GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles = new Vector3(
						GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.x , 
						GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.y , 
						adjustRotation);
				}
				
				if(GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z > 180 
				   && GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z < 360){
					float adjustRotation = GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.z + 1.5f;
					GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles = new Vector3(
						GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.x , 
						GameObject.FindGameObjectWithTag("tunnels").transform.eulerAngles.y , 
						adjustRotation);
				}
			}
			
			// The background is drawn 300 wide and the fill healthBarWidth wide on top, so 150
			// shows half.
			if(PlayerPrefs.GetInt("isInSurvivalMode") == 1 && PauseController_Script.paused == false){
				GUI.DrawTexture(new Rect(15, 100, 300,27), healthBarBGTexture1);
				GUI.DrawTexture(new Rect(15, 100, healthBarWidth,27), healthBarBGTexture2);
			}
			
			if(showSpeedCounter){
				GUI.Label(new Rect(310,270,400,200), "Increasing Speed", speedTextStyle);
				// A coroutine is started on every OnGUI call while the flag is set; each clears it
				// about one second later.
				StartCoroutine(disableSpeedCounter());
			}
		}
		GUI.matrix = svMat;
	}
	
	public virtual void IncreaseSpeedCounter (){
		// Speed goes 60, 70 … 120, reached after six raises (180 s). Each raise halves
		// distanceCounter, 3 then 1.5 then 0.75 …, so distance keeps growing, more slowly.
		if(jetVelocity < 120){
			jetVelocity += 10;
			distanceCounter = distanceCounter * 0.5f;
			showSpeedCounter = true;
		}
	}
	
	public virtual IEnumerator disableSpeedCounter (){
		yield return new WaitForSeconds(1);
		yield return null;
		showSpeedCounter = false;
	}
	
	virtual protected void Main (){}
}
