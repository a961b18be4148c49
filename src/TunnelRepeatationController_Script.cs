/*
 * When the collider named "bikeCollider" enters this trigger, spawns a randomly chosen tunnel
 * prefab 2161 units further along z with the current tunnel's rotation. After that it copies,
 * every frame, the z rotation of the current tunnel's first child onto the new tunnel's first
 * child, so the roll carries over.
 */
using UnityEngine;

[System.Serializable]
public class TunnelRepeatationController_Script : MonoBehaviour{
	
	public GameObject tunnel_current;
	public Vector3 tunnel_next_Position;
	public Quaternion tunnel_next_rotation;
	
	public GameObject[] tunnelsArray;
	
	private GameObject tunnel_next;
	private GameObject currentTunnel_Pivot;
	private GameObject nxtTunnel_Pivot;
	private GameObject goTunnel;
	
	private bool changeRotationOfNextTunnel;
	
	public virtual void Start (){
		tunnel_next_Position = new Vector3(tunnel_current.transform.position.x , tunnel_current.transform.position.y , tunnel_current.transform.position.z + 2161);
		tunnel_next_rotation = Quaternion.Euler(tunnel_current.transform.eulerAngles.x , tunnel_current.transform.eulerAngles.y , tunnel_current.transform.eulerAngles.z );
		// The upper bound is exclusive, so only the first two prefabs can be chosen.
		tunnel_next = tunnelsArray[Random.Range(0,2)];
		currentTunnel_Pivot = tunnel_current.transform.GetChild(0).gameObject;
	}
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if(other.collider.name == "bikeCollider"){
			goTunnel = (GameObject)Instantiate(tunnel_next,tunnel_next_Position,tunnel_next_rotation);
			nxtTunnel_Pivot = goTunnel.transform.GetChild(0).gameObject;
			// Never cleared, so the rotation copy runs every frame from now on.
			changeRotationOfNextTunnel = true;
		}
	}
	
	public virtual void Update (){
		if(changeRotationOfNextTunnel == true){
			nxtTunnel_Pivot.transform.eulerAngles = new Vector3(
				nxtTunnel_Pivot.transform.eulerAngles.x , 
				nxtTunnel_Pivot.transform.eulerAngles.y , 
				currentTunnel_Pivot.transform.eulerAngles.z );
		}
	}
	
	virtual protected void Main (){}
}
