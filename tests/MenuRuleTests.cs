/*
 * Tests the menu's unlock rules through the Host driver: which maps open from saved Carte keys,
 * which levels open from the chosen difficulty's saved level, and how often the interstitial ad
 * shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Rules of difficulty, levels and maps: map locks (ActiveOrLockBCarte and the Infini branch), level locks (ChangePanneau), ad frequency.
public class MenuRuleTests
{
	static readonly string[] Maps = { "bouton_Paris", "bouton_A4", "bouton_PeriphSud", "bouton_A3", "bouton_PeriphNord", "bouton_A12-A13", "bouton_A14" };

	static string[] OpenMaps()
	{
		// Keeps the order of Maps, so the tests compare whole arrays. A map counts as open when
		// its BoxCollider is enabled.
		return Maps.Where(m => Host.Find(m).GetComponent<BoxCollider>().enabled).ToArray();
	}

	[Fact]
	public void MapsUnlockFromSavedProgressExceptA12AndA14()
	{
		Host.Start();
		Host.Run("click Button_Play");
		Host.Run("click Button_Infini");
		Assert.Equal(new[] { "bouton_Paris" }, OpenMaps());
		Assert.Equal("bouton_A4_off", Host.Find("bouton_A4").GetComponent<UISprite>().spriteName);
		// Carte2 to Carte7 follow the 1-based order of Maps. Even with all of them set, A12-A13
		// and A14 stay locked, as checked after leaving and re-entering the map panel.
		for (int i = 2; i <= 7; i++)
			PlayerPrefs.SetInt("Carte" + i, 1);
		Host.Run("click Button_BackCarte");
		Host.Run("click Button_Infini");
		Assert.Equal(new[] { "bouton_Paris", "bouton_A4", "bouton_PeriphSud", "bouton_A3", "bouton_PeriphNord" }, OpenMaps());
		Assert.Equal("bouton_A4_on", Host.Find("bouton_A4").GetComponent<UISprite>().spriteName);
		Assert.Equal("bouton_A14_off", Host.Find("bouton_A14").GetComponent<UISprite>().spriteName);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 4)]
	[InlineData(3, 6)]
	public void LevelsUnlockUpToTheDifficultysSavedLevel(int difficulty, int lastOpen)
	{
		Host.Start();
		PlayerPrefs.SetInt("PlayerLevel_E", 2);
		PlayerPrefs.SetInt("PlayerLevel_M", 4);
		PlayerPrefs.SetInt("PlayerLevel_H", 6);
		Host.Run("click Button_Play");
		Host.Run("click Button_Missions");
		PlayerPrefs.SetInt("DifficultyLevel", difficulty);
		Host.Run("frames 1");
		// With difficulty 2 and PlayerLevel_M at 4, Level0 to Level4 are open and Level5 to
		// Level17 are locked.
		for (int i = 0; i < 18; i++)
		{
			GameObject level = Host.Find("Level" + i);
			Assert.Equal(i <= lastOpen, level.GetComponent<BoxCollider>().isTrigger);
			Assert.Equal(i <= lastOpen, level.GetComponent<UIButton>().enabled);
			Assert.Equal(i <= lastOpen ? "niveau_on" : "niveau_off", level.transform.GetChild(0).GetComponent<UISprite>().spriteName);
		}
		// A saved level of -1 closes Level0 on easy only, and Level1 stays locked on every
		// difficulty.
		PlayerPrefs.SetInt(difficulty == 1 ? "PlayerLevel_E" : difficulty == 2 ? "PlayerLevel_M" : "PlayerLevel_H", -1);
		Host.Run("frames 1");
		Assert.Equal(difficulty != 1, Host.Find("Level0").GetComponent<BoxCollider>().isTrigger);
		Assert.False(Host.Find("Level1").GetComponent<BoxCollider>().isTrigger);
	}

	[Fact]
	public void InterstitialShowsEverySecondCall()
	{
		Host.Start();
		int Shown() => Engine.Logged.Count(l => l == "[AdMob] StartInterstitialAd");
		int before = Shown();
		// Calls until the first ad shows. Of the next four calls, the second and fourth show,
		// giving extra counts 0, 1, 1, 2.
		while (Shown() == before)
			admobIntersit.StartInterstitialAd();
		int[] counts = new int[4];
		for (int i = 0; i < 4; i++)
		{
			admobIntersit.StartInterstitialAd();
			counts[i] = Shown() - before - 1;
		}
		Assert.Equal(new[] { 0, 1, 1, 2 }, counts);
	}
}
