/*
 * Grows the object's X and Z scale by 1 per second, then destroys it once Wait runs out. Wait 6
 * drains at 2 per second, so it lasts about three seconds and grows about 3 units.
 */
using UnityEngine;

[System.Serializable]
public class IntroFade : MonoBehaviour {	
	private float Wait;

	public IntroFade(){
	Wait = 6;
	}

	public void Update (){
		Vector3 newScale = transform.localScale;
		newScale.x += 1 * Time.deltaTime;
		newScale.z += 1 * Time.deltaTime;
		transform.localScale = newScale;
		
		Wait-= 2 * Time.deltaTime;
		if(Wait < 0)Destroy(gameObject);
	}
}
