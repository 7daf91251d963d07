/*
 * Hurts and bounces the player when it collides while attacking (Attack 2): the player loses one
 * HP, is launched with low gravity and gets a HitWait of 3.
 */
using UnityEngine;

[System.Serializable]
public class TouchKingMelon : MonoBehaviour {	
	public GameObject PlayerObject;

	public void Start () {

	 }

	public void  OnCollisionEnter (Collision col){
	// Fetched before the tag check, so any collision looks up the player's script.
	KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
	if(col.gameObject.tag == "Player" && Kiwi.Attack == 2){
	Debug.Log("AUTSCH");
	Kiwi.OnGround = 0;
	Kiwi.Gravitation = 0.8f;
	Kiwi.Jump = 3;
	Kiwi.HitWait = 3;
	Kiwi.HP = Kiwi.HP - 1;
	Kiwi.KiwiAutschSound.Play();
	Kiwi.CheckHealt();
		}
		}}
