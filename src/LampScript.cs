/*
 * Makes a lamp pickup that plays a sound as it appears, hops up and back down while spinning, and
 * adds one lamp to the player on first contact.
 */
using UnityEngine;

[System.Serializable]
public class LampScript : MonoBehaviour {	
	public GameObject PlayerObject;
	private int Collected;
	private float Jumpyjump;
	public AudioSource AppearSound;

	public LampScript(){
	Jumpyjump = 5.0f;
	}

	public void Start () {
	AppearSound.Play();
	 }

	public void Update (){
	// Jumpyjump 5 drains at 6 per second, about 0.83 s: above 2.5 it rises 4 units a second for
	// about 0.42 s (about 1.7 units), below 2.5 it sinks at the same rate, ending near its start.
	if(Jumpyjump > 0){
	if(Jumpyjump > 2.5f)transform.position=transform.position + transform.up * 4 * Time.deltaTime;
	if(Jumpyjump < 2.5f)transform.position=transform.position + transform.up * -4 * Time.deltaTime;
	Jumpyjump -=  6 * Time.deltaTime;
	}
	transform.Rotate(new Vector3(0, 3,0));
	}

	public void  OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Player" && Collected == 0)   
		   {
		        // Set before the pickup's deferred Destroy, so a repeat trigger cannot add a
		        // second lamp.
		        Collected = 1;
			KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			Kiwi.Lamps+=1;
				Kiwi.CheckLamps();
			Kiwi.LampCollectSound.Play();
			        Destroy(gameObject);
			}
		}
		}
