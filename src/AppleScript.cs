/*
 * Drops this object after the player strikes it: a qualifying collision sets Status to 1, Update
 * slides it down until it settles, and Status 2 freezes it in place.
 */
using UnityEngine;

[System.Serializable]
public class AppleScript : MonoBehaviour
{
	public GameObject PlayerObject;
	public GameObject CutsceneObject;
	public GameObject Beter;
	public GameObject BeterAuge1;
	public GameObject BeterAuge2;
	private int Status;
	
	
	void Start ()
	{
		
	}

	void Update ()
	{
		if(Status==1)
		{
			// Speed is 20 units per second along the object's negative up axis, so it does not
			// depend on frame rate.
			transform.position = transform.position +  transform.up * -20 * Time.deltaTime;
			
			if(transform.localPosition.y<8)
			{
				Status = 2;
			}
		}

	}
	void OnCollisionStay(Collision col)
    {
		KiwiScript Kiwi = PlayerObject.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;
		// Status starts at 0 and only this method sets it to 1, so the effects below run once and
		// later contacts are ignored.
		if(col.gameObject.tag=="Player"&& Status==0&& Kiwi.Attack==2){
			Status = 1;
			LookAtTarget TrackingTarget1 = BeterAuge1.gameObject.GetComponent (typeof(LookAtTarget)) as LookAtTarget;	
			LookAtTarget TrackingTarget2 = BeterAuge2.gameObject.GetComponent (typeof(LookAtTarget)) as LookAtTarget;	
			TrackingTarget1.Target = transform;
			TrackingTarget2.Target = transform;
			(Beter.gameObject.GetComponent (typeof(DialougeScript)) as DialougeScript).enabled = false;
			CutsceneObject.active = true;	
		}
	}
}
