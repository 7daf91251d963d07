/*
 * Plays the footstep sound each time this trigger touches an object tagged ground.
 */
using UnityEngine;

[System.Serializable]
public class FootstepScript : MonoBehaviour
{

	public AudioSource FootStep;
	
	
	void Start ()
	{
	
	}

	void Update ()
	{
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="ground"){
			FootStep.Play();
		}
	}
}
