/*
 * Runs a small arcade game. While the player stands in the trigger a controls hint shows, and
 * holding E starts play. Update then moves Shot toward Enemy until they meet. Status 2 after a win
 * blocks any restart.
 */
using UnityEngine;

public class ShootinatorSourceCode : MonoBehaviour {

	public Transform ArcadeKern;
	public int Status;
	public Transform Shot;
	public Transform Enemy;
	public GameObject Controls;
	// Use this for initialization



	void Start () {
	}
	// Update is called once per frame
	void Update () {
			if (Status==1)
			PlayGame();
		
		
			}
	
	
	void OnTriggerStay (Collider col) {
	if (col.tag=="Player" && Status<1)
	{
	Controls.active=true;
	if (Status<1 && Input.GetKey(KeyCode.E))
	{
	PlayGame();
	Controls.active=false;
	
	}
	}
	}
	
	void OnTriggerExit (Collider col) {
	if (col.tag=="Player")
	Controls.active=false;
	}
	
	void PlayGame(){
	Status=1;
	// MoveTowards lands exactly on the target once it is within one step, so the equality test
	// below can pass. At 0.8 units per second, a gap of 4 units takes 5 seconds.
	Shot.position=Vector3.MoveTowards(Shot.position, Enemy.position, 0.8f * Time.deltaTime);
	
	
	if (Shot.position == Enemy.position)
	{
	Shot.position=ArcadeKern.position;
	Enemy.position=ArcadeKern.position;
	Status=2;
	
	Debug.Log("SIEG!");
	}
	Debug.Log("GameTime!");
	}
	
	
	}
