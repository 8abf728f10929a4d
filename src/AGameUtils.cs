using UnityEngine;

/// <summary>
/// Store and mail links. The ids are placeholders for the game's own store listing and mail box.
/// </summary>
public class AGameUtils {

	public static string appId = "com.example.cat";
	public static string publisher = "ExampleGames";
	public static string feedbackMail = "feedback@example.com";

	public static void rateUsLink(){
		Application.OpenURL("market://details?id=" + appId);
	}

	public static void moreAppsLink(){
		Application.OpenURL("market://search?q=pub:" + publisher);
	}

	public static void SendFeedbackMail(){
		Application.OpenURL("mailto:" + feedbackMail + "?subject=Feedback");
	}
}
