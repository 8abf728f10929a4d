using System;
using UnityEngine;

// Does the engine's part of loading a scene: builds in code the objects that each scene's scripts reach,
// hands each to its field and names it after that field. Screen space: x 0-800, y 0-480; the world lies behind it.
public static class Scenes
{
	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Off(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject Rendered(GameObject go)
	{
		go.AddComponent<MeshRenderer>().enabled = false;
		return go;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, bool on = true)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<Collider>();
		go.AddComponent<DialogButton>().enabled = on;
		return go;
	}

	static GameObject Text(string name, GameObject parent, float x, float y)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<TextMesh>();
		return go;
	}

	static Camera Cam(string name, bool main)
	{
		GameObject go = Make(name, null, 0, 0, -100);
		if (main) go.tag = "MainCamera";
		go.AddComponent<AudioSource>();
		return go.AddComponent<Camera>();
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }

	public static void MainMenu()
	{
		MainMenuScript m = new GameObject("MainMenu").AddComponent<MainMenuScript>();
		m.mainCam = Cam("mainCam", true);
		m.mainCam.gameObject.AddComponent<Animation>();
		m.HudCamera = Cam("HudCamera", true);
		m.clickSound = Clip("click");
		m.MainMEnuObjects = Make("MainMEnuObjects", null, 0, 0);
		m.playButton = Button("playButton", m.MainMEnuObjects, 400, 240);
		m.moreappsButton = Button("moreappsButton", m.MainMEnuObjects, 200, 100);
		m.feedbackButton = Button("feedbackButton", m.MainMEnuObjects, 600, 100);
		m.removeAds = Button("removeAds", m.MainMEnuObjects, 700, 400);
		m.restore = Button("restore", m.MainMEnuObjects, 100, 400);
		m.newremo = Make("newremo", m.MainMEnuObjects, 740, 440);
		m.exitDialog = Off(Make("exitDialog", null, 0, 0));
		m.exitDialogYesButton = Button("exitDialogYesButton", m.exitDialog, 300, 300);
		m.exitDialogNoButton = Button("exitDialogNoButton", m.exitDialog, 500, 300);
		m.Cat_Selection = Off(Make("Cat_Selection", null, 0, 0));
		m.Cat_Selection_NextButon = Button("Cat_Selection_NextButon", m.Cat_Selection, 600, 240);
		m.Cat_Selection_PlayButon = Button("Cat_Selection_PlayButon", m.Cat_Selection, 400, 60);
		m.backbutton = Button("backbutton", m.Cat_Selection, 60, 440);
		foreach (string skin in new[] { "first", "black", "offwhite", "yelowish", "white", "grey" })
		{
			GameObject go = Make("cat_Select_" + skin, m.Cat_Selection, 400, 240);
			go.SetActive(skin == "first");
			Set(m, go.name, go);
		}
		GameObject canvas = Make("Canvas", null, 0, 0);
		Off(Make("adsCanvas", canvas, 0, 0));
		Off(Make("menuCanvas", canvas, 0, 0));
		m.cat_move = Make("cat_move", null, -20, 0);
		m.cat_move.AddComponent<Animation>();
		m.cat_two = Make("cat_two", null, -30, 0);
		m.cat_two.AddComponent<Animation>();
	}

	public static void GamePlay()
	{
		Camera hud = Cam("camera", true);
		Camera outer = Cam("outerCam", false);
		outer.gameObject.AddComponent<Animation>();
		Camera gameplayCam = Cam("GamePlay_Cam", false);
		gameplayCam.enabled = false;

		GameObject root = new GameObject("GamePlay");
		GamePlay g = root.AddComponent<GamePlay>();
		Objectives o = root.AddComponent<Objectives>();
		g.camera = o.camera = hud.gameObject;
		o.outerCam = outer;
		o.GamePlay_Cam = gameplayCam;
		g.clickSound = o.clickSound = Clip("click");
		o.cat_sound = Clip("cat_cry");
		g.wolfHitSound = Clip("hit");
		g.BooksSound = Clip("books");
		g.CoinSound = Clip("coin");
		g.Utensils1Sound = Clip("utensils1");
		g.Utensils2Sound = Clip("utensils2");

		GameObject cat = g.cat = Make("cat", null, 0, 0);
		cat.tag = "Goat";
		cat.AddComponent<CharacterController>();
		cat.AddComponent<AudioSource>();
		cat.AddComponent<CatCollisionScript>();
		Lion lion = cat.AddComponent<Lion>();
		lion.Animal_Object = o.player_animal = Make("Animal_Object", cat, 0, 0);
		lion.Animal_Object.AddComponent<Animation>();
		lion.Animal_Mesh = Make("Animal_Mesh", lion.Animal_Object, 0, 0);
		lion.Animal_Mesh.AddComponent<MeshRenderer>();
		foreach (string skin in new[] { "first", "black", "offwhite", "yelowish", "white", "grey" })
			Set(lion, skin + "_text", new Texture2D { name = skin });

		GameObject joy = g.joyStick = o.joyStick_obj = lion.moveJoystickObject = Make("joyStick", null, 80, 80);
		joy.AddComponent<Collider>();
		joy.AddComponent<JoyStick>().cameraObject = hud.gameObject;
		o.joystick1 = Rendered(Make("joystick1", joy, 80, 80));
		o.joystick2 = Rendered(Make("joystick2", null, 80, 80));
		o.Jump_button = Rendered(Button("JumpButton", null, 720, 80, false));
		o.helpButton = Rendered(Button("helpButton", null, 720, 420, false));
		g.pauseButton = Button("pauseButton", null, 60, 420);
		g.pauseDialouge = o.pause_Dialog = Off(Make("pauseDialouge", null, 0, 0));
		g.restartButton = Button("restartButton", g.pauseDialouge, 300, 240);
		g.resumeButton = Button("resumeButton", g.pauseDialouge, 400, 240);
		g.mainMenuButton = Button("mainMenuButton", g.pauseDialouge, 500, 240);
		g.tutorialDialouge = Off(Make("tutorialDialouge", null, 400, 240));
		o.objectivesDialouge = Make("objectivesDialouge", null, 0, 0);
		o.playButton = Button("playButton", o.objectivesDialouge, 400, 100);
		for (int i = 1; i <= 8; i++) Set(o, "place" + i, Make("place" + i, o.objectivesDialouge, 40 + 80 * i, 300));
		foreach (string goal in new[] { "booksObjective", "dustbinObjective", "coinObjective", "lampsObjective", "personObjective", "ovenObjective", "utensilsObjective", "decorativeItemObjective", "bottlesObjective" })
		{
			GameObject icon = Off(Make(goal, o.objectivesDialouge, 400, 400));
			Text(goal + "Text", icon, 400, 380);
			Set(o, goal, icon);
		}
		o.gameTimer = g.timeObject = Off(Text("gameTimer", null, 400, 450));
		o.gameTimer.AddComponent<LevelTime>();
		g.scoreObject = Text("scoreObject", null, 200, 450);
		g.scoreObject.AddComponent<ScoreScript>();

		// What a player meets: a walker on its path, the goals' items, a soldier, water and a hurdle in the cat's way.
		o.Way_Path_Cat = Off(Make("Way_Path_Cat", null, -50, 0));
		GameObject path = Make("path", o.Way_Path_Cat, -50, 0);
		path.AddComponent<PathWay>();
		Make("node0", path, -50, 0, 0);
		Make("node1", path, -50, 0, 10);
		Make("node2", path, -40, 0, 10);
		GameObject walker = Make("cu_cat", o.Way_Path_Cat, -50, 0, -5);
		walker.AddComponent<Animation>();
		Way_Points w = walker.AddComponent<Way_Points>();
		w.path = path.GetComponent<PathWay>();
		w.objectToMoveTowards = path.transform.GetChild(0);
		w.speed = 3;
		w.turnSpeed = 5;

		string[,] items = { { "boks", "LivingRoom_Book_Green", "10" }, { "coins", "Coin", "10" }, { "dustbin", "Kitchen_Dustbin", "3" },
			{ "lamp", "LivingRoom_SidetableLampBlue", "3" }, { "person", "Person", "2" }, { "oven", "Ovens", "1" },
			{ "utensils", "Kitchen_Kettle", "4" }, { "botles", "Bottle", "5" }, { "decoItem", "LivingRoom_FlowerVase", "4" } };
		for (int i = 0; i < items.GetLength(0); i++)
		{
			GameObject parent = Make(items[i, 0], null, -20, 0, 10 * i);
			parent.tag = items[i, 0];
			for (int k = 0; k < int.Parse(items[i, 2]); k++)
			{
				GameObject item = Make(items[i, 1], parent, -20 - 2 * k, 0, 10 * i);
				item.tag = parent.tag;
				item.AddComponent<Collider>();
			}
		}

		GameObject soldier = Make("soldier", null, 0, 0, 30);
		soldier.AddComponent<Collider>();
		soldier.AddComponent<Animation>();
		soldier.AddComponent<AudioSource>().clip = Clip("gunshot");
		Soldier_Fire s = soldier.AddComponent<Soldier_Fire>();
		s.cube = Make("cube", soldier, 0, 1, 30);
		s.actual_Bulet = Rendered(Make("actual_Bulet", null, 0, 1, 40));
		s.Wolf_ = lion.Animal_Object;
		s.wolf_mesh = lion.Animal_Mesh.transform;
		s.player = cat;
		s.Wolf_Player = s.bulet_move_to = cat.transform;
		s.cam1 = outer;
		s.cam2 = gameplayCam;

		GameObject water = Make("water", null, 0, -0.5f, 6);
		water.tag = "water";
		water.transform.localScale = new Vector3(4, 1, 4);
		water.AddComponent<Collider>();
		GameObject hurdle = Make("hurdle", null, 0, 0.5f, 14);
		hurdle.tag = "Hurdle";
		hurdle.transform.localScale = new Vector3(4, 1, 1);
		hurdle.AddComponent<Collider>();
	}

	public static void GameOver()
	{
		GameOverScript s = new GameObject("GameOver").AddComponent<GameOverScript>();
		s.camera = Cam("camera", true).gameObject;
		s.crash = Off(Make("crash", null, 400, 300));
		s.timeUp = Off(Make("timeUp", null, 400, 300));
		s.levelComplete = Off(Make("levelComplete", null, 400, 300));
		Make("LevelComplete", null, 400, 200);
		s.buttons = Make("buttons", null, 0, 0);
		string[] buttons = { "mainMenuButton", "restartButton", "nextButton" };
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject button = Make(buttons[i], s.buttons, 100 + 200 * i, 80);
			button.AddComponent<Collider>();
			button.AddComponent<BtnScript>();
			Set(s, buttons[i], button);
		}
		s.center_button_place = Make("center_button_place", null, 400, 80);
		s.loading = Off(Make("loading", null, 400, 240));
		foreach (string name in new[] { "earningTxt", "totalEarningTxt", "timeTxt", "levelTxt" }) Set(s, name, Text(name, null, 400, 200));
		s.scoreFinal = Text("scoreFinal", null, 400, 200).GetComponent<TextMesh>();
		s.scoreFinal_total = Text("scoreFinal_total", null, 400, 200).GetComponent<TextMesh>();
		s.dialog = Off(Make("dialog", null, 0, -5));
		s.dialogYesButton = Make("dialogYesButton", s.dialog, 300, 240);
		s.dialogNoButton = Make("dialogNoButton", s.dialog, 500, 240);
		s.dialogYesButton.AddComponent<Collider>();
		s.dialogNoButton.AddComponent<Collider>();
		s.newremo = Off(Make("newremo", null, 740, 440));
		s.levelCompleteClip = Clip("level_complete");
		s.gameOverClip = Clip("game_over");
		s.clickSound = Clip("click");
	}
}
