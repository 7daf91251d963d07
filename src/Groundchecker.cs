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
			KiwiScript KiwiName = Kiwi.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;			
			if (KiwiName.Attack==0)
			{
				Kiwi.rigidbody.velocity = Vector3.zero;
				KiwiName.OnGround = 1;
				// A FallDamage above 7 costs one HP and bounces the player up; it is reset to 0 on
				// every grounded contact either way.
				if(KiwiName.FallDamage>7){
					Debug.Log("AUTSCH");
					KiwiName.OnGround = 0;
					KiwiName.Gravitation = 0.8f;
					KiwiName.Jump = 3;
					KiwiName.HitWait = 3;
					KiwiName.HP = KiwiName.HP - 1;
					KiwiName.KiwiAutschSound.Play();
					KiwiName.CheckHealt();
				}
				KiwiName.FallDamage = 0;	
			}	
			
		}
    }
	void OnTriggerExit(Collider col)
    {
		
		if(col.gameObject.tag=="ground"){
			KiwiScript KiwiName = Kiwi.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;
			if (KiwiName.Attack==0)
			{
				KiwiName.OnGround = 0;
				Kiwi.animation.CrossFade("Fall");
			}
		
		}
		
	}
}
