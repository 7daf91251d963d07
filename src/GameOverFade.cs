/*
 * Fades a GUI texture's alpha from 0 to 1 when the object starts.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class GameOverFade : MonoBehaviour
{
	public GUITexture myGUItexture;
	public IEnumerator Start ()
	{
	yield return StartCoroutine(Fade(0, 1, 2.0f));
	}

	public IEnumerator Fade (float startLevel, float endLevel, float duration)
	{
		// Speed is 1/duration, so t reaches 1 after duration seconds: two seconds here.
		float speed = 1.0f / duration;
		
		for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * speed)
		{
			Color color = myGUItexture.color;
			color.a = Mathf.Lerp(startLevel, endLevel, t);
			myGUItexture.color = color;
			
			yield return null;
		}


		
	}

	}
