/*
 * Plays the opening conversation between the player and an NPC, stepping through SpeakingSteps
 * once the player enters the trigger. Step 1 silences the insults, freezes the player and shows
 * portraits and the NPC camera. Step 2 types String1 until E is pressed, and steps 3 and 4 load
 * String2 and cut to the player camera. Step 5 types String2, and step 6 restores the main camera,
 * reactivates the insults, shows PCCOntrols and sets Status to 1.
 */
using UnityEngine;

[System.Serializable]
public class FirstCutscene : MonoBehaviour
{
	
	public GameObject KingMelonInsultsObject;
	
	public int Status;
	public int SpeakingSteps;
	public GameObject PlayerObject;
	
	public GameObject KiwiCam;
	public GameObject NPCCam;
	public GameObject MainCam;
	
	public GUITexture KiwiMug;
	public GUITexture NPCMug;
	public GUITexture UpperTextBubble;
	public GUITexture LowerTextBubble;
	public GUIStyle TextStyle;
	/// <summary>
	/// Refreshed from Screen on every OnGUI call, so the initial values matter only until the first
	/// GUI pass.
	/// </summary>
	public int sWidth = Screen.width;
	public int sHeight = Screen.height;
	
	public string TypedString = string.Empty;
	public string FinalString = string.Empty;
	public float TypeWait;
	/// <summary>
	/// Next character of FinalString to copy; it is reset to 0 with TypedString whenever a new line
	/// starts, so i stays equal to TypedString.Length.
	/// </summary>
	public int i = 1;
	/// <summary>
	/// Marks a portrait lowered by 0.005 and is shared by both speakers; it clears when
	/// MugJumpWait, counting down 10 per second from 1, goes negative after about 0.1 seconds.
	/// </summary>
	public int MugJump;
	public float MugJumpWait;
	public string String1 = " ";
	public string String2 = " ";
	
	public AudioSource KiwiSound1;
	public AudioSource KiwiSound2;
	public AudioSource KiwiSound3;
	public AudioSource NPCSound1;
	public AudioSource NPCSound2;
	public AudioSource NPCSound3;
	public float SpeechSoundWait;
	
	public GameObject PressE;
	
	public GameObject PCCOntrols;
	
	void Start()
	{
		FinalString = String1;
	}
	
	void Update ()
	{
		KiwiScript Kiwi = PlayerObject.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;
		
		if(SpeakingSteps==1){
			KingMelonInsults CallInsult = KingMelonInsultsObject.gameObject.GetComponent (typeof(KingMelonInsults)) as KingMelonInsults;
			CallInsult.InsultStop();
			Kiwi.Cutscene = 1;
			PlayerObject.animation.CrossFade("Idle");
			KiwiMug.active = true;
			NPCMug.active = true;
			UpperTextBubble.active = true;
			LowerTextBubble.active = true;
			MainCam.active = false;
			KiwiCam.active = false;
			NPCCam.active = true;
			SpeakingSteps = 2;
			FinalString = String1;
			i=0;
			TypedString = string.Empty;
		}
		
		if(SpeakingSteps == 2){
			if(MugJump == 1){
				MugJumpWait  -= 10 * Time.deltaTime;			
				if(MugJumpWait < 0){
					Vector3 position = NPCMug.transform.position;
					position.y += 0.005f;
					NPCMug.transform.position = position;
					MugJump = 0;
				}
			}
			if(TypedString.Length < FinalString.Length){
				Speech2();
				// At 350 per second TypeWait passes 8 after about 0.023 seconds, so text appears
				// at roughly 43 letters per second, never more than one per frame.
				if(TypeWait>8)
				{
					TypedString += FinalString[i];
					i++;
					TypeWait = 0;
				}	
				TypeWait += 350 * Time.deltaTime;
				
			} else {
				PressE.active = true;
				if (Input.GetKeyDown(KeyCode.E))
				{
					PressE.active = false;
					SpeakingSteps = 3;
				}
			}	
		}
		
		// Steps 3, 4 and 5 all run in one frame, because Update tests each step in sequence after
		// the previous one has changed it.
		if(SpeakingSteps == 3){
			SpeakingSteps = 4;
			FinalString = String2;
			i=0;
			TypedString = string.Empty;
			KiwiCam.active = false;
			NPCCam.active = false;	
		}
		
		if(SpeakingSteps == 4){
			SpeakingSteps = 5;
			KiwiCam.active = true;
			NPCCam.active = false;
	
		}
		
		if(SpeakingSteps == 5){
			if(MugJump == 1){
				MugJumpWait  -= 10 * Time.deltaTime;			
				if(MugJumpWait < 0){
					Vector3 position = KiwiMug.transform.position;
					position.y += 0.005f;
					KiwiMug.transform.position = position;
					MugJump = 0;
				}
			}
			if(TypedString.Length < FinalString.Length){
				Speech1();
				if(TypeWait>8)
				{
					TypedString += FinalString[i];
					i++;
					TypeWait = 0;
				}	
				TypeWait += 350 * Time.deltaTime;
				
			} else {
				PressE.active = true;
				if (Input.GetKeyDown(KeyCode.E))
				{
					PressE.active = false;
					SpeakingSteps = 6;				
				}
			}	
		}
		
		if(SpeakingSteps == 6){
			SpeakingSteps = 0;
			Kiwi.Cutscene = 0;
			PlayerObject.animation.CrossFade("Idle");
			KiwiMug.active = false;
			NPCMug.active = false;
			UpperTextBubble.active = false;
			LowerTextBubble.active = false;
			MainCam.active = true;
			KiwiCam.active = false;
			NPCCam.active = false;
			KingMelonInsultsObject.active = true;
			// Status 1 fails the check in OnTriggerStay, so the conversation is not started again.
			PCCOntrols.active = true;
			Status = 1;
			
		}
	}
	
	
	void OnGUI()
	{
		
		sWidth = Screen.width;
		sHeight = Screen.height;
			
		if(SpeakingSteps==5)
		{
			// The player's line is drawn near the top and the NPC's 400 pixels down; both boxes
			// span the screen width minus 200.
			GUI.Box(new Rect(60, 5, sWidth -200, sHeight ),TypedString, TextStyle);
		}
		if(SpeakingSteps==2)
		{
			GUI.Box(new Rect(130, 400, sWidth -200 , sHeight),TypedString, TextStyle);
		}
	}
	
	
	
	public void Speech1()
	{
		SpeechSoundWait -= 10 * Time.deltaTime;
		// Voice blip timer: it drains 10 units per second, and below 0 it lowers the player
		// portrait if it is not already down, stops all three clips and starts one at random.
		if(SpeechSoundWait < 0){
			if(MugJump == 0){
				Vector3 position = KiwiMug.transform.position;
				position.y -= 0.005f;
				KiwiMug.transform.position = position;
				MugJump = 1;
				MugJumpWait = 1;
			}
			KiwiSound1.Stop();
			KiwiSound2.Stop();
			KiwiSound3.Stop();
			
			
			// Integer Random.Range excludes its maximum, giving 1, 2 or 3.
			int Sample= Random.Range(1, 4);
			if(Sample==1)
			{
				KiwiSound1.Play();
			}
			if(Sample==2)
			{
				KiwiSound2.Play();
			}
			if(Sample==3)
			{
				KiwiSound3.Play();
			}
			
			
			SpeechSoundWait = Random.Range(1.0f, 3.8f);
		}
	}
	public void Speech2()
	{
		SpeechSoundWait -= 10 * Time.deltaTime;
		if(SpeechSoundWait < 0){
			if(MugJump == 0){
				Vector3 position = NPCMug.transform.position;
				position.y -= 0.005f;
				NPCMug.transform.position = position;
				MugJump = 1;
				MugJumpWait = 1;
			}
			
			NPCSound1.Stop();
			NPCSound2.Stop();
			NPCSound3.Stop();
			
			int Sample= Random.Range(1, 4);
			if(Sample==1)
			{
				NPCSound1.Play();
			}
			if(Sample==2)
			{
				NPCSound2.Play();
			}
			if(Sample==3)
			{
				NPCSound3.Play();
			}
			
			// The next blip comes after 0.1 to 0.38 seconds, given the drain of 10 per second.
			SpeechSoundWait = Random.Range(1.0f, 3.8f);
		}
	}
	
	
	void OnTriggerStay(Collider col)
	{
		// Only a stay in the trigger while no conversation is running and Status is 0 starts step
		// 1.
		if (col.gameObject.tag == "Player" && Status==0 && SpeakingSteps==0)
		{
			KiwiScript Kiwi = PlayerObject.gameObject.GetComponent (typeof(KiwiScript)) as KiwiScript;
			Kiwi.Gravitation = 0;
			Kiwi.Jump = 0;
			Kiwi.Attack = 0;
			SpeakingSteps = 1;	
		}
	}
	
}
