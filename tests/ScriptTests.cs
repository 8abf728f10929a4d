/*
 * Tests that build small layouts by hand, run frames through Host and check what Host recorded
 * (printed lines, drawn rectangles, prefs) or component fields. Each test starts with Play.Empty,
 * which clears prefs and printed lines and loads the "Empty" scene, so no earlier test's output is
 * read. Host keeps static state, which is why Play.cs turns off test parallelization for the
 * assembly.
 */
using UnityEngine;
using Xunit;

// Scripts that no scene of this project holds, and the collision report itself, on small layouts.
public class ScriptTests
{
	[Fact]
	public void CollisionRaisesScoreByTheParentsTagOnce()
	{
		Play.Empty();
		GameObject cat = new GameObject("cat");
		cat.AddComponent<CatCollisionScript>();
		GameObject score = new GameObject("score");
		score.AddComponent<TextMesh>();
		ScoreScript script = score.AddComponent<ScoreScript>();
		GameObject coins = new GameObject("coins");
		coins.tag = "coins";
		GameObject coin = new GameObject("Coin");
		coin.transform.parent = coins.transform;
		coin.tag = "coins";
		Host.Frame();
		Host.Collide(cat, coin);
		// One hit on the coin under the "coins" parent gives 20, shown both in the field and in
		// the TextMesh.
		Assert.Equal(20, script.score);
		Assert.Equal("20", score.GetComponent<TextMesh>().text);
		// The parent keeps its "coins" tag, yet the stored scoreValue stays at 20 after this
		// second hit, so the score rises only once.
		coin.tag = "Untagged";
		Host.Collide(cat, coin);
		Assert.Equal(20, PlayerPrefs.GetInt("scoreValue"));
	}

	/// <summary>
	/// Creates a named GameObject and returns the new component, so tests can later find the object
	/// with GameObject.Find by that name.
	/// </summary>
	static T On<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void StaticGoatDiesOnlyWhenTheGoatHitsIt()
	{
		Play.Empty();
		On<Animation>("goat");
		StaticGoatCollision still = On<StaticGoatCollision>("still");
		still.gameObject.AddComponent<Animation>();
		still.dieAnimation = new AnimationClip { name = "die" };
		Host.Frame();
		// While the goat is untagged, the hit prints nothing; only after it is tagged "Goat" does
		// the still object play its die clip.
		Host.Collide(GameObject.Find("goat"), still.gameObject);
		Assert.Empty(Host.printed);
		GameObject.Find("goat").tag = "Goat";
		Host.Collide(GameObject.Find("goat"), still.gameObject);
		Assert.Equal(new[] { "Animation: still plays die" }, Host.printed);
	}

	[Fact]
	public void SwitcherPlaysOneOfItsClipsOnAnimationComplete()
	{
		Play.Empty();
		GoatAnimationSwitcher switcher = On<GoatAnimationSwitcher>("goat");
		switcher.gameObject.AddComponent<Animation>();
		switcher.RandomAnimationNames = new[] { new AnimationClip { name = "eat" }, new AnimationClip { name = "sleep" } };
		Host.Frame();
		// The clip is chosen at random from the two, so the test accepts either one and then
		// checks that the printed event names that same clip.
		switcher.gameObject.SendMessage("onAnimationCompleteEvent");
		string clip = Host.Playing(switcher.animation);
		Assert.Contains(clip, new[] { "eat", "sleep" });
		Assert.Contains("OnAnimationCompleteEvent " + clip, Host.printed);
	}

	[Fact]
	public void ViewSceneRoarsAtSixAndLeavesWhenItsClipEnds()
	{
		Play.Empty();
		ViewScene view = On<ViewScene>("view");
		view.gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "intro", length = 8 };
		view.lion = On<Animation>("lion").gameObject;
		// The intro clip is 8 seconds long: at 5.9 seconds there is no roar and at 6.1 there is;
		// at 7.9 GamePlay is not loaded yet and at 8.1 it is.
		Play.Frames(5.9f);
		Assert.DoesNotContain("Animation: lion plays roar", Host.printed);
		Play.Frames(0.2f);
		Assert.Contains("Animation: lion plays roar", Host.printed);
		Play.Frames(1.8f);
		Assert.DoesNotContain("Scene: GamePlay", Host.printed);
		Play.Frames(0.2f);
		Assert.Contains("Scene: GamePlay", Host.printed);
	}

	[Fact]
	public void SkipTextShowsLoadingAndLoadsGamePlay()
	{
		Play.Empty();
		Skip_Text skip = On<Skip_Text>("skip");
		skip.loading = new GameObject("loading");
		skip.loading.SetActive(false);
		// The loading object becomes active at once, but the GamePlay load shows only after the
		// next frame.
		skip.gameObject.SendMessage("OnMouseDown");
		Assert.True(skip.loading.activeSelf);
		Host.Frame();
		Assert.Contains("Scene: GamePlay", Host.printed);
	}

	[Fact]
	public void GameTimerBarShrinksUnlessPausedAndTicksOncePerPeriod()
	{
		Play.Empty();
		GameTimer timer = On<GameTimer>("timer");
		timer.SetTimeDuration(10);
		timer.StartTime();
		// With a duration of 10, after 5 seconds the second drawn rectangle is Utils.getX(100)
		// wide; the 2 paused seconds leave it unchanged.
		Play.Frames(5);
		Assert.Equal(Utils.getX(100), Host.drawn[1].Key.width, 1);
		timer.Pause();
		Play.Frames(2);
		Assert.Equal(Utils.getX(100), Host.drawn[1].Key.width, 1);
		Assert.False(timer.Toggle());
		timer.Resume();
		Play.Frames(5);
		// The width is 0 after 5 more running seconds, and Toggle is true once and then false.
		Assert.Equal(0, Host.drawn[1].Key.width, 1);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
	}

	[Fact]
	public void TimerLeavesOutPausesTicksAndResetsPastNow()
	{
		Play.Empty();
		Timer timer = On<Timer>("timer");
		timer.SetTimeDuration(2);
		Play.Frames(1);
		timer.StartTimer();
		// The second before StartTimer and the 3 paused seconds are not counted, so elapsed time
		// reads 2 after 1.5 plus 1 running seconds.
		Play.Frames(1.5f);
		Assert.False(timer.Toggle());
		timer.pause();
		Play.Frames(3);
		timer.resume();
		Play.Frames(1);
		Assert.Equal(2, timer.GetElapsedTime());
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		timer.Increment(10);
		Assert.False(timer.isStarted);
	}

	[Fact]
	public void UtilsMapsTheReferenceScreenAndReadsTheBackKey()
	{
		Assert.Equal(400, Utils.getX(480));
		Assert.Equal(240, Utils.getY(320));
		Assert.Equal(1.1111f, Utils.getVector3(new Vector3(1, 1, 1)).x, 3);
		// isBackKeyPressed is true only while Escape is in Host.keysDown.
		Host.keysDown.Add(KeyCode.Escape);
		Assert.True(new Utils().isBackKeyPressed());
		Host.keysDown.Clear();
		Assert.False(new Utils().isBackKeyPressed());
	}

	[Fact]
	public void MultiresolutionAndSortingOrderSetOnStart()
	{
		Play.Empty();
		Screen.width = 1280;
		Screen.height = 720;
		On<Camera>("camera").tag = "MainCamera";
		MultiresolutionObject sprite = On<MultiresolutionObject>("sprite");
		sprite.gameObject.AddComponent<SpriteRenderer>();
		sprite.transform.localPosition = new Vector3(10, 2, 0);
		setsortingorder text = On<setsortingorder>("text");
		text.gameObject.AddComponent<MeshRenderer>();
		text.sortingOrder = 5;
		Host.Frame();
		// The size goes back to 800×480 after the start frame, and the scale 1.0667 stays; the x
		// position 10 becomes 10.667, that is 10 × 1.0667.
		Screen.width = 800;
		Screen.height = 480;
		Assert.Equal(1.0667f, sprite.transform.localScale.x, 3);
		Assert.Equal(10.667f, sprite.transform.localPosition.x, 2);
		Assert.Equal(5, text.renderer.sortingOrder);
	}
}
