/*
 * Makes a spinning coin that, when the player first enters it, plays a sound, adds one coin, asks
 * the player script to check its total and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class CoinScript : MonoBehaviour {	
	public GameObject PlayerObject;
	private int Collected;

	public void Start () {
	 }

	public void Update (){
	transform.Rotate(new Vector3(0, 5,0));
	}

	public void  OnTriggerEnter (Collider col){
		// Collected blocks a repeat count if the trigger fires again before Destroy takes effect.
		if (col.gameObject.tag == "Player" && Collected == 0)   
		   {
		        Collected = 1;
			KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			Kiwi.CoinCollectSound.Play();
			Kiwi.Coins+=1;
			Debug.Log("Countedonce");
			Kiwi.CheckCoins();
				Destroy(gameObject);
			}
		}
		}
