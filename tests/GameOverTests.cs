/*
 * Tests of the Game Over, GamePlay-independent result scene: each script starts from Over, which
 * seeds prefs for one outcome and level, loads Game Over and waits 0.1 s, then runs the test's own
 * lines. The assertions read object states, label texts, stored prefs and printed lines. They
 * cover which panel each outcome shows, how the earning is banked and the next level unlocked,
 * where the buttons lead, the rate-us dialog that blocks them, and interstitials that stop once
 * ads are removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests
{
	/// <summary>
	/// RateUs starts at 1, which the tests take as the rate-us dialog staying hidden. A test that
	/// needs the dialog sets RateUs to 0 and loads the scene a second time, since the first load
	/// has already run by then.
	/// </summary>
	static string[] Over(string outcome, int level, params string[] lines)
	{
		return new[] { "pref RateUs 1", "pref GameOver " + outcome, "pref Level " + level, "pref UnlockedLevel 3", "pref Time 150",
			"pref Earning 45", "pref TotalEarning 100", "pref scoreValue 45", "load Game Over", "wait 0.1" }.Concat(lines).ToArray();
	}

	static Vector3 At(string name) { return Play.Obj(name).transform.position; }

	[Fact]
	public void OutcomesShowTheirPanelsAndBankTheEarning()
	{
		// A time-up at level 3 shows only the time-up panel, moves restart to its own place, plays
		// game_over and leaves UnlockedLevel at 3.
		var printed = Play.Run(Over("TimeUp", 3));
		Assert.True(Play.Obj("timeUp").activeSelf);
		Assert.False(Play.Obj("nextButton").activeSelf || Play.Obj("LevelComplete").activeSelf);
		Assert.Equal(new Vector3(500, 80, 0), At("restartButton"));
		Assert.Contains("Sound: game_over", printed);
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));

		Play.Run(Over("over", 3));
		Assert.True(Play.Obj("crash").activeSelf);
		Assert.False(Play.Obj("timeUp").activeSelf || Play.Obj("nextButton").activeSelf);

		// A completed level 3 shows the next button, centres restart and raises UnlockedLevel from
		// 3 to 4. The total earning becomes 100 + 45 = 145.
		printed = Play.Run(Over("LevelComplete", 3));
		Assert.True(Play.Obj("levelComplete").activeSelf && Play.Obj("nextButton").activeSelf);
		Assert.Equal(At("center_button_place"), At("restartButton"));
		Assert.Contains("Sound: level_complete", printed);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(145, PlayerPrefs.GetInt("TotalEarning"));
		// The expected texts keep the labels' exact padding, such as the leading space in " 3" and
		// the spaces around " 45 ".
		Assert.Equal(new[] { " 3", " 150 Sec", " 45 ", " 145", "45", "45" },
			new[] { "levelTxt", "timeTxt", "earningTxt", "totalEarningTxt", "scoreFinal", "scoreFinal_total" }.Select(Play.Text));

		// Completing level 2 while 3 is already unlocked keeps UnlockedLevel at 3, so the unlock
		// never goes down.
		Play.Run(Over("LevelComplete", 2));
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		// At level 10 the test expects the failed-outcome layout: no next button, and restart back
		// at (500, 80, 0).
		Play.Run(Over("LevelComplete", 10));
		Assert.False(Play.Obj("nextButton").activeSelf);
		Assert.Equal(new Vector3(500, 80, 0), At("restartButton"));
	}

	[Fact]
	public void ButtonsLeadOnButNotBehindTheDialog()
	{
		// Next at level 3 stores Level 4 and loads GamePlay. At level 15 the stored Level stays
		// 15.
		var printed = Play.Run(Over("LevelComplete", 3, "tap nextButton"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Scene: GamePlay", printed.Last());
		Play.Run(Over("LevelComplete", 15, "tap nextButton"));
		Assert.Equal(15, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Scene: Level Selection", Play.Run(Over("TimeUp", 3, "tap mainMenuButton")).Last());
		Assert.Equal("Scene: GamePlay", Play.Run(Over("TimeUp", 3, "tap restartButton")).Last());

		// With the rate-us dialog up, none of the three taps changes Level or loads a scene, and
		// next's BtnScript is left disabled.
		printed = Play.Run(Over("LevelComplete", 3, "pref RateUs 0", "load Game Over", "wait 1.1", "tap nextButton", "tap mainMenuButton", "tap restartButton"));
		Assert.True(Play.Obj("dialog").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Scene: Game Over", printed.Last(l => l.StartsWith("Scene:")));
		Assert.False(Play.Obj("nextButton").GetComponent<BtnScript>().enabled);
	}

	[Fact]
	public void RateUsYesOpensStoreOnceNoAsksAgain()
	{
		// No closes the dialog and re-enables the buttons, but the next load asks again, with the
		// dialog at y 0.
		var printed = Play.Run(Over("TimeUp", 3, "pref RateUs 0", "load Game Over", "wait 1.1", "tap dialogNoButton"));
		Assert.False(Play.Obj("dialog").activeSelf);
		Assert.True(Play.Obj("restartButton").GetComponent<BtnScript>().enabled);
		Runner.Run(new[] { "load Game Over", "wait 1.1" });
		Assert.True(Play.Obj("dialog").activeSelf);
		Assert.Equal(0, At("dialog").y);

		// The Yes tap runs after Play.Run returned, so the check below expects printed to keep
		// collecting lines from later Runner.Run calls.
		Runner.Run(new[] { "tap dialogYesButton" });
		Assert.Contains("Open URL: market://details?id=" + AGameUtils.appId, printed);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Runner.Run(new[] { "load Game Over", "wait 1.1" });
		Assert.False(Play.Obj("dialog").activeSelf);
	}

	[Fact]
	public void AdsShowUntilThePurchase()
	{
		// Without the purchase, Game Over shows the gameplay-end interstitial and the newremo
		// object.
		var printed = Play.Run(Over("TimeUp", 3));
		Assert.Contains("Ad: interstitial interstitial-gameplay-end shown", printed);
		Assert.True(Play.Obj("newremo").activeSelf);
		// One frame after the remove-ads pref is set, newremo hides, so the test expects the pref
		// to be read every frame rather than only at load.
		PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
		Host.Frame();
		Assert.False(Play.Obj("newremo").activeSelf);

		// A fresh load in the paid state shows no interstitial.
		printed = Play.More("load Game Over", "wait 0.1");
		Assert.DoesNotContain(printed, l => l.StartsWith("Ad: interstitial") && l.EndsWith("shown"));
		Assert.False(Play.Obj("newremo").activeSelf);
	}
}
