using UnityEngine;

[System.Serializable]
public class TouchKingMelon : MonoBehaviour {	
	public GameObject PlayerObject;

	public void Start () {

	 }

	public void  OnCollisionEnter (Collision col){
	KiwiScript get_KiwiScritpt = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
	// The player is hurt only when touching the melon while Attack is 2.
	if(col.gameObject.tag == "Player" && get_KiwiScritpt.Attack == 2){
	Debug.Log("AUTSCH");
	get_KiwiScritpt.OnGround = 0;
	get_KiwiScritpt.Gravitation = 0.8f;
	get_KiwiScritpt.Jump = 3;
	// The player is knocked upward, HP drops by one, and HitWait is set to 3.
	get_KiwiScritpt.HitWait = 3;
	get_KiwiScritpt.HP = get_KiwiScritpt.HP - 1;
	get_KiwiScritpt.KiwiAutschSound.Play();
	// CheckHealt runs after HP is lowered, so it sees the reduced value.
	get_KiwiScritpt.CheckHealt();
		}
		}}
