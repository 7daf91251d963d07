// The first talk, Beter's dialogue, cutscenes, insults and the finale.
using UnityEngine;
using Xunit;

public class TalkTests : Play
{
	[Fact]
	public void FirstTalkTypesWaitsForEThenResumesPlay()
	{
		Begin();
		FirstCutscene talk = Get<FirstCutscene>("FirstCutscene");
		// 40 frames type 18 to 21 characters of String1.
		Run("enter FirstCutscene", "40");
		Assert.True(Kiwi.Cutscene == 1 && Obj("NPCCam").active && !Obj("MainCam").active);
		Assert.InRange(talk.TypedString.Length, 18, 21);
		Assert.Contains(talk.TypedString, GUI.drawn);
		Assert.True(talk.NPCSound1.isPlaying || talk.NPCSound2.isPlaying || talk.NPCSound3.isPlaying);
		Run("1 E", "60");
		Assert.Equal(2, talk.SpeakingSteps);
		Assert.Equal(talk.String1, talk.TypedString);
		Assert.True(Obj("PressE").active);
		Run("1 E", "60");
		Assert.Equal(talk.String2, talk.TypedString);
		Assert.True(Obj("KiwiCam").active);
		Run("1 E", "1");
		Assert.True(Kiwi.Cutscene == 0 && Obj("MainCam").active && Obj("PCControls").active && Obj("KingMelon").active);
		// 300 frames after the talk the controls have faded to about half alpha.
		Run("300");
		Assert.Equal(0.5f, Get<GUITexture>("PCControls").color.a, 1);
		// Re-entering after the talk leaves SpeakingSteps at 0, so it runs only once.
		Run("leave FirstCutscene", "enter FirstCutscene", "1");
		Assert.Equal(0, talk.SpeakingSteps);
	}

	[Fact]
	public void BeterTalksShowsTheGoalAndNotAgain()
	{
		Begin();
		DialougeScript talk = Get<DialougeScript>("Beter");
		Run("enter Beter", "60");
		Assert.Equal(Obj("TalkPosition").transform.position, Obj("kiwi").transform.position);
		Assert.Equal(talk.String1, talk.TypedString);
		Run("1 E", "60");
		Assert.True(Obj("GoalCam").active && talk.TypedString == "");
		// The goal is shown more than 60 and at most 122 frames before KiwiCam takes over.
		Run("62");
		Assert.True(Obj("KiwiCam").active && !Obj("GoalCam").active);
		Run("30", "1 E", "1");
		Assert.True(talk.Status == 1 && Kiwi.Cutscene == 0 && Obj("MainCam").active);
		Run("leave Beter", "enter Beter", "5");
		Assert.Equal(0, talk.SpeakingSteps);
	}

	[Fact]
	public void TokenCutsceneShowsGoalLinePrizeThenEnds()
	{
		Begin();
		Run("enter Token1", "enter Token2", "enter Token3", "enter Token4", "146");
		CutsceneScript scene = Get<CutsceneScript>("TokenCutscene");
		Run("60");
		Assert.True(Obj("GoalCam").active && !Obj("MainCam").active && !Obj("KingMelon").active && Kiwi.Cutscene == 1);
		Run("60", "1 E", "60");
		Assert.Equal(2, scene.SpeakingSteps);
		Assert.Equal(scene.String1, scene.TypedString);
		Run("1 E", "1");
		Assert.True(Obj("TokenPrice").active && Obj("PriceCam").active);
		// The prize is held between 116 and 122 frames before play resumes.
		Run("115");
		Assert.True(Obj("PriceCam").active);
		Run("7");
		Assert.True(Obj("TokenPrice").active && Obj("MainCam").active && Obj("KingMelon").active && Kiwi.Cutscene == 0);
		Assert.Null(Obj("TokenCutscene"));
		// Status 1 on Beter comes from the cutscene, whose OldDialogObject is Beter.
		Assert.Equal(1, Get<DialougeScript>("Beter").Status);
	}

	[Fact]
	public void KingMelonInsultsEveryFortySecondsUntilATalk()
	{
		Begin();
		KingMelonInsults melon = Get<KingMelonInsults>("KingMelon");
		// The first insult comes between frames 2400 and 2459, about 40 seconds at 60 frames a
		// second, and is gone within 150 frames.
		Run("2399");
		Assert.False(Obj("MelonMug").active);
		Run("60");
		Assert.True(Obj("MelonMug").active);
		Assert.Contains(melon.TypedString, new[] { melon.String1, melon.String2, melon.String3, melon.String4, melon.String5 });
		Run("150");
		Assert.False(Obj("MelonMug").active);
		Run("2300");
		Assert.False(Obj("MelonMug").active);
		Run("150");
		Assert.True(Obj("MelonMug").active);
		Run("enter FirstCutscene", "1");
		Assert.False(Obj("KingMelon").active);
	}

	[Fact]
	public void FinalSequenceRunsItsCamerasAndCredits()
	{
		Begin();
		for (int n = 1; n <= 5; n++) Run("enter Lamp" + n);
		Run("146");
		Assert.True(Obj("FinalLamps").active && Obj("FinalCam1").active && Kiwi.Cutscene == 1);
		Assert.Equal(1, Get<KingMelonInsults>("KingMelon").Status);
		// The first three final cameras hold 182 frames each, the next two 62.
		Run("182");
		Assert.True(Obj("FinalCam2").active && !Obj("FinalCam1").active);
		Run("182");
		Assert.True(Obj("FinalCam3").active);
		Run("182");
		Assert.True(Obj("FinalCam4").active && Obj("Thunder").active && Get<AudioSource>("ThunderSound").isPlaying);
		Run("62");
		Assert.True(Obj("FinalCam5").active);
		Run("62");
		Assert.True(Obj("FinalCam6").active && !Obj("Thunder").active);
		float y = Obj("KingMelon1").transform.position.y;
		Run("60");
		// KingMelon1 rises 100 units in 60 frames; the falling melon then drops 85 in 60.
		Assert.Equal(y + 100, Obj("KingMelon1").transform.position.y, 0);
		Run("62");
		Assert.Null(Obj("KingMelon1"));
		Assert.True(Obj("FinalCam6B").active && Obj("FallingKingMelon").active);
		y = Obj("FallingKingMelon").transform.position.y;
		Run("60");
		Assert.Equal(y - 85, Obj("FallingKingMelon").transform.position.y, 2);
		Run("62");
		Assert.True(Obj("Credits1").active && Obj("DoneKingMelon").active && Obj("MainCam").active && Kiwi.Cutscene == 0);
		Assert.Null(Obj("FinalCutscene"));
		Assert.Null(Obj("FallingKingMelon"));
		Run("300");
		Assert.Equal(1, Get<GUITexture>("Credits1").color.a, 1);
		Run("310");
		Assert.Null(Obj("Credits1"));
		Assert.True(Obj("Credits2").active);
		Assert.NotEqual(0, Get<DeadKingMelon>("DoneKingMelon").transform.position.y);
	}
}
