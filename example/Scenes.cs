// The game's four scenes as the text host builds them: what each holds, wired as the editor would
// wire it. Art is a blank placeholder: a named empty object.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Each name maps to a builder that LoadScene runs after clearing the old scene; Splash is
		// one object carrying the splash script.
		SceneManager.Register("Splash", () => Make("Splash").AddComponent<splash>());
		SceneManager.Register("Mainmenu", Mainmenu);
		SceneManager.Register("FreeRide", FreeRide);
		SceneManager.Register("Game Over", GameOver);
	}

	/// <summary>
	/// Builders run while Engine.loading is set, so SetActive and AddComponent wake nothing here.
	/// After the build, LoadScene wakes the scripts on objects active in the hierarchy; scripts on
	/// objects made inactive wake only when those objects are later activated.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		// The parent is set before activation, and the parent setter keeps the world pose, so a
		// fresh object stays at the world origin.
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	/// <summary>
	/// Without a tag, the object is tagged with its own name, so "football" or "EndPoint" can be
	/// told apart by tag. The trigger flag decides whether Engine.Touch sends OnTriggerEnter or
	/// OnCollisionEnter.
	/// </summary>
	static GameObject Body(string name, GameObject parent, bool trigger, bool active = true, string tag = null)
	{
		var o = Make(name, parent, active, tag ?? name);
		o.AddComponent<Collider>().isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// A root object holding an AudioSource next to the script T.
	/// </summary>
	static T Script<T>(string name, bool active = true) where T : MonoBehaviour, new()
	{
		var o = Make(name, null, active);
		o.AddComponent<AudioSource>();
		return o.AddComponent<T>();
	}

	/// <summary>
	/// Tagged MainCamera: Camera.main gives the first active, enabled one in creation order, so
	/// whichever camera is active decides it.
	/// </summary>
	static GameObject Camera(string name, bool active = true)
	{
		var o = Make(name, null, active, "MainCamera");
		o.AddComponent<Camera>();
		return o;
	}

	static void Mainmenu()
	{
		var menu = Script<MainMenu>("MainMenuScript");
		menu.click = new AudioClip { name = "click" };
		menu.mainmenuscript = menu.gameObject;
		menu.cam = Camera("Main Camera");
		// Inactive at load, so Main Camera is Camera.main until the scripts swap them.
		menu.maincamera11 = Camera("Selection Camera", false);
		var canvas = Make("Canvas");
		menu.MainMenupanel = Make("MainMenuPanel", canvas);
		menu.playbtn = Make("PlayButton", menu.MainMenupanel);
		menu.morebtn = Make("MoreAppsButton", menu.MainMenupanel);
		menu.ratebtn = Make("RateButton", menu.MainMenupanel);
		menu.exitdialoge = Make("ExitDialog", canvas, false);
		menu.RateUsDialog = Make("RateUsDialog", canvas, false);
		menu.Loading = Make("Loading", canvas, false);
		var panel = menu.VehicleSelction = Make("VehicleSelectionPanel", canvas, false);

		// The selection object starts inactive, so HeroSelection gets Awake and OnEnable only when
		// something activates it.
		var hero = Script<HeroSelection>("VehicleSelectionScript", false);
		menu.vehicleselectionscript = hero.vehicleSelectionScript = hero.gameObject;
		hero.mainMenuScript = menu.gameObject;
		hero.levelSelectionScript = Make("LevelSelectionScript", null, false);
		hero.vehcicleselectionPanel = panel;
		hero.mainMenuPanel = menu.MainMenupanel;
		hero.levelSelectionPanel = Make("LevelSelectionPanel", canvas, false);
		hero.loading = menu.Loading;
		hero.price = Label("PriceText", panel);
		hero.totalEarningTxt = Label("CoinsText", panel);
		hero.lockedImage = Make("LockedImage", panel);
		hero.leftButton = Make("LeftButton", panel);
		hero.rightButton = Make("RightButton", panel);
		hero.buyBtn = Make("BuyButton", panel);
		hero.unlockDialog = Make("UnlockDialog", panel, false);
		hero.insuficientCash = Make("InsufficientCashDialog", panel, false);
		hero.Lcam = Make("LCamera");
		hero.Vcam = Make("VCamera", null, false);
		hero.Mcam = Make("MCamera", null, false);
		hero.cameraOffset = new Vector3(0, 1, -3);
		hero.Hero2Price = 500;
		hero.Hero3Price = 1000;
		hero.Hero4Price = 2000;
		hero.Hero5Price = 3000;
		// Prices by vehicle index, with the first costing nothing: index 1 is 500 and index 4 is
		// 3000.
		hero.vehiclepricetext = new[] { 0, hero.Hero2Price, hero.Hero3Price, hero.Hero4Price, hero.Hero5Price };
		var vehicles = Make("Vehicles");
		hero.vehicleList = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Only Vehicle1 starts active; vehicles stand 10 apart on x, so Vehicle2 is at x = 10.
			hero.vehicleList[i] = Make("Vehicle" + (i + 1), vehicles, i == 0);
			hero.vehicleList[i].transform.position = new Vector3(10 * i, 0, 0);
		}
	}

	static void FreeRide()
	{
		Camera("Main Camera");
		var hud = Script<HudCameraScript>("HUD");
		hud.click = new AudioClip { name = "click" };
		var canvas = Make("Canvas");
		hud.timeRemaning = Label("TimeText", canvas);
		hud.scoreshow = Label("ScoreText", canvas);
		hud.totalpoints = Label("GoalText", canvas);
		hud.objective = Make("Objective", canvas, false);
		hud.controlls = Make("Controls", canvas);
		hud.skipbutton = Make("SkipButton", canvas, false);
		hud.pauseMenu = Make("PauseMenu", canvas, false);
		hud.Loading = Make("Loading", canvas, false);
		var footPopup = Make("FootballPopup", canvas, false);
		var ballPopup = Make("BallzPopup", canvas, false);
		hud.chractcam = Make("CharacterCamera");
		hud.rcccamera = Make("VehicleCamera", null, false);

		hud.loaderspawnobj = Make("SpawnPoints");
		hud.parkingPoint = Make("ParkingPoints");
		var levels = Make("Levels");
		// Fifteen levels, numbered from 1 but stored from index 0: level i is levels[i - 1].
		hud.levels = new LevelInfo[15];
		for (int i = 1; i <= 15; i++)
		{
			// Spawn point i stands at x = 100 × i, so level 2 starts at (200, 0, 0).
			Make("Spawn" + i, hud.loaderspawnobj).transform.position = new Vector3(100 * i, 0, 0);
			Make("Parking" + i, hud.parkingPoint);
			// Each level root starts inactive. Inside it, CheckPoint1 is the only active
			// checkpoint, the end point is hidden, and both checkpoints share the tag CheckPoint.
			// The time allowed is 30 + 10 × i seconds: 40 for level 1, 70 for level 4.
			var root = Make("Level" + i, levels, false);
			hud.levels[i - 1] = new LevelInfo
			{
				EndPoint = Body("EndPoint", root, true, false),
				checkPoints = new[] { Body("CheckPoint1", root, true, true, "CheckPoint"), Body("CheckPoint2", root, true, false, "CheckPoint") },
				levelTime = 30 + 10 * i,
				levelscore = 20,
			};
			// The two balls are solid colliders, so touching them sends collision messages. The
			// two game-over objects are triggers, tagged gameover and GameOver after their names.
			Body("football", root, false);
			Body("ballz", root, false);
			Body("gameover", root, true);
			Body("GameOver", root, true);
		}

		var vehicles = Make("Vehicles");
		hud.BicycleList = new GameObject[5];
		hud.vehicles = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			// Vehicles start inactive, tagged gadi, as solid colliders, so touching a trigger such
			// as a checkpoint sends OnTriggerEnter both ways. The first four get PlayerTriger and
			// the fifth a different trigger script.
			var vehicle = hud.BicycleList[i] = Body("Vehicle" + (i + 1), vehicles, false, false, "gadi");
			hud.vehicles[i] = vehicle.transform;
			var points = vehicle.AddComponent<GetPoints>();
			points.foot = footPopup;
			points.tri = ballPopup;
			if (i < 4)
				vehicle.AddComponent<PlayerTriger>();
			else
				vehicle.AddComponent<PlayerTriggerController>();
		}
	}

	static void GameOver()
	{
		var over = Script<FinalGameOver>("Results");
		over.levelCompleteClip = new AudioClip { name = "level complete" };
		over.CrashClip = new AudioClip { name = "crash" };
		var canvas = Make("Canvas");
		over.crash = Make("CrashPanel", canvas, false);
		over.timeUp = Make("TimeUpPanel", canvas, false);
		over.levelComplete = Make("LevelCompletePanel", canvas, false);
		over.loading = Make("Loading", canvas, false);
		// These fields take the label's GameObject, not its Text component.
		over.timeTxt = Label("TimeText", canvas).gameObject;
		over.earningTxt = Label("EarningText", canvas).gameObject;
		over.totalEarningTxt = Label("TotalEarningText", canvas).gameObject;
		over.dialog = Make("RateDialog", canvas, false);
		over.levelSkippedDialog = Make("LevelSkippedDialog", canvas, false);
		// The skipped-level label and the next button sit inside the inactive dialog, so they show
		// only with it.
		over.skippedLevelText = Label("SkippedLevelText", over.levelSkippedDialog);
		over.NextButtonSkip = Make("NextButton", over.levelSkippedDialog);
	}
}
