using UnityEngine;

[System.Serializable]
public class Bounceshroom : MonoBehaviour {	
	public GameObject PlayerObject;
	public GameObject Shroom;
	public float ShroomPlusSize;
	public float OriginalX;
	public float OriginalZ;
	
	public void Start () {
			// The clip must be named "Animation"; Start also records the rest scale that the
			// shrink phase returns to.
			Shroom.animation["Animation"].speed = 1.1f;
			OriginalX = Shroom.transform.localScale.x;
			OriginalZ = Shroom.transform.localScale.z;
	 }

	public void Update (){
		// Growth phase: each frame adds the remaining boost to X and Z, and the boost falls by 4
		// per second, so 0.25 lasts about 0.0625 s.
		if(ShroomPlusSize > 0){
			float tempZ = Shroom.transform.localScale.z + ShroomPlusSize;
			Vector3 tempNewVec = Shroom.transform.localScale;
			Vector3 tempNewVecTemp = tempNewVec;
			tempNewVecTemp.z = tempZ;
			tempNewVec = tempNewVecTemp;
			Shroom.transform.localScale = tempNewVec;
			
			// This writes the same Z value again, so the scale does not change here.
			float resultZ = tempZ;
			Vector3 resultNewVec = Shroom.transform.localScale;
			Vector3 resultNewVecTemp = resultNewVec;
			resultNewVecTemp.z = resultZ;
			resultNewVec = resultNewVecTemp;
			Shroom.transform.localScale = resultNewVec;
			
			
			float tempX = Shroom.transform.localScale.x + ShroomPlusSize;
			Vector3 tempNewVec2 = Shroom.transform.localScale;
			Vector3 tempNewVecTemp2 = tempNewVec2;
			tempNewVecTemp2.x = tempX;
			tempNewVec2 = tempNewVecTemp2;
			Shroom.transform.localScale = tempNewVec2;
			
			float resultX = tempX;
			Vector3 resultNewVec2 = Shroom.transform.localScale;
			Vector3 resultNewVecTemp2 = resultNewVec2;
			resultNewVecTemp2.x = resultX;
			resultNewVec2 = resultNewVecTemp2;
			Shroom.transform.localScale = resultNewVec2;
			
			// Once this reaches zero or below, the else branch shrinks the mushroom back.
			ShroomPlusSize = ShroomPlusSize -4 * Time.deltaTime;
			}
		else {
			// Only X is tested, so Z is assumed to grow and shrink by the same amount as X.
			if(Shroom.transform.localScale.x > OriginalX){
			float newScaleX = Shroom.transform.localScale.x - 4 * Time.deltaTime;
			Vector3 resultNewVecX = Shroom.transform.localScale;
			Vector3 resultNewVecTempX = resultNewVecX;
			resultNewVecTempX.x = newScaleX;
			resultNewVecX = resultNewVecTempX;
			Shroom.transform.localScale = resultNewVecX;
			
			float newScaleZ = Shroom.transform.localScale.z - 4 * Time.deltaTime;
			Vector3 resultNewVecZ = Shroom.transform.localScale;
			Vector3 resultNewVecTempZ = resultNewVecZ;
			resultNewVecTempZ.z = newScaleZ;
			resultNewVecZ = resultNewVecTempZ;
			Shroom.transform.localScale = resultNewVecZ;
			}
				else {
				float temp = OriginalX;
				Vector3 resultNewVec = Shroom.transform.localScale;
				Vector3 resultNewVecTemp = resultNewVec;
				resultNewVecTemp.x = temp;
				resultNewVec = resultNewVecTemp;
				Shroom.transform.localScale = resultNewVec;
				
				float temp2 = OriginalZ;
				Vector3 resultNewVec2 = Shroom.transform.localScale;
				Vector3 resultNewVecTemp2 = resultNewVec2;
				resultNewVecTemp2.z = temp2;
				resultNewVec2 = resultNewVecTemp2;
				Shroom.transform.localScale = resultNewVec2;
				}
		}
	}
	public void  OnCollisionEnter (Collision col){
		KiwiScript get_KiwiScritpt = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
		// Bounces only when Jump is 0, so a player already in a jump or bounce does not retrigger
		// it.
		if(col.gameObject.tag == "Player" && get_KiwiScritpt.Jump == 0){
			ShroomPlusSize = 0.25f;
			Shroom.animation.CrossFade("Animation");
			get_KiwiScritpt.OnGround = 0;
			get_KiwiScritpt.Gravitation = 2;
			get_KiwiScritpt.FallDamage = 0;
			get_KiwiScritpt.Jump = 2;
			get_KiwiScritpt.Jump2Sound.Play();
			// Velocity is cleared so that the bounce height does not depend on the fall speed.
			PlayerObject.transform.rigidbody.velocity = Vector3.zero;
		} 
	}}
