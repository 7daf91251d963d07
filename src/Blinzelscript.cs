/*
 * Blinks by swapping textures on a timer: every 4 seconds the lid texture shows for about 0.2
 * seconds, then the open texture returns.
 */
using UnityEngine;

[System.Serializable]
public class Blinzelscript : MonoBehaviour
{
	public Texture AugenTexture;
	public Texture AugenLiedTexture;
	public float Wait;
	
	void Start ()
	{
	}

	void Update ()
	{
		Wait += 1.0f * Time.deltaTime;
		if(Wait>4)
		{
			gameObject.renderer.material.mainTexture = AugenLiedTexture;
			if(Wait>4.2f)
			{
				gameObject.renderer.material.mainTexture = AugenTexture;
				Wait = 0;
			}
		}	
	}
}
