/*
 * Tests of the GamePlay scene, driven by scripts of prefs, scene loads, waits, taps, joystick
 * drags and hits. Most start from Level1, which skips the tutorial, picks the black skin, taps
 * play and waits out the 8-second intro so the cat is under control. Assertions check goals,
 * camera handover, movement and animations, scoring, the countdown, pause and help, the tutorial,
 * the soldier's shot and the walking cat on its path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// The 8-second wait matches the handover checked in IntroHandsOverAtEightSeconds. Without it,
	/// drags and hits would land while the intro still runs.
	/// </summary>
	static readonly string[] Level1 = { "pref tutorial 1", "pref Cat black", "pref Level 1", "load GamePlay", "tap playButton", "wait 8" };

	static string[] Then(params string[] lines) { return Level1.Concat(lines).ToArray(); }

	[Fact]
	public void GoalsFollowTheLevel()
	{
		// Level 1 asks for 5 books and 1 coin, placed at place1 and place2. Exactly two objectives
		// are active.
		Play.Run("pref Level 1", "load GamePlay", "wait 0.1");
		Assert.Equal("x5", Play.Text("booksObjective"));
		Assert.Equal("x1", Play.Text("coinObjective"));
		Assert.Equal(Play.Obj("place1").transform.position, Play.Obj("booksObjective").transform.position);
		Assert.Equal(Play.Obj("place2").transform.position, Play.Obj("coinObjective").transform.position);
		Assert.Equal(2, Host.objects.Count(o => o.name.EndsWith("Objective") && o.activeSelf));

		// Level 0 skips the goals dialog and help button, shows the timer at once and expects
		// objective_chek to be 1.
		Play.Run("pref Level 0", "load GamePlay", "wait 0.1");
		Assert.False(Play.Obj("objectivesDialouge").activeSelf);
		Assert.False(Play.Obj("helpButton").activeSelf);
		Assert.True(Play.Obj("gameTimer").activeSelf);
		Assert.Equal(1, Objectives.objective_chek);
	}

	[Fact]
	public void IntroHandsOverAtEightSeconds()
	{
		// The camera switch must fall between 7.4 s and 7.6 s after play is tapped.
		Play.Run("pref Level 1", "load GamePlay", "tap playButton", "wait 7.4");
		Assert.False(Play.Obj("GamePlay_Cam").GetComponent<Camera>().enabled);
		Assert.False(Play.Obj("joystick1").renderer.enabled);
		Runner.Run(new[] { "wait 0.2" });
		Assert.True(Play.Obj("GamePlay_Cam").GetComponent<Camera>().enabled);
		Assert.False(Play.Obj("outerCam").GetComponent<Camera>().enabled);
		Assert.True(Play.Obj("joystick1").renderer.enabled && Play.Obj("joystick2").renderer.enabled);
		Assert.True(Play.Obj("JumpButton").renderer.enabled && Play.Obj("helpButton").renderer.enabled);
		Assert.True(Play.Obj("Way_Path_Cat").activeSelf);
	}

	[Fact]
	public void JoystickSteersTheCat()
	{
		// A push of 0.5 only walks the cat, and turning the stick to the side makes it face +x.
		// The printed position after the walk lies between z 0 and z 2.
		var printed = Play.Run(Then("drag joyStick 0 0.5 0.5", "show cat", "drag joyStick 3 0 0.5"));
		Assert.Equal("black", Play.Obj("Animal_Mesh").renderer.material.mainTexture.name);
		Assert.Contains("Animation: Animal_Object plays A_walk", printed);
		Assert.True(Play.Obj("cat").transform.forward.x > 0.5f);
		Assert.Contains(printed, l => l.StartsWith("cat: active, at (0.00, 0.00, 0.") || l.StartsWith("cat: active, at (0.00, 0.00, 1."));

		// A push of 3 runs the cat into the water. The test expects the water ray hit and a
		// timeScale of 0.9.
		printed = Play.Run(Then("drag joyStick 0 3 0.5"));
		Assert.Contains("Animation: Animal_Object plays A_run", printed);
		Assert.Contains("ray hit object:water", printed);
		Assert.Equal(0.9f, Time.timeScale);
		// One more second of running plays the left punch and carries the cat past z 14.
		Runner.Run(new[] { "drag joyStick 0 3 1" });
		Assert.Contains("Animation: Animal_Object plays A_punch_L", printed);
		Assert.True(Play.Obj("cat").transform.position.z > 14);

		// Clearing keeps the jump check to lines printed by this one tap.
		printed.Clear();
		Runner.Run(new[] { "tap JumpButton" });
		Assert.Contains("Animation: Animal_Object plays A_jump_all", printed);

		// Off a ledge after a long stand, the fall starts slow.
		Transform cat = Play.Obj("cat").transform;
		Play.Frames(2);
		cat.position = new Vector3(0, 10, 0);
		Play.Frames(0.02f);
		Assert.True(cat.position.y > 9.9f);
	}

	[Fact]
	public void HitsScoreCountOnceAndPlayTheirSounds()
	{
		// The second hit on the same book scores nothing and plays no hit sound. The score 25 is 5
		// for the book plus 20 for the coin, as the restart test shows a lone coin scoring 20.
		var printed = Play.Run(Then("hit LivingRoom_Book_Green", "hit LivingRoom_Book_Green", "hit Coin 2"));
		Assert.Equal("25", Play.Text("scoreObject"));
		Assert.Equal(25, PlayerPrefs.GetInt("scoreValue"));
		Assert.Equal(2, printed.FindAll(l => l == "Sound: hit").Count);
		Assert.Contains("Sound: books", printed);
		Assert.Contains("Sound: coin", printed);
		// After the first hit the book's tag is expected to be Untagged.
		Assert.Equal("Untagged", Play.Obj("LivingRoom_Book_Green").tag);
	}

	[Fact]
	public void LastGoalCompletesTheLevel()
	{
		// Four of five books plus the coin must not end the level.
		var printed = Play.Run(Then("hit LivingRoom_Book_Green 1", "hit LivingRoom_Book_Green 2", "hit LivingRoom_Book_Green 3",
			"hit LivingRoom_Book_Green 4", "hit Coin"));
		Assert.DoesNotContain("Scene: Game Over", printed);
		// The fifth book completes it: Earning is 5 × 5 + 20 = 45, and GameOver is stored as
		// LevelComplete.
		Runner.Run(new[] { "hit LivingRoom_Book_Green 5" });
		Assert.Equal(45, PlayerPrefs.GetInt("Earning"));
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Scene: Game Over", printed.Last(l => l.StartsWith("Scene:")));
	}

	[Fact]
	public void CountdownEndsInTimeUp()
	{
		// 1.5 s after the handover the timer reads 2:20.
		Play.Run(Then("wait 1.5"));
		Assert.Equal("2:20", Play.Text("gameTimer"));
		// Time runs out between 1.5 + 140.4 = 141.9 s and 142.1 s after the handover, storing
		// TimeUp.
		Runner.Run(new[] { "wait 140.4" });
		Assert.DoesNotContain("Scene: Game Over", Host.printed);
		Runner.Run(new[] { "wait 0.2" });
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
		Assert.Contains("Scene: Game Over", Host.printed);
	}

	[Fact]
	public void PauseStopsCountdownAndJoystick()
	{
		// Pause does nothing before play is tapped.
		Play.Run("pref tutorial 1", "pref Level 1", "load GamePlay", "tap pauseButton");
		Assert.False(Play.Obj("pauseDialouge").activeSelf);

		// While paused for 3 s, the timer stays at 2:21 and the joystick does not move the cat.
		Play.Run(Then("tap pauseButton", "wait 3", "drag joyStick 0 3 1"));
		Assert.True(Play.Obj("pauseDialouge").activeSelf);
		Assert.Equal("2:21", Play.Text("gameTimer"));
		Assert.Equal(Vector3.zero, Play.Obj("cat").transform.position);
		// After resume, one second takes the timer from 2:21 to 2:20.
		Runner.Run(new[] { "tap pauseButton", "tap resumeButton", "wait 1" });
		Assert.False(Play.Obj("pauseDialouge").activeSelf);
		Assert.Equal("2:20", Play.Text("gameTimer"));
	}

	[Fact]
	public void HelpShowsProgressAndPlayResumesWithoutIntro()
	{
		// The help dialog shows progress as found/needed, here one book and no coin. It also
		// blocks the joystick.
		var printed = Play.Run(Then("hit LivingRoom_Book_Green", "tap helpButton", "drag joyStick 0 3 1"));
		Assert.True(Play.Obj("objectivesDialouge").activeSelf);
		Assert.Equal("1/5", Play.Text("booksObjective"));
		Assert.Equal("0/1", Play.Text("coinObjective"));
		Assert.Equal(Vector3.zero, Play.Obj("cat").transform.position);
		printed.Clear();
		// Play from help is expected to hide the dialog and hand control back without the cat_cry
		// sound, which the test takes as the intro not replaying.
		Runner.Run(new[] { "tap playButton", "wait 9" });
		Assert.False(Play.Obj("objectivesDialouge").activeSelf);
		Assert.True(Play.Obj("GamePlay_Cam").GetComponent<Camera>().enabled);
		Assert.DoesNotContain("Sound: cat_cry", printed);
	}

	[Fact]
	public void PauseDialogRestartsOrLeaves()
	{
		// Restart from pause shows the interstitial and loads GamePlay again, giving a second
		// scene line.
		var printed = Play.Run(Then("tap pauseButton", "tap restartButton"));
		Assert.Contains("Ad: interstitial interstitial-gameplay-end shown", printed);
		Assert.Equal(2, printed.Count(l => l == "Scene: GamePlay"));
		// After the reload the score starts over: a single coin gives 20, with one coin sound in
		// all of printed.
		Runner.Run(new[] { "tap playButton", "wait 8", "hit Coin" });
		Assert.Equal(20, PlayerPrefs.GetInt("scoreValue"));
		Assert.Single(printed, l => l == "Sound: coin");

		Runner.Run(new[] { "tap pauseButton", "tap mainMenuButton" });
		Assert.Equal("Scene: MainMenu", printed.Last(l => l.StartsWith("Scene:")));
	}

	[Fact]
	public void TutorialShowsOnFirstRunOnly()
	{
		// The tutorial shows at 4.9 s and is gone from Host.objects by 5.1 s, so it is expected to
		// be destroyed rather than hidden.
		Play.Run("pref Level 1", "load GamePlay", "wait 4.9");
		Assert.True(Play.Obj("tutorialDialouge").activeSelf);
		Runner.Run(new[] { "wait 0.2" });
		Assert.DoesNotContain(Host.objects, o => o.name == "tutorialDialouge");
		// On the next load the tutorial stays inactive.
		Runner.Run(new[] { "load GamePlay", "wait 0.1" });
		Assert.False(Play.Obj("tutorialDialouge").activeSelf);
	}

	[Fact]
	public void SoldierShootsTheCatWithinItsRadius()
	{
		// Running 2.6 s out and 0.8 s back keeps the cat outside the soldier's radius, so no shot
		// follows.
		var printed = Play.Run(Then("drag joyStick 0 3 2.6", "drag joyStick 0 -3 0.8", "wait 4"));
		Assert.DoesNotContain("Sound: gunshot", printed);

		// After 2 s of running the cat is still out of range. After 0.9 s more and 1 s of waiting
		// there is still no shot.
		printed = Play.Run(Then("drag joyStick 0 3 2", "wait 3"));
		Assert.DoesNotContain("Sound: gunshot", printed);
		Runner.Run(new[] { "drag joyStick 0 3 0.9", "wait 1" });
		Assert.DoesNotContain("Sound: gunshot", printed);
		// The shot comes in the second second after the last run. It plays the death animation and
		// disables the Lion component.
		Runner.Run(new[] { "wait 1" });
		Assert.Contains("Sound: gunshot", printed);
		Assert.Contains("Animation: Animal_Object plays death", printed);
		Assert.False(Play.Obj("cat").GetComponent<Lion>().enabled);
		// About 10 s after the shot the result is stored as over, and Game Over loads.
		Runner.Run(new[] { "wait 10.2" });
		Assert.Equal("over", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Scene: Game Over", printed.Last(l => l.StartsWith("Scene:")));
	}

	[Fact]
	public void WalkerFollowsItsPathAndStopsAtTheEnd()
	{
		// cu_cat has moved forward 3 s after the handover.
		var printed = Play.Run(Then("wait 3"));
		Transform walker = Play.Obj("cu_cat").transform;
		Assert.True(walker.position.z > 0);
		Runner.Run(new[] { "wait 10" });
		Vector3 end = walker.position;
		// After 13 s it has reached node2, within 2 units, and faces +x.
		Assert.True(Vector3.Distance(end, Play.Obj("node2").transform.position) < 2);
		Assert.True(walker.forward.x > 0.5f);
		// Two more seconds leave it exactly where it stopped, and no line mentions an exception.
		Runner.Run(new[] { "wait 2" });
		Assert.Equal(end, walker.position);
		Assert.DoesNotContain(printed, l => l.Contains("Exception"));
	}
}
