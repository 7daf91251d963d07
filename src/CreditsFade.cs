/*
 * Fades a GUI texture in and then out, enables the next texture if one is set, and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class CreditsFade : MonoBehaviour {

public GUITexture myGUItexture;
public GUITexture NextmyGUItexture;

	IEnumerator Start () {
		yield return StartCoroutine(Fade(0.0f, 1.0f, 2.0f));
		yield return StartCoroutine(Fade(1.0f, 0.0f, 2.0f));
		
		if (NextmyGUItexture!=null)
		NextmyGUItexture.active=true;
		Destroy (gameObject);
	}
	
	IEnumerator Fade(float startLevel, float endLevel, float duration) {
		// With a duration of 2, t grows by 0.2 per second, so each fade takes about 5 seconds.
		float speed = 0.4f/duration;
		
		for (var t = 0.0f; t < 1.0f; t += Time.deltaTime * speed) {
			Color color = myGUItexture.color;
			color.a = Mathf.Lerp(startLevel, endLevel, t);
			myGUItexture.color = color;
			yield return null;
		}
		
	}

}
