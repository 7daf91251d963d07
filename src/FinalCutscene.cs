/*
 * Plays the closing sequence as a chain of timed camera shots once SpeakingSteps is set to 1. Each
 * step counts CamShow down in seconds, then swaps to the next camera and reloads the timer. The
 * timer runs three seconds for the first shots, one for the thunder shots and two for the rising
 * melon and its fall. At the end it shows the credits and the landed melon, returns the main
 * camera and player control, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class FinalCutscene : MonoBehaviour
{
	public GameObject KingMelonInsultsObject;
	
	public int SpeakingSteps;
	public GameObject PlayerObject;
	
	public GameObject MainCam;
	public GameObject FinalCam1;
	public GameObject FinalCam2;
	public GameObject FinalCam3;
	public GameObject FinalCam4;
	public GameObject FinalCam5;
	public GameObject FinalCam6;
	public GameObject FinalCam6B;
	public GameObject Credits1;
	
	public GameObject FinalLamps;
	public GameObject Thunder;
	
	
	public Transform KingMelon1;
	
	public GameObject FallingKingMelon;
	public GameObject DoneKingMelon;
	public GameObject DoneKingMelonGround;
	
	
	public AudioSource ThunderSound;
	public AudioSource Wilhelm;
	
	
	/// <summary>
	/// Shared countdown in seconds for the current shot; each transition reloads it for the next
	/// shot.
	/// </summary>
	private float CamShow = 3;
	void Start()
	{
		FinalLamps.active = true;
		
	}
	
	void Update ()
	{
		KiwiScript Kiwi = PlayerObject.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;
		
		// This block runs every frame of step 1, so the player stays frozen and the insult Status
		// stays at 1 for the whole first shot.
		if(SpeakingSteps==1){
			KingMelonInsults Insult = KingMelonInsultsObject.gameObject.GetComponent (typeof(KingMelonInsults)) as KingMelonInsults;
			
			Insult.Status = 1;
			Kiwi.Cutscene = 1;
			Kiwi.Gravitation = 0;
			Kiwi.Jump = 0;
			Kiwi.Attack = 0;
			PlayerObject.animation.CrossFade("Idle");
			MainCam.active = false;
			FinalCam1.active = true;
			if(CamShow>0)
			{
				CamShow -= 1 * Time.deltaTime;
			} else {
				SpeakingSteps = 2;
				FinalCam1.active=false;
				FinalCam2.active=true;
				CamShow = 3;
				
			}
		}
		
		
		 
		if(SpeakingSteps==2){
			if(CamShow>0)
			{
				CamShow -= 1 * Time.deltaTime;
				
			} else {
				SpeakingSteps = 3;
				FinalCam2.active=false;
				FinalCam3.active=true;
				CamShow = 3;
				
			}
		}
		
		
		if(SpeakingSteps==3){
			if(CamShow>0)
			{
				CamShow -= 1 * Time.deltaTime;
				
			} else {
				ThunderSound.Play();
				Thunder.active =true;
				SpeakingSteps = 4;
				FinalCam3.active=false;
				FinalCam4.active=true;
				CamShow = 1;
				
			}
		}
		
		if(SpeakingSteps==4){
			if(CamShow>0)
			{
				CamShow -= 1 * Time.deltaTime;
				
			} else {
				ThunderSound.Play();
				SpeakingSteps = 5;
				FinalCam4.active=false;
				FinalCam5.active=true;
				CamShow = 1;
				
			}
		}
		if(SpeakingSteps==5){
			if(CamShow>0)
			{
				CamShow -= 1 * Time.deltaTime;
				
			} else {
				ThunderSound.Play();
				Thunder.active =false;
				SpeakingSteps = 6;
				FinalCam5.active=false;
				FinalCam6.active=true;
				CamShow = 2;
				
			}
		}
		if(SpeakingSteps==6){
			
			if(CamShow>0)
			{
				CamShow -= 1 * Time.deltaTime;
				Vector3 position = KingMelon1.position;
				// KingMelon1 rises 100 units per second for the two seconds of this shot, about
				// 200 units in all.
				position.y += 100 * Time.deltaTime;
				KingMelon1.position = position;
			} else {
				SpeakingSteps = 7;
				Wilhelm.Play();
				FallingKingMelon.active=true;
				// The rising melon is destroyed and replaced by the separate falling object, with
				// the scream played at the swap.
				Destroy(KingMelon1.gameObject);
				FinalCam6.active=false;
				FinalCam6B.active=true;
				CamShow = 2;
				
				
			}
		}
		
		if(SpeakingSteps==7){
			if(CamShow>0)
			{
				CamShow -= 1 * Time.deltaTime;
				
				
			} else {
				Credits1.active=true;
				DoneKingMelon.active=true;
				DoneKingMelonGround.active=true;
				
				Destroy(FallingKingMelon.gameObject);
				SpeakingSteps = 0;
				Kiwi.Cutscene = 0;
				
				PlayerObject.animation.CrossFade("Idle");
				
				FinalCam6B.active=false;
				
				MainCam.active=true;
				FinalLamps.active = false;
		    
				
				// Destroying this object ends the sequence; the step checks above no longer run
				// afterwards.
				Destroy(this.gameObject);
				
				
				
				
			}
		}
		
		
	}
	
	
}
