using UnityEngine;

[System.Serializable]
public class IntroFade : MonoBehaviour {	
	private float Wait;

	public IntroFade(){
	// Draining at 2 per second, 6 gives 3 s of growth, about 3 units added to X and Z.
	Wait = 6;
	}

	public void Update (){
		float newScaleX = transform.localScale.x + 1 * Time.deltaTime;
		Vector3 tempScaleX = transform.localScale;
		tempScaleX.x = newScaleX;
		transform.localScale = tempScaleX;
		
		float newScaleZ = transform.localScale.z + 1 * Time.deltaTime;
		Vector3 tempScaleZ = transform.localScale;
		tempScaleZ.z = newScaleZ;
		transform.localScale = tempScaleZ;
		
		Wait-= 2 * Time.deltaTime;
		if(Wait < 0)Destroy(gameObject);
	}
}
