/*
 * Makes a mushroom bounce the player and swell briefly when landed on. Start records the resting X
 * and Z scale, and a qualifying collision refills ShroomPlusSize. Update spends ShroomPlusSize as
 * per-frame growth, then shrinks back at 4 units a second and snaps to the recorded scale.
 */
using UnityEngine;

[System.Serializable]
public class Bounceshroom : MonoBehaviour {	
	public GameObject PlayerObject;
	public GameObject Shroom;
	public float ShroomPlusSize;
	public float OriginalX;
	public float OriginalZ;
	
	public void Start () {
			Shroom.animation["Animation"].speed = 1.1f;
			OriginalX = Shroom.transform.localScale.x;
			OriginalZ = Shroom.transform.localScale.z;
	 }

	public void Update (){
		// Each frame adds the whole remaining ShroomPlusSize, then drains it at 4 per second; at
		// 60 fps, 0.25 gives about four frames of growth (0.25+0.183+0.117+0.05 ≈ 0.6 added).
		if(ShroomPlusSize > 0){
			Vector3 newScale = Shroom.transform.localScale;
			newScale.z += ShroomPlusSize;
			newScale.x += ShroomPlusSize;
			Shroom.transform.localScale = newScale;
			
			ShroomPlusSize = ShroomPlusSize -4 * Time.deltaTime;
			}
		else {
			if(Shroom.transform.localScale.x > OriginalX){
			Vector3 newScale = Shroom.transform.localScale;
			newScale.x -= 4 * Time.deltaTime;
			newScale.z -= 4 * Time.deltaTime;
			Shroom.transform.localScale = newScale;
			}
				else {
				Vector3 newScale = Shroom.transform.localScale;
				newScale.x = OriginalX;
				newScale.z = OriginalZ;
				Shroom.transform.localScale = newScale;
				}
		}
	}
	public void  OnCollisionEnter (Collision col){
		KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
		// Only bounces when the player is not already jumping (Jump 0), so one landing gives one
		// bounce.
		if(col.gameObject.tag == "Player" && Kiwi.Jump == 0){
			ShroomPlusSize = 0.25f;
			Shroom.animation.CrossFade("Animation");
			Kiwi.OnGround = 0;
			Kiwi.Gravitation = 2;
			Kiwi.FallDamage = 0;
			Kiwi.Jump = 2;
			Kiwi.Jump2Sound.Play();
			// Clearing velocity stops leftover fall speed from reducing the bounce.
			PlayerObject.transform.rigidbody.velocity = Vector3.zero;
		} 
	}}
