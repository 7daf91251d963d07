/*
 * Drives an enemy that circles while idle and chases the player once the player enters its
 * trigger. It hurts the player on contact and can be knocked away and destroyed. Status tracks its
 * life: 0 active, 1 flung by EnemyDeath, 2 playing the death clip. Movement pauses while the
 * player's KiwiScript reports a cutscene.
 */
using UnityEngine;

public class BananeScript : MonoBehaviour {

	public GameObject PlayerObject;
	public GameObject KreisLaufer;
	
	public AudioSource DeathQuietsch;
	public AudioSource WalkQuietsch;
	public AudioSource AngriffQuietsch;
	public AudioSource Bellen;
	
	public int Status;
	public int HuntPlayer;
	
	
	public GameObject KiwiFruitPrefab;


void Start () {
// Slowing the Death clip also lengthens the destroy delay in OnCollisionEnter, which divides clip
// length by speed.
animation["Walk"].speed = 0.45f;
animation["Fall"].speed = 0.45f;
animation["Death"].speed = 0.15f;

animation.CrossFade("Walk");
}

void Update () {
KiwiScript DasKiwiScript= (KiwiScript) PlayerObject.gameObject.GetComponent(typeof(KiwiScript));

if (Status==0 && HuntPlayer==1 && DasKiwiScript.Cutscene==0)
	{
	transform.LookAt( PlayerObject.transform );
	// LookAt aims forward at the player, and this line flips forward to face away, which is why
	// the move below subtracts forward to approach. Zeroing the x and z quaternion components
	// keeps the body upright.
	transform.rotation = Quaternion.LookRotation (-transform.forward, PlayerObject.transform.up);
	Quaternion rot = transform.rotation;
	rot.z =0;
	transform.rotation = rot;
	rot = transform.rotation;
	rot.x =0;
	transform.rotation = rot;
	
	// Chasing closes at 3.5 units per second; wandering moves at 1.5 while turning 0.5 degrees a
	// frame, so it walks in a circle.
	transform.position=transform.position- transform.forward *3.5f* Time.deltaTime;
    if (!animation.IsPlaying("Walk"))
    {
    WalkQuietsch.Play();
    
    
	animation.Play("Walk");
    }
	}

else if (Status==0 && HuntPlayer==0 && DasKiwiScript.Cutscene==0)
	{
	Quaternion rot = transform.rotation;
	rot.z =0;
	transform.rotation = rot;
	rot = transform.rotation;
	rot.x =0;
	transform.rotation = rot;
			
		transform.Rotate (0, 0.5f, 0);
		 transform.position=transform.position- transform.forward *1.5f* Time.deltaTime;
    if (!animation.IsPlaying("Walk"))
    {
    WalkQuietsch.Play();
    
    	animation.Play("Walk");
    	}
	}
}




void OnCollisionEnter(Collision col)
{


WalkQuietsch.Play();
KiwiScript DasKiwiScript= (KiwiScript) PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
	if(col.gameObject.tag == "Player" && Status==0)
	{
	// An Attack value of 2 kills this enemy; otherwise the player is hurt only while its
	// invincibility counter is below zero.
	if (DasKiwiScript.Attack==2)
	EnemyDeath();
	
	else if (DasKiwiScript.invincibility < 0)
	{
	Debug.Log("AUTSCH");
	AngriffQuietsch.Play();
	DasKiwiScript.OnGround=0;
	DasKiwiScript.Gravitation=0.8f;		
	DasKiwiScript.Jump=3;
	DasKiwiScript.HitWait=3;
	DasKiwiScript.HP=DasKiwiScript.HP-1; 
	DasKiwiScript.KiwiAutschSound.Play();
	DasKiwiScript.CheckHealt();
	}
    
	}
	else if(col.gameObject.tag == "ground" && Status==1)
	{
	
	animation.CrossFade("Death");
	Status=2;
	// A 1 second Death clip at speed 0.15 lasts about 6.7 seconds before the object is removed.
	Destroy(gameObject, animation["Death"].length / animation["Death"].speed);
	}
}








void OnTriggerEnter (Collider col)
{
	if(col.gameObject.tag == "Player" && Status==0)
	{
    Bellen.Stop ();
    Bellen.Play ();
	// Only an active enemy starts hunting, but leaving the trigger clears HuntPlayer in any state.
	HuntPlayer=1;
	}
}

void OnTriggerExit (Collider col)
{
if (col.gameObject.tag == "Player")
{
HuntPlayer=0;
}
}


public void EnemyDeath()
	{
	KiwiScript DasKiwiScript= (KiwiScript) PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
	GameObject instFruit;
	
	
	Bellen.Stop ();
    DeathQuietsch.Play ();
	
	DasKiwiScript.Attack=0;
	DasKiwiScript.OnGround=0;
	DasKiwiScript.Gravitation=1.5f;
	DasKiwiScript.animation.CrossFade("HighJump");
	DasKiwiScript.Jump=3;
	
	animation.CrossFade("Fall");
	
	// The tiny mass lets the two forces of 20 fling the body. Status 1 then ignores further player
	// hits and lets the next ground contact start the death clip.
	transform.rigidbody.mass=0.01f;
	transform.rigidbody.AddForce(Camera.main.transform.up * 20);
	transform.rigidbody.AddForce(Camera.main.transform.forward * 20);
	
	
	
	instFruit = (GameObject) Instantiate(KiwiFruitPrefab, transform.position, KiwiFruitPrefab.transform.rotation); 
	Vector3 fruitPosition = instFruit.transform.position;
	// The fruit keeps the enemy's x and z but is moved to a fixed world height.
	fruitPosition.y=44.937f; 
	instFruit.transform.position = fruitPosition;
	Status=1;
	}



}
