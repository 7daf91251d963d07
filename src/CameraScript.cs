/*
 * Glides the camera between four placed positions, which the arrow keys cycle through, and turns
 * it toward the target every frame.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public Transform target;
	public Transform targetposition;
	
	public Transform Position1;
	public Transform Position2;
	public Transform Position3;
	public Transform Position4;
	
	
	void Start () {

	targetposition=Position1;
	}
	
	// Update is called once per frame
	void Update () {

		//rechts
		if (Input.GetKeyDown( KeyCode.RightArrow ) )
		{
		// Right steps 1→2→3→4→1 and left runs the other way. If targetposition is none of the
		// four, the keys change nothing.
		if (targetposition==Position1)
		targetposition=Position2;
		
		else if (targetposition==Position2)
		targetposition=Position3;
		
		else if (targetposition==Position3)
		targetposition=Position4;
		
		else if (targetposition==Position4)
		targetposition=Position1;
		}
		
		
		
		else if (Input.GetKeyDown( KeyCode.LeftArrow ) )
		{
		if (targetposition==Position1)
		targetposition=Position4;
		
		else if (targetposition==Position2)
		targetposition=Position1;
		
		else if (targetposition==Position3)
		targetposition=Position2;
		
		else if (targetposition==Position4)
		targetposition=Position3;
		}
		
		
		// The camera moves at 5 units per second rather than jumping, so a switch across 10 units
		// takes 2 seconds.
		transform.position =  Vector3.MoveTowards(transform.position, targetposition.position, 5* Time.deltaTime);
		
		transform.LookAt( target );
	
	}
}
