/*
 * Moves the player to a target point on pressing E inside the trigger, then hands control back
 * after a short delay. OnTriggerStay freezes the player, spawns an effect at the old spot,
 * teleports and switches to the cave camera, and sets Wait. Update counts Wait down and, on
 * reaching zero, ends the cutscene, restores the main camera and sets the day-night clock to
 * NewDayTime.
 */
using UnityEngine;

[System.Serializable]
public class Cavetransport : MonoBehaviour {	
	public int NewDayTime;
	public GameObject PlayerObject;
	public GameObject DayNightObject;
	public Transform ZielTransform;
	public GameObject AnimationPrefab;
	public float Wait;
	public GameObject MainCam;
	public GameObject CaveCam;

	public Cavetransport(){
	// A negative Wait keeps Update idle until a teleport sets it to 0.1.
	Wait = -1;
	}

	public void Start () {
	 }

	public void Update (){
		if(Wait > 0){
		Wait-= 1 * Time.deltaTime;
		

			// Checked right after the decrement so the restore runs exactly once, on the frame
			// Wait crosses zero.
			if(Wait <= 0){
			KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			Kiwi.Cutscene = 0;
			PlayerObject.animation.CrossFade("Idle");
			MainCam.active = true;
			CaveCam.active = false;
			
			DayNightCycle DayNight = (DayNightCycle)DayNightObject.gameObject.GetComponent(typeof(DayNightCycle));
			DayNight.DayTime = NewDayTime;
			}
			}
		
	}
	
	public void  OnTriggerStay (Collider col){
		// GetKey, as a key-down frame may have no physics step to call OnTriggerStay.
		if(col.gameObject.tag == "Player" && Input.GetKey(KeyCode.E)){
		KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
		Kiwi.Gravitation = 0;
		Kiwi.Jump = 0;
		Kiwi.Attack = 0;
		Kiwi.Cutscene = 1;
		Instantiate(AnimationPrefab, PlayerObject.transform.position, PlayerObject.transform.rotation);
		PlayerObject.transform.position = ZielTransform.position;
		PlayerObject.transform.rotation = ZielTransform.rotation;
		PlayerObject.transform.rigidbody.velocity = Vector3.zero;
		PlayerObject.animation.CrossFade("Idle");
		MainCam.active = false;
		CaveCam.active = true;
		// About 0.1 seconds pass before the main camera returns.
		Wait = 0.1f;
		} 
	}}
