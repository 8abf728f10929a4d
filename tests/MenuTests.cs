/*
 * Tests of the main menu, each run by a short script of waits, taps and the back key. They check
 * that ads and canvases start up unless the remove-ads pref is set, and that the skin picker
 * cycles and stores its choice. They also cover the more-apps and feedback links, the exit dialog
 * on the back key, the back button's reload of the menu, and the store callback that hides
 * remove-ads.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartSetsUpAdsAndCanvasUnlessPaid()
	{
		// On start the banner shows, and both interstitials are loaded but not yet shown.
		var printed = Play.Run("wait 0.1");
		Assert.Contains("Ad: banner banner shown at BOTTOM_CENTER", printed);
		Assert.Contains("Ad: interstitial interstitial-start loaded", printed);
		Assert.Contains("Ad: interstitial interstitial-gameplay-end loaded", printed);
		Assert.True(Play.Obj("adsCanvas").activeSelf && Play.Obj("menuCanvas").activeSelf);

		// With the pref set before the next script, no Ad: line may appear; only adsCanvas hides,
		// while menuCanvas stays.
		PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
		printed = Play.More("wait 0.1");
		Assert.DoesNotContain(printed, l => l.StartsWith("Ad:"));
		Assert.False(Play.Obj("adsCanvas").activeSelf);
		Assert.True(Play.Obj("menuCanvas").activeSelf);
	}

	[Fact]
	public void PickerCyclesSkinsAndStoresTheActiveOne()
	{
		Play.Run("tap playButton");
		Assert.True(Play.Obj("Cat_Selection").activeSelf);
		Assert.False(Play.Obj("MainMEnuObjects").activeSelf);
		// From the first skin, each tap shows the next one, and the seventh tap wraps back to
		// black. Exactly one selection is active after each tap.
		foreach (string skin in new[] { "black", "offwhite", "yelowish", "white", "grey", "first", "black" })
		{
			Runner.Run(new[] { "tap Cat_Selection_NextButon" });
			Assert.True(Play.Obj("cat_Select_" + skin).activeSelf, skin);
			Assert.Single(Host.objects, o => o.name.StartsWith("cat_Select_") && o.activeSelf);
		}
		Runner.Run(new[] { "tap Cat_Selection_PlayButon" });
		// Play stores the skin shown, black, and loads Mode Selection.
		Assert.Equal("black", PlayerPrefs.GetString("Cat"));
		Assert.Contains("Scene: Mode Selection", Host.printed);
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenTheirUrls()
	{
		var printed = Play.Run("tap moreappsButton", "tap feedbackButton");
		// Each URL is built from AGameUtils values, and each tap plays one click.
		Assert.Contains("Open URL: market://search?q=pub:" + AGameUtils.publisher, printed);
		Assert.Contains("Open URL: mailto:" + AGameUtils.feedbackMail + "?subject=Feedback", printed);
		Assert.Equal(2, printed.FindAll(l => l == "Sound: click").Count);
	}

	[Fact]
	public void BackKeyOpensExitDialogNoClosesItYesQuits()
	{
		// The back key opens the exit dialog and hides both canvases. The later play tap is
		// blocked, and the start interstitial is shown.
		var printed = Play.Run("wait 0.1", "back", "tap playButton");
		Assert.True(Play.Obj("exitDialog").activeSelf);
		Assert.Contains("Ad: interstitial interstitial-start shown", printed);
		Assert.False(Play.Obj("Cat_Selection").activeSelf);
		Assert.False(Play.Obj("adsCanvas").activeSelf || Play.Obj("menuCanvas").activeSelf);

		// No closes the dialog, brings the canvases back and lets play work again.
		Runner.Run(new[] { "tap exitDialogNoButton" });
		Assert.False(Play.Obj("exitDialog").activeSelf);
		Assert.True(Play.Obj("adsCanvas").activeSelf && Play.Obj("menuCanvas").activeSelf);
		Runner.Run(new[] { "tap playButton" });
		Assert.True(Play.Obj("Cat_Selection").activeSelf);

		// Yes quits, and the later play tap prints nothing, so the quit line stays last.
		printed = Play.Run("back", "tap exitDialogYesButton", "tap playButton");
		Assert.Equal("Application quits", printed[printed.Count - 1]);
		Assert.True(Host.quit);
	}

	[Fact]
	public void BackButtonReloadsTheMenu()
	{
		// The back button reloads MainMenu, giving a second scene line, with the picker hidden
		// again.
		var printed = Play.Run("tap playButton", "tap backbutton", "wait 0.1");
		Assert.Equal(2, printed.FindAll(l => l == "Scene: MainMenu").Count);
		Assert.False(Play.Obj("Cat_Selection").activeSelf);
		Assert.True(Play.Obj("MainMEnuObjects").activeSelf);
	}

	[Fact]
	public void StoreCallbackStoresTheFlagAndHidesRemoveAds()
	{
		Play.Run("wait 0.1");
		// The "remove_ads" callback stores the flag and hides removeAds at once. newremo hides
		// only on the next frame.
		Play.Obj("MainMenu").GetComponent<MainMenuScript>().StoreSuccessfullEventListener("remove_ads");
		Assert.Equal(1, PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs));
		Assert.False(Play.Obj("removeAds").activeSelf);
		Assert.True(Play.Obj("newremo").activeSelf);
		Host.Frame();
		Assert.False(Play.Obj("newremo").activeSelf);
	}
}
