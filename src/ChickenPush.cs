/*
 * Pushes this rigidbody along the player's facing direction with a force of 300 when the player
 * first touches it.
 */
using UnityEngine;

[System.Serializable]
public class ChickenPush : MonoBehaviour {	
	public GameObject PlayerObject;

	public void Start () {

	 }

	public void Update (){

	}
	
	public void  OnCollisionEnter (Collision col){
		if(col.gameObject.tag == "Player"){

		
		transform.rigidbody.AddForce (PlayerObject.transform.forward * 300);
	
		}
		}}
