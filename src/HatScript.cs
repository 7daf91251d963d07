/*
 * Breaks open a hut when the player attacks it. The first attack contact destroys the walls,
 * spawns an effect, launches the player upward and reveals a hidden object. Update then lowers the
 * roof while DachFall drains.
 */
using UnityEngine;

[System.Serializable]
public class HatScript : MonoBehaviour {	
	public GameObject PlayerObject;
	public GameObject AnimationPrefab;
	public GameObject HiddenObject;
	public GameObject Walls;
	public Transform Dach;
	public float DachFall;
	public int Status;
	public AudioSource BreakingSound;
	
	public void Update (){
		// DachFall 2 drains at 6 per second, so the roof falls for about 0.33 s at 10 units a
		// second, about 3.3 units.
		if(DachFall > 0){
		DachFall -= 6 * Time.deltaTime;
		Vector3 position = Dach.position;
		position.y -= 10 * Time.deltaTime;
		Dach.position = position;
		}
	}
	
	public void  OnCollisionStay (Collision col){
		if(col.gameObject.tag == "Player"){
		KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
		// Status moves to 1 after the first break, so staying in contact cannot break the hut
		// again.
		if(Kiwi.Attack == 2 && Status == 0){
		BreakingSound.Play();
		Instantiate(AnimationPrefab, transform.position, AnimationPrefab.transform.rotation);
		Destroy(Walls.gameObject);
		DachFall = 2;
		Kiwi.Attack = 0;
		Kiwi.OnGround = 0;
		Kiwi.Gravitation = 1.5f;
		Kiwi.animation.CrossFade("HighJump");
		Kiwi.Jump = 3;
		Kiwi.AgainstWall = 0;
		HiddenObject.active = true;
		Status = 1;
		}
		} 
	}}
