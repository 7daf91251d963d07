/*
 * Lets the player smash a bush by attacking while inside its trigger, swapping it for an effect
 * prefab.
 */
using UnityEngine;

[System.Serializable]
public class BushScript : MonoBehaviour {	
	public GameObject PlayerObject;
	public GameObject AnimationPrefab;

	public void Start () {
	 }

	public void Update (){
	}
	
	public void  OnTriggerStay (Collider col){
		if(col.gameObject.tag == "Player"){
		KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
		if(Kiwi.Attack == 2){
		// The effect uses the prefab's own rotation but the bush's position.
		Instantiate(AnimationPrefab, transform.position, AnimationPrefab.transform.rotation);
		Destroy(gameObject);
		}
		} 
	}}
