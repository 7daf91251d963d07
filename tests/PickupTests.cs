// Coins, lamps, tokens, grapes and the cage key.
using UnityEngine;
using Xunit;

public class PickupTests : Play
{
	[Fact]
	public void CoinsCountShowAndGo()
	{
		Begin();
		Run("enter Coin1", "1");
		Assert.Equal(1, Kiwi.Coins);
		Assert.Equal("1", Get<GUIText>("BellText").text);
		Assert.Null(Obj("Coin1"));
		Run("enter Coin2", "1");
		Assert.Equal(2, Kiwi.Coins);
		Assert.Equal("2", Get<GUIText>("BellText").text);
		Assert.True(Obj("BellHUD").active);
		// The bell HUD hides again within 155 frames of the last coin.
		Run("155");
		Assert.False(Obj("BellHUD").active);
	}

	[Fact]
	public void PickupsCountOnceAndOnlyForThePlayer()
	{
		// Before Begin, a coin and the banana change nothing: coins stay 0 and HP 3.
		Run("1", "enter Coin1", "touch Banane", "1");
		Assert.True(Kiwi.Coins == 0 && Kiwi.HP == 3);
		Begin();
		Run("enter Coin1 Banane", "enter Grape1 Chicken", "enter Lamp1 Banane", "enter Token1 Banane", "enter KiwiFruit Banane", "enter CageKey Banane", "1");
		Assert.True(Kiwi.Coins == 0 && Kiwi.Grapes == 0 && Kiwi.Lamps == 0 && Kiwi.TokenK == 0 && Kiwi.HP == 3);
		Assert.False(Obj("CageCutscene").active);
		// Each pickup counts once even when entered twice; the fruit raises HP from 3 to 4.
		Run("enter Coin1", "enter Coin1", "enter Grape1", "enter Grape1", "enter Lamp1", "enter Lamp1", "enter KiwiFruit", "enter KiwiFruit", "1");
		Assert.True(Kiwi.Coins == 1 && Kiwi.Grapes == 1 && Kiwi.Lamps == 1 && Kiwi.HP == 4);
	}

	[Fact]
	public void LampsPopUpCountToFiveAndStartTheFinale()
	{
		// Lamps rise on appearing: above y 2 after 20 frames, back at their placed y of 1 after
		// 60.
		Run("20");
		Assert.True(Get<AudioSource>("AppearSound").isPlaying);
		Assert.True(Obj("Lamp1").transform.position.y > 2);
		Run("40");
		Assert.Equal(1, Obj("Lamp1").transform.position.y, 0);
		Begin();
		for (int n = 1; n <= 5; n++)
		{
			Run("enter Lamp" + n, "1");
			Assert.Equal(n + "/5", Get<GUIText>("LampText").text);
		}
		// After the fifth lamp the finale starts between 141 and 146 frames later; tokens and
		// grapes use the same delay.
		Run("140");
		Assert.False(Obj("FinalCutscene").active);
		Run("6");
		Assert.True(Obj("FinalCutscene").active);
	}

	[Fact]
	public void FourTokensSetTheirLettersAndStartTheirCutscene()
	{
		Begin();
		Run("enter Token2", "1");
		Assert.True(Kiwi.TokenI == 1 && Kiwi.TokenK == 0 && Obj("TokenImage2").active && Obj("TokenHUD").active);
		Run("155");
		Assert.False(Obj("TokenHUD").active || Obj("TokenCutscene").active);
		Run("enter Token1", "enter Token3", "enter Token4", "1");
		Assert.True(Kiwi.TokenK + Kiwi.TokenW + Kiwi.TokenI2 == 3);
		Run("145");
		Assert.True(Obj("TokenCutscene").active);
	}

	[Fact]
	public void ThreeGrapesStartTheirCutscene()
	{
		Begin();
		Assert.Equal("Animation", Obj("Grape1").animation.playing);
		Assert.Equal(0.45f, Obj("Grape1").animation["Animation"].speed);
		Run("enter Grape1", "enter Grape2", "enter Grape3", "1");
		Assert.Equal("3", Get<GUIText>("GrapeText").text);
		Run("145");
		Assert.True(Obj("GrapeCutscene").active);
	}

	[Fact]
	public void CageKeyOpensTheCage()
	{
		Begin();
		Run("enter CageKey", "1");
		Assert.True(Get<AudioSource>("CoinCollectSound").isPlaying);
		Assert.True(Obj("CageCutscene").active && Obj("Explosion").active);
		Assert.Null(Obj("Cage"));
		Assert.Null(Obj("CageKey"));
	}
}
