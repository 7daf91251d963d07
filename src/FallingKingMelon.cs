/*
 * Moves the object straight down at 85 units a second every frame, with no stop.
 */
using UnityEngine;

[System.Serializable]
public class FallingKingMelon : MonoBehaviour {	

	public void Update (){
		Vector3 position = transform.position;
		position.y -= 85 * Time.deltaTime;
		transform.position = position;
	}
}
