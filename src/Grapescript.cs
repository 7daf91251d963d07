/*
 * Plays the object's "Animation" clip at AnimationSpeed, which defaults to 0.45 unless the
 * inspector sets it.
 */
using UnityEngine;

[System.Serializable]
public class Grapescript : MonoBehaviour {	
	public float AnimationSpeed;
 
	public Grapescript(){
	AnimationSpeed = 0.45f;
	}

	public void Start () {
	animation["Animation"].speed = AnimationSpeed;
	animation.CrossFade("Animation");
	}

	public void Update (){}
	
	}
