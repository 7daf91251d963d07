/*
 * Fades a GUI texture's alpha from 0 to 1 over frames when the object starts.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class Fading : MonoBehaviour
{
	public GUITexture myGUItexture;
	public IEnumerator Start ()
	{
	yield return StartCoroutine(Fade(0, 1, 2.0f));
	
	}
	public IEnumerator Fade (float startLevel, float endLevel, float duration)
	{
		// With duration 2.0, speed is 0.1 per second, so the fade takes ten seconds.
		float speed = 0.2f / duration;

		for(float t = 0; t < 1.0f; t += Time.deltaTime * speed)
		{
			Color color = myGUItexture.color;
			color.a = Mathf.Lerp(startLevel, endLevel, t);
			myGUItexture.color = color;

			yield return null;
			
		}
			
	}

	}
