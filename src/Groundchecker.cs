/*
 * Sets the player's ground state from this trigger's contact with objects tagged ground, and does
 * nothing while Attack is nonzero.
 */
using UnityEngine;

[System.Serializable]
public class Groundchecker : MonoBehaviour
{
	public GameObject Kiwi;
    void Start ()
	{
	
	}
	

	void Update ()
	{
		
	}
		
	void OnTriggerStay(Collider col)
    {
		
		if(col.gameObject.tag=="ground"){
			KiwiScript DasKiwiScript = Kiwi.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;			
			if (DasKiwiScript.Attack==0)
			{
				Kiwi.rigidbody.velocity = Vector3.zero;
				DasKiwiScript.OnGround = 1;
				// A FallDamage above 7 on landing costs one HP, clears OnGround, sets Jump to 3,
				// Gravitation to 0.8 and HitWait to 3, and plays the hurt sound before the health
				// check.
				if(DasKiwiScript.FallDamage>7){
					Debug.Log("AUTSCH");
					DasKiwiScript.OnGround = 0;
					DasKiwiScript.Gravitation = 0.8f;
					DasKiwiScript.Jump = 3;
					DasKiwiScript.HitWait = 3;
					DasKiwiScript.HP = DasKiwiScript.HP - 1;
					DasKiwiScript.KiwiAutschSound.Play();
					DasKiwiScript.CheckHealt();
				}
				// This is reset on every grounded frame, so the damage applies once per landing.
				DasKiwiScript.FallDamage = 0;	
			}	
			
		}
    }
	void OnTriggerExit(Collider col)
    {
		
		if(col.gameObject.tag=="ground"){
			KiwiScript DasKiwiScript = Kiwi.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;
			if (DasKiwiScript.Attack==0)
			{
				DasKiwiScript.OnGround = 0;
				Kiwi.animation.CrossFade("Fall");
			}
		
		}
		
	}
}
