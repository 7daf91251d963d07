using UnityEngine;

[System.Serializable]
public class FallingKingMelon : MonoBehaviour {	

	public void Update (){
		// There is no stop condition, so the object falls for as long as it exists.
		float newpos = transform.position.y - 85 * Time.deltaTime;
		Vector3 tempnewpos = transform.position;
		tempnewpos.y = newpos;
		transform.position = tempnewpos;
	}
}
