/*
 * Activates one of the first five tunnel objects, chosen at random, when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class TunnelsController_Script : MonoBehaviour{
	
	public GameObject[] tunnelsArray;
	
	public virtual void Start (){
		tunnelsArray[Random.Range(0,5)].SetActive(true);
	}
	
	virtual protected void Main (){}
}
