/*
 * Plays a rustle while the player stays in the grass holding W, A, S or D, at most once every 0.3
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class GrassScript : MonoBehaviour
{
	public AudioSource Rustle;
	private float Wait = 0.3f;
	
	void Start ()
	{
	}

	void Update ()
	{
		Wait -= 1 * Time.deltaTime;
	}
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			if (Input.GetKey("w") && Wait < 0 || Input.GetKey("a") && Wait < 0 || Input.GetKey("s") && Wait < 0 || Input.GetKey("d") && Wait < 0)
			{
				Rustle.Play();
				Wait=0.3f;
			}
		}
	}
}
