/*
 * Makes a spinning key that, when the player first touches it, opens a cage: it plays a sound,
 * shows the cutscene and explosion objects, and removes both cage and key.
 */
using UnityEngine;

[System.Serializable]
public class CageKeyScript : MonoBehaviour {	
	public GameObject PlayerObject;
	private int Collected;
	public GameObject Cage;
	public GameObject Cutscene;
	public GameObject Explosion;


	public void Start () {
	 }

	public void Update (){
		transform.Rotate(new Vector3(0, 5,0));
	 }

	public void  OnTriggerEnter (Collider col){
		// Collected stops a second trigger in the same frame, before Destroy takes effect, from
		// repeating the unlock.
		if (col.gameObject.tag == "Player" && Collected == 0)   
		{
		       Collected = 1;
			KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			Kiwi.CoinCollectSound.Play();
			
			Cutscene.active = true;
			Explosion.active = true;
			Destroy(Cage.gameObject);
			Destroy(gameObject);
			}
		}
		
			}
