// Title, moving, attacking, getting hurt, enemies.
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	[Fact]
	public void TitleScreenShowsItsPartsThenStartsPlay()
	{
		Run("30");
		Assert.False(Obj("Logo").active);
		Assert.Equal(-1, Obj("GameStart").transform.position.y, 1);
		Run("32");
		Assert.True(Obj("Logo").active);
		Run("120");
		Assert.Null(Obj("IntroFade"));
		Assert.False(Obj("CopyRight").active);
		Run("240");
		Assert.True(Obj("CopyRight").active);
		Assert.False(Obj("PressStart").active);
		Run("300");
		Assert.True(Obj("PressStart").active);
		Assert.True(Get<GUITexture>("Logo").color.a > 0.9f);
		Run("1 Return", "1");
		Assert.Null(Obj("GameStart"));
		Assert.Null(Obj("Logo"));
		Assert.True(Obj("kiwi").active && Obj("MainCam").active && Obj("KingMelon").active);
	}

	[Fact]
	public void WalkRampsAlongTheCameraForwardAndStopsIdle()
	{
		Begin();
		Run("12 W");
		// Speed grows 20 per second: 12 frames at 60 a second give 4.
		Assert.Equal(20 * 12 / 60f, (float)Field(Kiwi, "Speed"), 2);
		Run("48 W");
		Assert.InRange((float)Field(Kiwi, "Speed"), 8.5f, 8.84f);
		Vector3 p = Obj("kiwi").transform.position;
		// MainCam starts at Position1 (0, 4, -8), so W walks along +z with x near 0.
		Assert.True(p.z > 6 && System.Math.Abs(p.x) < 0.01f);
		Assert.Equal("Walk", Obj("kiwi").animation.playing);
		Run("30 A");
		Assert.True(Obj("kiwi").transform.position.x < -1);
		Assert.Equal(-1, Obj("kiwi").transform.forward.x, 1);
		Run("1");
		Assert.Equal(0f, (float)Field(Kiwi, "Speed"));
		Assert.Equal("Idle", Obj("kiwi").animation.playing);
	}

	float JumpHeight(string keys)
	{
		Host.Start();
		Begin();
		Run("1 Space", "leave Groundchecker Ground");
		float top = 0;
		// The 60-frame cap ends the loop even if Jump never returns to 0.
		for (int n = 0; n < 60 && Kiwi.Jump != 0; n++)
		{
			Run("1 " + keys);
			top = Obj("kiwi").transform.position.y;
		}
		return top;
	}

	[Fact]
	public void JumpRisesFallsAndLands()
	{
		// The right-hand call runs last, so the asserts below see the state left by the jump made
		// without Space.
		Assert.True(JumpHeight("Space") > JumpHeight("") + 1);
		Assert.Equal(0, Kiwi.Jump);
		Assert.Equal("Fall", Obj("kiwi").animation.playing);
		float y = Obj("kiwi").transform.position.y;
		Run("30 W");
		// A fall drops about 4 units in 30 frames.
		Assert.Equal(y - 4, Obj("kiwi").transform.position.y, 1);
		Assert.True(Obj("kiwi").transform.position.z > 4);
		Obj("kiwi").rigidbody.velocity = Vector3.one;
		Run("enter Groundchecker Ground", "1");
		Assert.Equal(1, Kiwi.OnGround);
		Assert.Equal(Vector3.zero, Obj("kiwi").rigidbody.velocity);
	}

	[Fact]
	public void GroundAttackStandsAirAttackDashes()
	{
		Begin();
		Run("2 Mouse0");
		Assert.Equal(2, Kiwi.Attack);
		Assert.Equal("GroundAttack2", Obj("kiwi").animation.playing);
		Run("13");
		Assert.Equal(0, Kiwi.Attack);
		Assert.Equal(Vector3.zero, Obj("kiwi").transform.position);
		Run("60", "leave Groundchecker Ground", "1 Mouse0");
		Assert.Equal(2, Kiwi.Attack);
		float z = Obj("kiwi").transform.position.z;
		Run("33");
		Assert.Equal(2, Kiwi.Attack);
		Run("2");
		Assert.Equal(0, Kiwi.Attack);
		Assert.True(Obj("kiwi").transform.position.z - z > 8);
	}

	[Fact]
	public void AttackWaitsForItsCooldown()
	{
		Begin();
		// Presses 42 frames after the first are ignored and one 53 frames after is taken, so the
		// cooldown ends in between.
		Run("1 Mouse0", "20", "1 Mouse0");
		Assert.Equal(0, Kiwi.Attack);
		Run("20", "1 Mouse0");
		Assert.Equal(0, Kiwi.Attack);
		Run("10", "1 Mouse0");
		Assert.Equal(2, Kiwi.Attack);
	}

	[Fact]
	public void WallBlocksWalkingButNotTurning()
	{
		Begin();
		Run("touch Wall", "30 A");
		Assert.Contains("COLLISION", log.ToString());
		Assert.Equal(1, Kiwi.AgainstWall);
		Assert.Equal(Vector3.zero, Obj("kiwi").transform.position);
		Assert.Equal(-1, Obj("kiwi").transform.forward.x, 1);
		Run("leave Wall");
		Assert.Contains("COLLISIONOFF", log.ToString());
		Assert.Equal(0, Kiwi.AgainstWall);
	}

	[Fact]
	public void LongFallCostsOneHealth()
	{
		Begin();
		// 100 frames in the air are harmless and 110 cost one HP; the limit lies between.
		Run("leave Groundchecker Ground", "100", "enter Groundchecker Ground", "1");
		Assert.Equal(3, Kiwi.HP);
		Run("leave Groundchecker Ground", "110", "enter Groundchecker Ground", "1");
		Assert.Equal(2, Kiwi.HP);
		Assert.Contains("AUTSCH", log.ToString());
		Assert.True(Kiwi.HitWait > 0 && Kiwi.Jump == 3);
		Assert.True(Obj("KiwiFruitHUD").active && Obj("KiwiFruitDisplay2").active && !Obj("KiwiFruitDisplay3").active);
	}

	/// <summary>
	/// 120 frames outlast the invincibility after a hit, so each call costs one HP.
	/// </summary>
	void Hurt() => Run("touch Banane", "leave Banane", "120");

	[Fact]
	public void HealthShowsFruitsAndGameOverReloads()
	{
		Begin();
		// Two fruits from 3 give 4, not 5: health stops at four, one per fruit display.
		Run("enter KiwiFruit", "enter KiwiFruit", "1");
		Assert.Equal(4, Kiwi.HP);
		Assert.True(Obj("KiwiFruitDisplay4").active);
		Run("155");
		Assert.False(Obj("KiwiFruitHUD").active);
		Hurt();
		Hurt();
		Hurt();
		Run("60");
		Assert.True(Obj("KiwiFruitHUD").active && Obj("KiwiFruitDisplay1").active && !Obj("KiwiFruitDisplay2").active);
		Hurt();
		Assert.Equal(0, Kiwi.HP);
		Assert.True(Obj("GameOver").active && Get<GUITexture>("GameOver").color.a > 0.9f);
		Run("30");
		Assert.False(Obj("kiwi").active);
		Assert.NotNull(Obj("GameStart"));
	}

	[Fact]
	public void BananaWandersHuntsHurtsAndDiesToAnAttack()
	{
		Begin();
		Transform b = Get<Transform>("Banane");
		float turn = b.rotation.eulerAngles.y;
		Run("60");
		// Wandering, the banana turns 30 degrees and moves 1.5 to 1.6 units in 60 frames; once the
		// kiwi enters, it closes 3.5 units in 60 frames.
		Assert.Equal(turn + 30, b.rotation.eulerAngles.y, 1);
		Assert.InRange((b.position - new Vector3(15, 0, 15)).magnitude, 1.5f, 1.6f);
		Run("enter Banane");
		float d = b.position.magnitude;
		Run("60");
		Assert.Equal(d - 3.5f, b.position.magnitude, 1);
		Run("touch Banane", "leave Banane");
		Assert.Equal(2, Kiwi.HP);
		Run("10");
		Assert.True(Obj("kiwi").transform.position.y > 0);
		Run("100", "1 Mouse0", "touch Banane");
		Assert.Equal(2, Kiwi.HP);
		Assert.Equal(1, Get<BananeScript>("Banane").Status);
		Assert.True(Kiwi.Jump == 3 && Kiwi.Gravitation == 1.5f);
		Assert.Equal(44.937f, Obj("KiwiFruitPrefab(Clone)").transform.position.y, 3);
		Run("1");
		Assert.True(b.position.y > 0.2f);
		Run("touch Banane Ground", "1");
		Assert.Null(Obj("Banane"));
	}

	[Fact]
	public void BananaSparesTheKiwiWhileInvincible()
	{
		Begin();
		// A hit 30 frames after the first is ignored; one 100 frames after it lands.
		Run("touch Banane", "leave Banane", "30", "touch Banane", "leave Banane");
		Assert.Equal(2, Kiwi.HP);
		Run("70", "touch Banane", "leave Banane");
		Assert.Equal(1, Kiwi.HP);
	}

	[Fact]
	public void KingMelonHurtsAnAttackingKiwi()
	{
		Begin();
		// Touching the melon hurts only while the kiwi attacks.
		Run("touch KingMelon1", "leave KingMelon1");
		Assert.Equal(3, Kiwi.HP);
		Run("1 Mouse0", "touch KingMelon1");
		Assert.Equal(2, Kiwi.HP);
		Assert.True(Kiwi.HitWait == 3 && Kiwi.Jump == 3 && Kiwi.OnGround == 0);
	}

	[Fact]
	public void MushroomBouncesOnlyFromJumpZero()
	{
		Begin();
		// While Jump is not 0 the mushroom leaves Gravitation at 0.5; 60 frames later, back on the
		// ground, it bounces.
		Run("1 Space", "touch BounceShroom");
		Assert.Equal(0.5f, Kiwi.Gravitation);
		Run("leave BounceShroom", "60");
		Obj("kiwi").rigidbody.velocity = Vector3.one;
		Run("touch BounceShroom");
		Assert.True(Kiwi.Jump == 2 && Kiwi.Gravitation == 2);
		Assert.Equal(Vector3.zero, Obj("kiwi").rigidbody.velocity);
		Run("2");
		Assert.True(Obj("BounceShroom").transform.localScale.x > 1.4f);
		Run("30");
		Assert.Equal(1, Obj("BounceShroom").transform.localScale.x);
	}
}
