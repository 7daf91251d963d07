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
		// Collected makes sure a grape is counted once even if the trigger fires twice.
		if (col.gameObject.tag == "Player" && Collected == 0)   //Nur der Spieler soll kollidieren. 
		   {
		        Collected = 1;
			KiwiScript get_KiwiScript = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			get_KiwiScript.GrapeCollectSound.Play();
			// Grapes must be incremented before CheckGrapes reads it.
			get_KiwiScript.Grapes+=1;
			Debug.Log("Countedonce");
			get_KiwiScript.CheckGrapes();
				Destroy(gameObject);
			}
		}
		}
