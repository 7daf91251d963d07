/*
 * Makes a spinning kiwi pickup that gives the player one HP on first contact, then removes itself.
 */
using UnityEngine;

[System.Serializable]
public class KiwiFruitScript : MonoBehaviour {	
	public GameObject PlayerObject;
	private int Collected;
	public int Preset;

	public void Start () {
		// Preset 0 looks up the object named "kiwi" at start; any other value keeps the
		// inspector's PlayerObject.
		if(Preset == 0){
	PlayerObject = GameObject.Find("kiwi");
		}
	 }

	public void Update (){
	transform.Rotate(new Vector3(0, 3,0));
	}

	public void  OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Player" && Collected == 0)   
		   {
		        // Collected prevents a second heal before the deferred Destroy removes the pickup.
		        Collected = 1;
			KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			Kiwi.KiwiFruitSound.Play();
			Kiwi.HP+=1;
			Kiwi.CheckHealt();
				Destroy(gameObject);
			}
		}
		}
