/*
 * Fades a GUI texture's alpha from 1 to 0 over frames when the object starts.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class ControlsFade : MonoBehaviour
{
	public GUITexture myGUItexture;
	public IEnumerator Start ()
	{
	yield return StartCoroutine(Fade(1, 0, 2.0f));
	
	}
	
	public IEnumerator Fade (float startLevel, float endLevel, float duration)
	{
		// Speed is 0.2/duration, so t reaches 1 in 5×duration seconds: 2.0 gives 0.1 per second, a
		// ten-second fade.
		float speed = 0.2f / duration;

		for(float t = 0; t < 1.0f; t += Time.deltaTime * speed)
		{
			Color color = myGUItexture.color;
			color.a = Mathf.Lerp(startLevel, endLevel, t);
			myGUItexture.color = color;

			yield return null;
			
			// Destroys the object only when start and end levels are equal.
			if(startLevel == endLevel)
				Destroy(gameObject);
		}
		
	}

	}
