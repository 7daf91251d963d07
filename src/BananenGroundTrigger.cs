/*
 * Kills the assigned Banane enemy when the player stays in this trigger with an Attack value of 2
 * while the enemy's Status is still 0.
 */
using UnityEngine;

[System.Serializable]
public class BananenGroundTrigger : MonoBehaviour
{
	public GameObject Enemy;
	public GameObject PlayerObject;
	
	
	void Start ()
	{
	
	}

	void Update ()
	{
	}
	
	void OnTriggerStay(Collider col)
	{
		BananeScript Banane = Enemy.gameObject.GetComponent (typeof(BananeScript)) as BananeScript;
		KiwiScript Kiwi = PlayerObject.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;
		
		if(col.tag=="Player" && Banane.Status==0 && Kiwi.Attack==2)
		{		
			Banane.EnemyDeath();
		}
	}
}
