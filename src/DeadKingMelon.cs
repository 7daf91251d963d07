/*
 * Bobs an object up and down forever. While rising, Wait drains at 40 per second, so 2 lasts 0.05
 * s and lifts 0.2 units. While sinking it drains at 10 per second, lasting 0.2 s and lowering 0.2
 * units, so each cycle ends where it began.
 */
using UnityEngine;

[System.Serializable]
public class DeadKingMelon : MonoBehaviour {	
	public float Wait;
	public int dir;

	public DeadKingMelon(){
	Wait = 2;
	}

	public void Update (){
		if(dir == 0){
		if(Wait > 0){
		Vector3 position = transform.position;
		position.y += 4 * Time.deltaTime;
		transform.position = position;
		Wait-= 40 * Time.deltaTime;
		}
		else{
		Wait = 2;
		dir = 1;
		}
		}
		
		else if(dir == 1){
		if(Wait > 0){
		Vector3 position = transform.position;
		position.y -= 1 * Time.deltaTime;
		transform.position = position;
		Wait-= 10 * Time.deltaTime;
		}
		
			else{
		Wait = 2;
		dir = 0;
		}
		}
		
	}
}
