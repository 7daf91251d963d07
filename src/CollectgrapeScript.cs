/*
 * Makes a grape pickup that, when the player first enters it, plays a sound, adds one grape, asks
 * the player script to check its total and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class CollectgrapeScript : MonoBehaviour {	
	public GameObject PlayerObject;
	private int Collected;

	public void Start () {
		}

	 public void Update (){
	}

	public void  OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Player" && Collected == 0)   //Nur der Spieler soll kollidieren. 
		   {
		        // Set first, so a second trigger before the deferred Destroy cannot count the
		        // grape twice.
		        Collected = 1;
			KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			Kiwi.GrapeCollectSound.Play();
			Kiwi.Grapes+=1;
			Debug.Log("Countedonce");
			Kiwi.CheckGrapes();
				Destroy(gameObject);
			}
		}
		}
