/*
 * Runs a two-line conversation between the player and an NPC as a step machine in SpeakingSteps,
 * started from the trigger. Step 1 stops the insults, places and freezes the player, shows
 * portraits and bubbles and switches to the NPC camera. Step 2 types String1 with voice blips
 * until E is pressed, and step 4 shows the goal camera for GoalShowSetting seconds. Step 5 types
 * String2 for the player, and step 6 restores control. OnGUI draws the typed text only during the
 * two typing steps.
 */
using UnityEngine;

[System.Serializable]
public class DialougeScript : MonoBehaviour
{
	public GameObject KingMelonInsultsObject;
	
	public int Status;
	public int SpeakingSteps;
	public GameObject PlayerObject;
	public Transform KiwiPosition;
	
	public GameObject KiwiCam;
	public GameObject GoalCam;
	public GameObject NPCCam;
	public GameObject MainCam;
	
	public GUITexture KiwiMug;
	public GUITexture NPCMug;
	public GUITexture UpperTextBubble;
	public GUITexture LowerTextBubble;
	public GUIStyle TextStyle;
	/// <summary>
	/// OnGUI overwrites both fields every frame, so these starting values only matter before the
	/// first GUI pass.
	/// </summary>
	public int sWidth = Screen.width;
	public int sHeight = Screen.height;
	
	public string TypedString = string.Empty;
	public string FinalString = string.Empty;
	public float TypeWait;
	/// <summary>
	/// Index of the next FinalString character to append; steps 1 and 3 reset it to 0 together with
	/// TypedString, so the two stay in step.
	/// </summary>
	public int i = 1;
	/// <summary>
	/// Set to 1 while the speaking portrait is shifted down by 0.005; the typing steps shift it
	/// back once MugJumpWait drops below 0.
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
	
	/// <summary>
	/// Seconds the goal camera stays on in step 4; a value of 0 or less, like this default of -1,
	/// skips straight to step 5.
	/// </summary>
	public float GoalShowSetting = -1;
	private float GoalShow = -1;
	
	public GameObject PressE;
	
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
			
			GoalShow = GoalShowSetting;
			Kiwi.Cutscene = 1;
			PlayerObject.transform.position = KiwiPosition.position;
			PlayerObject.transform.rotation = KiwiPosition.rotation;
			PlayerObject.animation.CrossFade("Idle");
			KiwiMug.active = true;
			NPCMug.active = true;
			UpperTextBubble.active = true;
			LowerTextBubble.active = true;
			MainCam.active = false;
			KiwiCam.active = false;
			GoalCam.active = false;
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
				// TypeWait grows by 350 per second and a letter is added once it passes 8, about
				// one letter every 0.023 seconds, never more than one per frame.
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
		
		// Steps are tested in order within one Update, so this switch to String2 and the start of
		// step 4 happen in the same frame.
		if(SpeakingSteps == 3){
			SpeakingSteps = 4;
			FinalString = String2;
			i=0;
			TypedString = string.Empty;
			KiwiCam.active = false;
			NPCCam.active = false;	
			
		}
		if(SpeakingSteps == 4){
			if(GoalShow>0)
			{
				GoalCam.active = true;
				GoalShow -= 1 * Time.deltaTime;
				
			} else {
				SpeakingSteps = 5;
				KiwiCam.active = true;
				GoalCam.active = false;
				NPCCam.active = false;	
				
			}	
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
			// Status 1 fails the Status==0 check in OnTriggerStay, so touching the trigger again
			// does not restart the conversation.
			Status = 1;
		}
	}
	
	
	void OnGUI()
	{
		
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		if(SpeakingSteps==5)
		{
			GUI.Box(new Rect(60, 5, sWidth -200, sHeight ),TypedString, TextStyle);
		}
		if(SpeakingSteps==2)
		{
			GUI.Box(new Rect(130, 400, sWidth -200 , sHeight),TypedString, TextStyle);
		}
	}
	
	
	
	public void Speech1()
	{
		// Counts down 10 units per second; when it goes below 0 the portrait dips, one of three
		// voice clips plays, and the wait resets to between 1 and 3.8 units, that is 0.1 to 0.38
		// seconds.
		SpeechSoundWait -= 10 * Time.deltaTime;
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
			// Random.Range with int arguments excludes the upper bound, so Sample is 1, 2 or 3.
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
			SpeechSoundWait = Random.Range(1.0f, 3.8f);
		}
	}
	
	
	void OnTriggerStay(Collider col)
	{
		// Requires both counters at 0, so only a stay before any conversation has started begins
		// step 1.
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
