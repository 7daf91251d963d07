// Bush, hat, apple, chicken, cave, arcade, grass and steps, camera, eyes, day and night, cursor.
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	[Fact]
	public void AttackedBushLeavesAnEffect()
	{
		Begin();
		Run("enter Bush", "1");
		Assert.NotNull(Obj("Bush"));
		Run("1 Mouse0", "1");
		Assert.Null(Obj("Bush"));
		Assert.Equal(new Vector3(-10, 0, -5), Obj("Effect(Clone)").transform.position);
	}

	[Fact]
	public void AttackedHatBreaksAndLaunchesTheKiwi()
	{
		Begin();
		Run("touch Hat", "1 Mouse0", "1");
		Assert.True(Get<AudioSource>("BreakingSound").isPlaying && Obj("HatHidden").active);
		Assert.Null(Obj("HatWalls"));
		Assert.NotNull(Obj("Effect(Clone)"));
		Assert.True(Kiwi.Jump == 3 && Kiwi.Attack == 0 && Obj("kiwi").transform.position.y > 0);
		Run("30");
		// Expected height is 5 - 3.33 ≈ 1.67, checked to one decimal.
		Assert.Equal(5 - 10 / 3f, Obj("Dach").transform.position.y, 1);
	}

	[Fact]
	public void AttackedAppleFallsAndStartsItsCutscene()
	{
		Begin();
		Run("touch Apple", "1 Mouse0", "1");
		Assert.True(Obj("AppleCutscene").active);
		Assert.False(Get<DialougeScript>("Beter").enabled);
		Assert.Equal("Apple", Get<LookAtTarget>("BeterAuge2").Target.name);
		Run("30");
		float y = Obj("Apple").transform.position.y;
		Assert.True(y < 8 && y > 7);
		Vector3 look = (Obj("Apple").transform.position - Obj("BeterAuge1").transform.position).normalized;
		Assert.Equal(look, Obj("BeterAuge1").transform.forward);
		Assert.True(Obj("GoalCam").active && Kiwi.Cutscene == 1);
	}

	[Fact]
	public void ChickenIsPushedAlongTheKiwisFacing()
	{
		Begin();
		Run("30 D", "touch Chicken", "60");
		// The push is measured from the chicken's start at (8, 0, -3) and should be 6 units along
		// the kiwi's forward.
		Vector3 push = Obj("Chicken").transform.position - new Vector3(8, 0, -3);
		Assert.Equal(0, (Obj("kiwi").transform.forward * 6 - push).magnitude, 3);
	}

	[Fact]
	public void CaveTakesTheKiwiOutAndChangesTheDayAfterADelay()
	{
		Begin();
		Run("enter Cave", "1 E");
		Assert.Equal(new Vector3(100, 0, 100), Obj("kiwi").transform.position);
		Assert.True(Obj("CaveCam").active && !Obj("MainCam").active && Kiwi.Cutscene == 1);
		Assert.Equal(new Vector3(0, 0, 0), Obj("Effect(Clone)").transform.position);
		Run("5");
		Assert.Equal(0, Get<DayNightCycle>("DayNight").DayTime);
		// DayTime changes only after the 5-frame delay.
		Run("2");
		Assert.Equal(3, Get<DayNightCycle>("DayNight").DayTime);
		Assert.True(Obj("MainCam").active && !Obj("CaveCam").active && Kiwi.Cutscene == 0);
	}

	[Fact]
	public void ArcadeShotReachesTheEnemyOnceOnly()
	{
		Begin();
		Run("enter Arcade", "1");
		Assert.True(Obj("ArcadeControls").active);
		Run("1 E", "118");
		Assert.False(Obj("ArcadeControls").active);
		Assert.Equal(1, Get<ShootinatorSourceCode>("Arcade").Status);
		// Expected z is -50 + 120 * 0.8 / 60 = -48.4, checked to three decimals.
		Assert.Equal(-50 + 120 * 0.8f / 60, Obj("Shot").transform.position.z, 3);
		Run("1");
		Assert.Contains("SIEG!", log.ToString());
		Assert.Equal(2, Get<ShootinatorSourceCode>("Arcade").Status);
		Assert.Equal(Obj("ArcadeKern").transform.position, Obj("Enemy").transform.position);
		Run("1 E", "1");
		// A second E after the win must keep Status at 2 and the controls off, so the shot scores
		// only once.
		Assert.Equal(2, Get<ShootinatorSourceCode>("Arcade").Status);
		Assert.False(Obj("ArcadeControls").active);
	}

	[Fact]
	public void GrassRustlesAtMostEveryThirdOfASecondAndFeetStep()
	{
		Begin();
		AudioSource rustle = Get<AudioSource>("Rustle");
		Run("30", "enter Grass", "1 W");
		Assert.True(rustle.isPlaying);
		rustle.Stop();
		// 15 more frames stay inside the one-third-second gap, so the rustle must not restart; 5
		// more frames pass it.
		Run("15 W");
		Assert.False(rustle.isPlaying);
		Run("5 W");
		Assert.True(rustle.isPlaying);
		Run("enter Foot Ground");
		Assert.True(Get<AudioSource>("FootStep").isPlaying);
	}

	[Fact]
	public void CameraStepsThroughItsPositionsAndLooksAtTheKiwi()
	{
		Begin();
		CameraScript cam = Get<CameraScript>("MainCam");
		Run("600 W");
		Transform kiwi = Obj("kiwi").transform;
		Assert.Equal(kiwi.position + new Vector3(0, 4, -8), cam.transform.position);
		Assert.Equal((kiwi.position - cam.transform.position).normalized, cam.transform.forward);
		// Three presses walk from Position1 to Position4, the fourth wraps to Position1, and
		// LeftArrow wraps back to Position4.
		Run("1 RightArrow", "1 RightArrow", "1 RightArrow");
		Assert.Same(cam.Position4, cam.targetposition);
		Run("1 RightArrow");
		Assert.Same(cam.Position1, cam.targetposition);
		Run("1 LeftArrow");
		Assert.Same(cam.Position4, cam.targetposition);
		Run("1 LeftArrow");
		Assert.Same(cam.Position3, cam.targetposition);
		Vector3 from = cam.transform.position;
		Run("1");
		// One frame moves the camera 5/60 ≈ 0.083 units.
		Assert.Equal(5 / 60f, (cam.transform.position - from).magnitude, 4);
		Assert.Equal((kiwi.position - cam.transform.position).normalized, cam.transform.forward);
		from = Obj("CameraPositions").transform.position;
		Run("enter Cave", "1 E", "2");
		Assert.Equal(1, (Obj("CameraPositions").transform.position - from).magnitude, 3);
	}

	[Fact]
	public void EyesFollowTheKiwiAndBlinkEveryFourSeconds()
	{
		Begin();
		Run("60 W");
		Transform eye = Obj("BeterAuge1").transform;
		Assert.Equal((Obj("kiwi").transform.position - eye.position).normalized, eye.forward);
		Blinzelscript blink = Get<Blinzelscript>("BeterAuge1");
		Run("170");
		Assert.Null(Obj("BeterAuge1").renderer.material.mainTexture);
		// With the earlier 230 frames this reaches 240, the four-second mark, where the lid
		// texture appears.
		Run("10");
		Assert.Same(blink.AugenLiedTexture, Obj("BeterAuge1").renderer.material.mainTexture);
		// 12 frames later the open-eye texture returns and Wait has restarted near zero.
		Run("12");
		Assert.Same(blink.AugenTexture, Obj("BeterAuge1").renderer.material.mainTexture);
		Assert.True(blink.Wait < 0.1f);
	}

	[Fact]
	public void DayTurnsToNightAndTorchesFollow()
	{
		DayNightCycle sky = Get<DayNightCycle>("DayNight");
		Run("610");
		Assert.Equal(sky.skyNightAmbient.r, RenderSettings.ambientLight.r, 3);
		Assert.Equal(sky.skyNightColor.g, sky.skyBoxMaterial.GetColor("_Tint").g, 3);
		Assert.True(Obj("Daylight").light.intensity < 0.7f);
		Assert.Equal(sky.FackelLightIntensity, Obj("Torch").light.intensity, 3);
		Assert.True(Obj("Torch").light.intensity > 1.2f);
		Assert.Equal(1.2f, Obj("ZeldaTorch").light.intensity);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)]
	[InlineData(2, 0)]
	[InlineData(3, 3)]
	public void DayTimePhasesChangeAtTheirEnd(int from, int to)
	{
		DayNightCycle sky = Get<DayNightCycle>("DayNight");
		sky.DayTime = from;
		// 10 ends the current phase within one frame: 0 goes to 1, 1 and 2 go to 0, and 3 stays 3.
		sky.DayNightCycleTime = 10;
		Run("1");
		Assert.Equal(to, sky.DayTime);
		Assert.Equal(from == 3, Obj("Daylight").active == false);
	}

	[Fact]
	public void CursorIsHiddenAndLocked()
	{
		// Show and unlock the cursor first, so the asserts prove Host.Start changed both.
		Screen.showCursor = true;
		Screen.lockCursor = false;
		Host.Start();
		Run("1");
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
	}
}
