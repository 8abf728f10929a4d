
public class GameConstants {

	// PlayerPrefs key of the remove-ads purchase: 1 once bought.
	public const string remove_Ads_Preference_Tag = "RemoveAds";
}
