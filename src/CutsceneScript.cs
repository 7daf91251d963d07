/*
 * Runs a one-off cutscene as steps on SpeakingSteps, which starts only once SpeakingSteps is set
 * to 1. Step 1 freezes the player and silences the insults and old dialog while the goal camera
 * shows. Step 2 types String1 letter by letter with speech sounds and a bobbing portrait until E
 * is pressed. Steps 3 and 4 show the prize camera for a while. Step 5 restores the main camera and
 * player control and destroys this object.
 */
using UnityEngine;

public class CutsceneScript : MonoBehaviour {
	public GameObject KingMelonInsultsObject;
	public GameObject OldDialogObject;
	public int SpeakingSteps;


	public GameObject PlayerObject;
	public GameObject GoalCam;
	public GameObject PriceCam;
	public GameObject Price;
	public GameObject NPCCam;
	public GameObject MainCam;
	public GUITexture NPCMug;
	public GUITexture LowerTextBubble;
	
	public GUIStyle TextStyle;
	/// <summary>
	/// These initial values are overwritten, since OnGUI rereads the screen size on every call.
	/// </summary>
	public int sWidth=Screen.width;
	public int sHeight=Screen.height;
	public string TypedString=string.Empty;
	public string FinalString=string.Empty;
	public float TypeWait;
	public int i=1;
	public int MugJump;
	public float MugJumpWait;
	public string String1=" ";
	
	public AudioSource NPCSound1;
	public AudioSource NPCSound2;
	public AudioSource NPCSound3;
	
	
	public float SpeechSoundWait;
	public  float GoalShowSetting=-1;
	private float GoalShow=-1;
	
	public float PriceShowSetting=-1;
	private float PriceShow=-1;
	
	
	public GameObject PressE;
	
	void Start () {
		 FinalString = String1;
		 // The countdowns are copies, so the inspector settings stay unchanged; a setting of zero
		 // or below skips that camera shot at once.
		 GoalShow = GoalShowSetting;
		 PriceShow = PriceShowSetting;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		KiwiScript DasKiwiScript= (KiwiScript) PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
		
	if (SpeakingSteps==1)
	{
		
		KingMelonInsults KingMelonInsultsOn= (KingMelonInsults) KingMelonInsultsObject.gameObject.GetComponent(typeof(KingMelonInsults));
		KingMelonInsultsOn.InsultStop();
		
		DialougeScript DasDialogScriptAus=(DialougeScript) OldDialogObject.gameObject.GetComponent(typeof(DialougeScript));
		DasDialogScriptAus.Status=1;
		
		// These player fields are rewritten every frame of step 1, so the player stays frozen
		// while the goal camera shows.
		DasKiwiScript.Cutscene=1;
		DasKiwiScript.Gravitation=0;
		DasKiwiScript.Jump=0;
		DasKiwiScript.Attack=0;
		
		
		PlayerObject.animation.CrossFade("Idle");
		
		
		MainCam.active=false;
		GoalCam.active=true;
		NPCCam.active=false;
		
		
		if (GoalShow > 0)
		{
		GoalCam.active=true;
		GoalShow -= 1* Time.deltaTime;
		}
		else
		{
		SpeakingSteps=2;
			
		FinalString = String1;
	
		NPCMug.active=true;
		LowerTextBubble.active=true;
		
		GoalCam.active=false;
		NPCCam.active=true;
		i=0;
		TypedString = string.Empty;
		}
		
		
		
		
		
	}
		
	//jumpy
	if (SpeakingSteps==2)
	{
	if (MugJump==1)
		{
		
		MugJumpWait-=10* Time.deltaTime;
		
		if (MugJumpWait < 0)
		{
		Vector3 mugPosition = NPCMug.transform.position;
		mugPosition.y=mugPosition.y+0.005f;
		NPCMug.transform.position = mugPosition;
		MugJump=0;
		}
		}
		
		
		
		
		
		if (TypedString.Length < FinalString.Length)
		{
		Speech2 ();
		
		
			// TypeWait rises by 350 per second and a letter is added once it passes 8. At 60
			// frames per second it gains about 5.8 a frame, so a letter appears every second
			// frame.
			if (TypeWait >8 )
			{ 
			
			TypedString = TypedString + FinalString[i];
			
		
			i++;
			TypeWait=0;
			}
			TypeWait+=350* Time.deltaTime ;
		}
		else {
			PressE.active=true;
			
		
		
		if (Input.GetKeyDown(KeyCode.E))
		{
		PressE.active=false;
			SpeakingSteps=3;
		}
		
	
		}
		}
		
		if (SpeakingSteps==3)
		{
			// Step 3 lasts one frame and only swaps to the prize view before the step 4 countdown.
			SpeakingSteps=4;
			i=0;
		TypedString = string.Empty;
		
		NPCMug.active=false;
		LowerTextBubble.active=false;
		
		NPCCam.active=false;
		Price.active=true;
		PriceCam.active=true;
		
		}
		
		if (SpeakingSteps==4)
		{
		if (PriceShow > 0)
		PriceShow -= 1* Time.deltaTime;
		else
		{
			SpeakingSteps=5;
			GoalCam.active=false;
		NPCCam.active=false;
		}
		}
		
		
		
		
		if (SpeakingSteps==5)
		{
			SpeakingSteps=0;
			
			DasKiwiScript.Cutscene=0;
			PlayerObject.animation.CrossFade("Idle");
		
		
		NPCMug.active=false;
		LowerTextBubble.active=false;
		
		MainCam.active=true;
		NPCCam.active=false;
		PriceCam.active=false;

		Price.active=true;
		
		KingMelonInsultsObject.active=true;
		
		Destroy (gameObject);
		}
		
		
	}

	
	
	
	
	
	
	
	
void OnGUI()
	{
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		
		if (SpeakingSteps==5)
		GUI.Box (new Rect (60,5, sWidth-200, sHeight), TypedString, TextStyle); 
		
		if (SpeakingSteps==2)
		GUI.Box (new Rect (130,400, sWidth-200, sHeight), TypedString, TextStyle);
		
	}

	
	

	
	
	void Speech2()
	{
	
	SpeechSoundWait -= 10* Time.deltaTime;
		if (SpeechSoundWait < 0)
		{
		
		int rand =0;
		
		if (MugJump==0)
		{
		Vector3 mugPosition = NPCMug.transform.position;
		mugPosition.y=mugPosition.y-0.005f;
		NPCMug.transform.position = mugPosition;
		MugJump=1;
		// The portrait drops by 0.005 here. Step 2 lifts it back once MugJumpWait falls below
		// zero, about 0.1 seconds later at 10 per second.
		MugJumpWait=1.0f;
		}
		
		
		NPCSound1.Stop();
		NPCSound2.Stop();
		NPCSound3.Stop();
	
		// The integer overload excludes the upper bound, so rand is 1, 2 or 3 and one clip plays.
		rand=Random.Range(1, 4);
		
		if (rand ==1)
		NPCSound1.Play();
		
		if (rand==2)
		NPCSound2.Play();
		
		if (rand==3)
		NPCSound3.Play();
		
		// At 10 per second, a wait of 1.0 to 3.8 gives the next sound after 0.1 to 0.38 seconds.
		SpeechSoundWait=Random.Range(1.0f, 3.8f);
		}

	}
}
