using UnityEngine;

[System.Serializable]
public class BtnLeftRotation_Script : MonoBehaviour{
	
	float originalWidth = 1024f;//base screen width
	float originalHeight = 768f;//base screen height
	Vector3 scale;
	
	[System.NonSerialized]
	public static bool leftApplied;
	
	public GUIStyle leftButtonStyle;
	
	public virtual void OnGUI (){
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight; 
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; 
		// Rects are laid out on 1024x768 and scaled to the screen: at 2048x1536 this button is 260
		// wide.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		// True exactly while the button is held; PlayerBike_Script steers left on it.
		leftApplied = GUI.RepeatButton(new Rect(20 , 618 , 130 , 130), string.Empty , leftButtonStyle);
		
		// Put back so later GUI code is not scaled twice.
		GUI.matrix = svMat;
	}
	
	virtual protected void Main (){}
}
