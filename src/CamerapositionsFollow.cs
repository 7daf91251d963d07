using UnityEngine;

public class CamerapositionsFollow : MonoBehaviour {

	public Transform Player;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Follows the player at up to 20 units per second, so it lags on faster moves.
		transform.position =  Vector3.MoveTowards(transform.position, Player.position, 20* Time.deltaTime);
	
	}
}
