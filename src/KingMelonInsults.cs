/*
 * Runs a timed speech cycle for an NPC in which, after an idle countdown, it picks one of five
 * lines, shows a portrait and text bubble, types the line out character by character with random
 * voice sounds and a bobbing portrait, then hides everything and starts over. Update drives the
 * cycle through the SpeakingSteps values 0 to 5, while OnGUI draws TypedString during step 2. Wait
 * is shared between the idle countdown and the hold after typing. The steps are separate ifs, so
 * one frame can pass through several of them, such as 3 into 4.
 */
using UnityEngine;

[System.Serializable]
public class KingMelonInsults : MonoBehaviour
{
	public int SpeakingSteps;

	public int Status;

	public GUITexture NPCMug;

	public GUITexture LowerTextBubble;

	public GUIStyle TextStyle;

	public int sWidth;

	public int sHeight;

	public string TypedString;

	public string FinalString;

	public float TypeWait;

	public int i;

	public int MugJump;

	public float MugJumpWait;

	public string String1;

	public string String2;

	public string String3;

	public string String4;

	public string String5;

	public AudioSource NPCSound1;

	public AudioSource NPCSound2;

	public AudioSource NPCSound3;

	public float SpeechSoundWait;

	public float GoalShowSetting;

	private float GoalShow;

	public float PriceShowSetting;

	private float PriceShow;

	private float Wait;

	public KingMelonInsults()
	{
		sWidth = Screen.width;
		sHeight = Screen.height;
		TypedString = string.Empty;
		FinalString = string.Empty;
		i = 1;
		String1 = " ";
		String2 = " ";
		String3 = " ";
		String4 = " ";
		String5 = " ";
		GoalShowSetting = -1f;
		GoalShow = -1f;
		PriceShowSetting = -1f;
		PriceShow = -1f;
		Wait = 80f;
	}

	public virtual void Start()
	{
		GoalShow = GoalShowSetting;
		PriceShow = PriceShowSetting;
	}

	public virtual void Update()
	{
		if (SpeakingSteps == 0 && Status == 0)
		{
			// Wait drains at 2 per second, so the starting 80 gives about 40 seconds of idle time.
			Wait -= 2f * Time.deltaTime;
			if (Wait < 0)
			{
				SpeakingSteps = 1;
				// The upper bound is exclusive for ints, so index is 1 to 5.
				int index = Random.Range(1, 6);
				if (index == 1)
				{
					FinalString = String1;
				}

				if (index == 2)
				{
					FinalString = String2;
				}

				if (index == 3)
				{
					FinalString = String3;
				}

				if (index == 4)
				{
					FinalString = String4;
				}

				if (index == 5)
				{
					FinalString = String5;
				}

				// Reuses Wait as the hold after typing ends: 5 at 2 per second is 2.5 seconds.
				Wait = 5f;
			}
		}

		if (SpeakingSteps == 1)
		{
			if (GoalShow > 0)
			{
				GoalShow -= 1 * Time.deltaTime;
			}
			else
			{
				SpeakingSteps = 2;
				NPCMug.active = true;
				LowerTextBubble.active = true;
				// i must restart at 0 with an empty TypedString so that i always equals
				// TypedString.Length while typing.
				i = 0;
				TypedString = string.Empty;
			}
		}

		if (SpeakingSteps == 2)
		{
			if (MugJump == 1)
			{
				// Speech2 lowered the mug and set MugJumpWait to 1, so at 10 per second it rises
				// back after about 0.1 seconds.
				MugJumpWait -= 10 * Time.deltaTime;
				if (MugJumpWait < 0)
				{
					Vector3 mugPosition = NPCMug.transform.position;
					mugPosition.y += 0.005f;
					NPCMug.transform.position = mugPosition;
					MugJump = 0;
				}
			}

			if (TypedString.Length < FinalString.Length)
			{
				Speech2();
				// TypeWait passes 8 after about 8/350 ≈ 0.023 seconds, and at most one character
				// is added per frame.
				if (TypeWait > 8)
				{
					TypedString += FinalString[i];
					i++;
					TypeWait = 0f;
				}

				TypeWait += 350 * Time.deltaTime;
			}
			else
			{
				Wait -= 2f * Time.deltaTime;
				if (Wait < 0)
				{
					SpeakingSteps = 3;
				}
			}
		}

		if (SpeakingSteps == 3)
		{
			SpeakingSteps = 4;
			i = 0;
			TypedString = string.Empty;
			NPCMug.active = false;
			LowerTextBubble.active = false;
		}

		if (SpeakingSteps == 4)
		{
			if (PriceShow > 0)
			{
				PriceShow -= 1 * Time.deltaTime;
			}
			else
			{
				SpeakingSteps = 5;
			}
		}

		if (SpeakingSteps == 5)
		{
			SpeakingSteps = 0;
			Wait = 80f;
			NPCMug.active = false;
			LowerTextBubble.active = false;
		}
	}

	public virtual void OnGUI()
	{
		sWidth = Screen.width;
		sHeight = Screen.height;
		if (SpeakingSteps == 5)
		{
			GUI.Box(new Rect(60f, 5f, sWidth - 200, sHeight), TypedString, TextStyle);
		}

		if (SpeakingSteps == 2)
		{
			GUI.Box(new Rect(130f, 400f, sWidth - 200, sHeight), TypedString, TextStyle);
		}
	}

	public virtual void Speech2()
	{
		SpeechSoundWait -= 10 * Time.deltaTime;
		if (SpeechSoundWait < 0)
		{
			if (MugJump == 0)
			{
				Vector3 mugPosition = NPCMug.transform.position;
				mugPosition.y -= 0.005f;
				NPCMug.transform.position = mugPosition;
				MugJump = 1;
				MugJumpWait = 1f;
			}

			NPCSound1.Stop();
			NPCSound2.Stop();
			NPCSound3.Stop();
			int sound = Random.Range(1, 4);
			if (sound == 1)
			{
				NPCSound1.Play();
			}

			if (sound == 2)
			{
				NPCSound2.Play();
			}

			if (sound == 3)
			{
				NPCSound3.Play();
			}

			// At 10 per second, this gives a gap of about 0.1 to 0.38 seconds before the next
			// sound.
			SpeechSoundWait = Random.Range(1f, 3.8f);
		}
	}

	public virtual void InsultStop()
	{
		SpeakingSteps = 0;
		Wait = 40f;
		NPCMug.active = false;
		LowerTextBubble.active = false;
		// Wait is set to 40, so a reactivated object idles for about 20 seconds before it speaks
		// again.
		this.gameObject.active = false;
	}
}
