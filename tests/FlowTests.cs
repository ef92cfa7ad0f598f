/*
 * End-to-end checks of the game's flow on the example's scenes. Each test loads a scene with
 * SceneManager.LoadScene and drives it with the host's own commands through Program.Run. It lets
 * game time pass with Wait or the wait command. It then checks what is active, the labels' text,
 * PlayerPrefs, the active scene's name, and the printed lines looked for in output. An object
 * counts as shown only when GameObject.Find sees it, that is, when it and all its parents are
 * active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game flow on the example's scenes, driven by its commands.
public class FlowTests : GameTest
{
	/// <summary>
	/// Program.Run catches a failing command and prints it, so a bad command here shows only
	/// through later asserts.
	/// </summary>
	static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Run(command);
	}

	static bool Shown(string name) => GameObject.Find(name) != null;
	/// <summary>
	/// Throws if the object is not shown or has no Text.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	/// <summary>
	/// Gives 0 when the key is missing or holds a string.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	static void Menu()
	{
		SceneManager.LoadScene("Mainmenu");
		// LoadScene gives only Awake and OnEnable; Start and the updates need at least one frame,
		// which the 0.1 s wait supplies.
		Wait(0.1f);
	}

	static void Selection()
	{
		Menu();
		// The vehicle selection appears 4 s after Play, so 4.1 s lands just past it.
		Do("click Play", "wait 4.1");
	}

	static void Level(int level, int vehicle)
	{
		// The prefs go in before the load so the level's scripts read them; the click dismisses
		// the objective screen, after which time runs at scale 1.
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Vehicle", vehicle);
		SceneManager.LoadScene("FreeRide");
		Do("wait 0.1", "click ok");
	}

	static void Results(string outcome, int level)
	{
		// The outcome and level are set before loading, so the results scene shows that outcome
		// for that level.
		PlayerPrefs.SetString("GameOver", outcome);
		PlayerPrefs.SetInt("Level", level);
		SceneManager.LoadScene("Game Over");
		Wait(0.1f);
	}

	[Fact]
	public void SplashLoadsTheMenuAfterThreeSeconds()
	{
		SceneManager.LoadScene("Splash");
		// The menu loads between 2.9 s and 3.1 s of game time.
		Wait(2.9f);
		Assert.Equal("Splash", Scene);
		Wait(0.2f);
		Assert.Equal("Mainmenu", Scene);
	}

	[Fact]
	public void MenuStartShowsTheBannerKeepsTheScreenOnAndSignsIn()
	{
		// Each value starts opposite to what the menu sets, so the asserts prove the menu changed
		// it. The stub's Authenticate answers false, hence Login Failed.
		Screen.sleepTimeout = 0;
		Time.timeScale = 0;
		Social.Active = null;
		Menu();
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Equal(1, Time.timeScale);
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.Contains("Ad: top-left banner", output.ToString());
		Assert.Contains("Login Failed", output.ToString());
	}

	[Fact]
	public void RateDialogOpensOnEveryThirdOpeningUntilRated()
	{
		var shown = new List<bool>();
		// No frame runs between loads, so whether the dialog is open is settled while each scene
		// loads. The third opening shows it; the sixth does not, since AlreadyRated is set before
		// the fifth.
		for (int i = 0; i < 7; i++)
		{
			if (i == 4)
				PlayerPrefs.SetInt("AlreadyRated", 1);
			SceneManager.LoadScene("Mainmenu");
			shown.Add(Shown("RateUsDialog"));
		}
		Assert.Equal(new[] { false, false, true, false, false, false, false }, shown);
	}

	[Fact]
	public void MenuLinksOpenTheirPagesAndRatingClosesTheRateDialog()
	{
		PlayerPrefs.SetInt("ShowRateDialog", 3);
		Menu();
		Do("click RateUsLink");
		Assert.False(Shown("RateUsDialog"));
		Assert.Equal(1, Pref("AlreadyRated"));
		// Cleared again, so the second rating click must set it anew.
		PlayerPrefs.SetInt("AlreadyRated", 0);
		Do("click RateUsButton", "click MoreAppsButton", "click FB", "click Inhouse");
		Assert.Equal(1, Pref("AlreadyRated"));
		// Splitting on the prefix gives one piece more than its count: five pages for the five
		// link clicks.
		Assert.Equal(5, output.ToString().Split("OpenURL: https://").Length - 1);
		Assert.Contains("OpenURL: https://www.facebook.com/", output.ToString());
	}

	[Fact]
	public void EscapeAsksToExitNoRestoresTheButtonsAndYesEndsTheProgram()
	{
		Menu();
		// Escape is held for one 0.1 s wait, three frames, then released.
		Do("key Escape down", "wait 0.1", "key Escape up");
		Assert.False(Shown("PlayButton") || Shown("MoreAppsButton") || Shown("RateButton"));
		Assert.True(Shown("ExitDialog"));
		Do("click ExitDialogNoButton");
		Assert.True(Shown("PlayButton") && Shown("MoreAppsButton") && Shown("RateButton"));
		Assert.False(Shown("ExitDialog"));
		// Main starts again at Splash: 3.1 s reaches the menu, Escape opens the exit dialog, and
		// Yes quits. The quit ends Main's loop before show is read, so no scene line is printed.
		Console.SetIn(new StringReader("wait 3.1\nkey Escape down\nwait 0.1\nclick ExitDialogYesButton\nshow\n"));
		Program.Main();
		Assert.DoesNotContain("scene Mainmenu", output.ToString());
	}

	[Fact]
	public void AchievementsAndLeaderboardAskPlayGames()
	{
		Menu();
		Do("click ShowAchievement", "click ShowLeaderBoard");
		Assert.Contains("Play Games: achievements", output.ToString());
		Assert.Contains("Play Games: leaderboard", output.ToString());
	}

	[Fact]
	public void PlayShowsTheVehicleSelectionAfterFourSeconds()
	{
		Menu();
		Do("click Play");
		Assert.Contains("Ad: interstitial", output.ToString());
		Assert.Contains("Ad: banner hidden", output.ToString());
		Assert.False(Shown("Main Camera"));
		Assert.True(Shown("Selection Camera") && Shown("Loading"));
		// The panel appears between 3.9 s and 4.1 s after Play.
		Wait(3.9f);
		Assert.False(Shown("VehicleSelectionPanel"));
		Wait(0.2f);
		Assert.True(Shown("VehicleSelectionPanel") && Shown("VehicleSelectionScript"));
		Assert.False(Shown("MainMenuPanel") || Shown("MainMenuScript") || Shown("Loading"));
	}

	[Fact]
	public void BrowsingWrapsRoundShowingOneVehicleItsPriceAndTheCoins()
	{
		PlayerPrefs.SetInt("TotalEarning", 250);
		Selection();
		Assert.Equal(" $ 250", Text("CoinsText"));
		Assert.False(Shown("LeftButton"));
		Assert.True(Shown("RightButton"));
		// Left from the first vehicle wraps to the fifth, priced 3000; two rights then go from 5
		// to 1 to 2, priced 500.
		Do("click LeftFun", "wait 0.1");
		Assert.Equal("3000", Text("PriceText"));
		Assert.True(Shown("Vehicle5") && Shown("LeftButton"));
		Assert.False(Shown("Vehicle1") || Shown("RightButton"));
		Do("click RightFun", "click RightFun", "wait 2");
		Assert.Equal("500", Text("PriceText"));
		Assert.True(Shown("Vehicle2") && Shown("LeftButton") && Shown("RightButton"));
		Assert.False(Shown("Vehicle1") || Shown("Vehicle5"));
		// Play switched Main Camera off, so Camera.main is now Selection Camera. After the 2 s
		// wait it is within 0.01 of (10, 1, -3.4), by Vehicle2 at x = 10.
		var camera = Camera.main.transform;
		Assert.True((camera.position - new Vector3(10, 1, -3.4f)).magnitude < 0.01f);
	}

	[Fact]
	public void ShopSellsALockedVehicleOnlyWhenAffordable()
	{
		Selection();
		Do("click RightFun", "wait 0.1");
		Assert.True(Shown("LockedImage") && Shown("BuyButton"));
		Do("click NextBtnFun");
		Assert.True(Shown("InsufficientCashDialog"));
		Assert.False(Shown("UnlockDialog"));
		Do("click CashOKBtnFun");
		Assert.False(Shown("InsufficientCashDialog"));
		// After six showAd clicks the 500 price can be paid, with 100 left over.
		for (int i = 0; i < 6; i++)
			Do("click showAd");
		Do("click NextBtnFun", "click UnlockNoBtn");
		Assert.False(Shown("UnlockDialog"));
		// Saying no to the unlock buys nothing: Hero2, the pref for index 1, stays 0.
		Assert.Equal(0, Pref("Hero2"));
		Do("click NextBtnFun");
		Assert.True(Shown("UnlockDialog"));
		Do("click UnlockYesFun", "wait 0.1");
		Assert.False(Shown("UnlockDialog") || Shown("LockedImage"));
		Assert.Equal(1, Pref("Hero2"));
		Assert.Equal(100, Pref("TotalEarning"));
		var hero = GameObject.Find("VehicleSelectionScript").GetComponent<HeroSelection>();
		// An eighth vehicle, past the five prices, still sells at 3000, so 3100 leaves 100; its
		// pref is Hero8, for index 7.
		Array.Resize(ref hero.vehicleList, 8);
		hero.vehicleList[7] = new GameObject("Vehicle8");
		hero.activeObjectIdx = 7;
		PlayerPrefs.SetInt("TotalEarning", 3100);
		Do("wait 0.1", "click NextBtnFun", "click UnlockYesFun");
		Assert.Equal(1, Pref("Hero8"));
		Assert.Equal(100, Pref("TotalEarning"));
	}

	[Fact]
	public void NextOnAnUnlockedVehicleStartsItsLevel()
	{
		PlayerPrefs.SetInt("Hero3", 1);
		Selection();
		// Two rights reach the owned Vehicle3. Passing the locked Vehicle2 buys nothing, and the
		// level loads about a second later.
		Do("click RightFun", "click RightFun", "wait 0.1", "click NextBtnFun");
		Assert.False(Shown("Vehicle3") || Shown("LCamera"));
		Assert.True(Shown("Loading") && Shown("MCamera"));
		Assert.Equal(0, Pref("Hero2"));
		Wait(0.9f);
		Assert.Equal("Mainmenu", Scene);
		Wait(0.2f);
		Assert.Equal("FreeRide", Scene);
		Assert.Equal(3, Pref("Level"));
		Assert.Equal(3, Pref("Vehicle"));
	}

	[Fact]
	public void BackShowsTheLevelSelectionAfterASecond()
	{
		Selection();
		Do("click BackButtonFun");
		Assert.True(Shown("Loading") && Shown("VCamera"));
		Assert.False(Shown("Vehicle1") || Shown("LCamera"));
		// The level selection appears between 0.9 s and 1.1 s after Back.
		Wait(0.9f);
		Assert.False(Shown("LevelSelectionPanel"));
		Wait(0.2f);
		Assert.True(Shown("LevelSelectionPanel") && Shown("LevelSelectionScript"));
		Assert.False(Shown("VehicleSelectionPanel") || Shown("VehicleSelectionScript") || Shown("Loading"));
	}

	[Fact]
	public void LevelStartsFrozenOnTheObjectiveWithTheChosenVehicleAtItsSpawnPoint()
	{
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("Vehicle", 3);
		SceneManager.LoadScene("FreeRide");
		// A full second passes while the objective shows, yet the timer still reads about level
		// 2's 50 s (30 + 10 × 2): time is frozen until ok. Vehicle3 stands at level 2's spawn
		// point, x = 200.
		Wait(1);
		Assert.True(Shown("Vehicle3") && Shown("Level2") && Shown("Parking2") && Shown("Objective"));
		Assert.False(Shown("Vehicle1") || Shown("Level1") || Shown("Parking1") || Shown("SkipButton"));
		Assert.Equal(new Vector3(200, 0, 0).ToString(), GameObject.Find("Vehicle3").transform.position.ToString());
		Assert.InRange(HudCameraScript.instance.mytime, 49.9f, 50);
		Assert.Equal("20", Text("GoalText"));
		Do("click ok");
		Assert.False(Shown("Objective"));
		Assert.True(Shown("SkipButton"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CountdownShowsMinutesOrSecondsAndEndsInTimeUp()
	{
		// Level 4 allows 70 s; one second in, the label shows minutes and seconds.
		Level(4, 1);
		Wait(1);
		Assert.Equal("1:08", Text("TimeText"));
		HudCameraScript.instance.mytime = 45.5f;
		Wait(0.1f);
		Assert.Equal("45Sec", Text("TimeText"));
		// One 1/30 s frame from 0.05 s still shows 0Sec, and the following 0.1 s ends the level as
		// TimeUp.
		HudCameraScript.instance.mytime = 0.05f;
		Engine.Frame(1 / 30f);
		Assert.Equal("0Sec", Text("TimeText"));
		Wait(0.1f);
		Assert.Equal("Game Over", Scene);
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void PauseResumeRestartAndMenu()
	{
		Level(1, 1);
		Do("click PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseMenu"));
		Assert.False(Shown("Controls"));
		Do("click resumeFunction");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseMenu"));
		Assert.True(Shown("Controls"));
		var hud = HudCameraScript.instance;
		// Restart reloads FreeRide, so a new HudCameraScript takes over the static instance.
		Do("click PauseButton", "click restart");
		Assert.True(Shown("Loading"));
		Wait(2.1f);
		Assert.NotSame(hud, HudCameraScript.instance);
		Do("click Menu", "wait 0.1");
		Assert.Equal("Mainmenu", Scene);
		Assert.Contains("Ad: Unity Ads video", output.ToString());
	}

	[Fact]
	public void SkipLevelYesEndsTheLevelAndNoResumes()
	{
		Level(1, 1);
		Do("click skipLevelButtonClick");
		Assert.Equal(0, Time.timeScale);
		Do("click skipLevelNoButton");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Controls"));
		// A skipped level banks nothing: the 300 earning never reaches TotalEarning.
		PlayerPrefs.SetInt("Earning", 300);
		Do("click skipLevelButtonClick", "click skipLevelyesButton", "wait 0.1");
		Assert.Equal("Game Over", Scene);
		Assert.Equal("LevelSkipped", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(0, Pref("TotalEarning"));
	}

	[Fact]
	public void CamerasCycleSkipSwapsThemAndResetLiftsTheVehicle()
	{
		Level(2, 1);
		var hud = HudCameraScript.instance;
		var positions = new List<int> { hud.cameraPosition };
		for (int i = 0; i < 3; i++)
		{
			Do("click switchCameraFunction");
			positions.Add(hud.cameraPosition);
		}
		// Camera positions run from 1 to 3 and wrap, starting at 2.
		Assert.Equal(new[] { 2, 3, 1, 2 }, positions);
		Assert.Equal("Main Camera", hud.CameraTarget.name);
		Do("click Skip");
		Assert.True(Shown("VehicleCamera") && Shown("Controls"));
		Assert.False(Shown("CharacterCamera"));
		// ResetCar1 puts the vehicle 3 above level 2's spawn point (200, 0, 0).
		Do("wait 0.1", "click ResetCar1");
		Assert.Equal(new Vector3(200, 3, 0).ToString(), GameObject.Find("Vehicle1").transform.position.ToString());
	}

	[Fact]
	public void CheckpointsLeadToTheEndThatCompletesTheLevelWithEnoughPoints()
	{
		Level(1, 2);
		var hud = HudCameraScript.instance;
		float time = hud.mytime;
		Do("touch Vehicle2 CheckPoint1");
		// Checkpoint one adds 25 s, hides itself and shows the second; only the second shows the
		// end point.
		Assert.Equal(time + 25, hud.mytime);
		Assert.False(Shown("CheckPoint1") || Shown("EndPoint"));
		Assert.True(Shown("CheckPoint2"));
		Do("touch Vehicle2 CheckPoint2");
		Assert.True(Shown("EndPoint"));
		// The football meets the 20-point goal before the end point is touched. The 2.5 s left
		// does not end the level as time up, and the results load between 2.9 s and 3.1 s later.
		hud.mytime = 2.5f;
		Do("touch Vehicle2 football", "touch Vehicle2 EndPoint");
		Wait(2.9f);
		Assert.Equal("FreeRide", Scene);
		Wait(0.2f);
		Assert.Equal("Game Over", Scene);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(300, Pref("Earning"));
		Assert.Equal(2, Pref("Time"));
	}

	[Fact]
	public void EndShortOfTheGoalOrAGameOverObjectEndsAsCrash()
	{
		foreach (var other in new[] { "EndPoint", "gameover", "GameOver" })
		{
			Level(1, 1);
			// The earning of 5 set here is cleared on a crash; with no ball scored, the end point
			// falls short of the 20-point goal.
			PlayerPrefs.SetInt("Earning", 5);
			Do("touch Vehicle1 CheckPoint1", "touch Vehicle1 CheckPoint2", "touch Vehicle1 " + other, "wait 0.1");
			Assert.Equal("Game Over", Scene);
			Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
			Assert.Equal(0, Pref("Earning"));
		}
	}

	[Fact]
	public void FifthVehicleFinishesWithoutAScoreGoal()
	{
		Level(1, 5);
		// The fifth vehicle passes the gameover object and completes at the end point with no
		// score, but GameOver still crashes it.
		Do("touch Vehicle5 CheckPoint1", "touch Vehicle5 CheckPoint2", "touch Vehicle5 gameover", "touch Vehicle5 EndPoint", "wait 3.1");
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Level(1, 5);
		Do("touch Vehicle5 GameOver", "wait 0.1");
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void BallsScoreOnceEachWithAPopupForASecond()
	{
		Level(1, 1);
		// The second football touch scores nothing, so three touches give 45.
		Do("touch Vehicle1 football", "touch Vehicle1 football", "touch Vehicle1 ballz", "wait 0.1");
		Assert.Equal(45, GetPoints.instance.score);
		Assert.Equal("45/", Text("ScoreText"));
		Assert.True(Shown("FootballPopup") && Shown("BallzPopup"));
		Wait(1);
		Assert.False(Shown("FootballPopup") || Shown("BallzPopup"));
	}

	[Fact]
	public void LevelCompleteAddsTheEarningAndReportsIt()
	{
		PlayerPrefs.SetInt("TotalEarning", 500);
		PlayerPrefs.SetInt("Earning", 300);
		PlayerPrefs.SetInt("Time", 42);
		PlayerPrefs.SetInt("UnlockedLevel", 1);
		Results("LevelComplete", 1);
		Assert.Equal(" 42 Sec", Text("TimeText"));
		Assert.Equal(" $ 300", Text("EarningText"));
		Assert.True(Shown("LevelCompletePanel"));
		Assert.False(Shown("CrashPanel") || Shown("TimeUpPanel") || Shown("RateDialog") || Shown("LevelSkippedDialog"));
		// The total ends at 1800, more than 500 + 300, and that total is what goes to the earnings
		// board.
		Assert.Equal(1800, Pref("TotalEarning"));
		Assert.Equal(2, Pref("UnlockedLevel"));
		Assert.Contains("Sound: level complete", output.ToString());
		Assert.Contains("score 1800 on LEADERBOARD_ID_EARNINGS", output.ToString());
	}

	[Fact]
	public void LevelCompleteUnlocksOnlyFromTheHighestLevelAndAsksForARatingOnce()
	{
		// Completing level 3, below the highest unlocked level 5, leaves it at 5 and adds nothing
		// to the total. The rating dialog shows on this result but not on the next.
		PlayerPrefs.SetInt("UnlockedLevel", 5);
		Results("LevelComplete", 3);
		Assert.True(Shown("RateDialog"));
		Assert.Equal(5, Pref("UnlockedLevel"));
		Assert.Equal(0, Pref("TotalEarning"));
		Results("LevelComplete", 6);
		Assert.False(Shown("RateDialog"));
		Results("LevelComplete", 15);
		Assert.Equal(1000, Pref("TotalEarning"));
	}

	[Fact]
	public void TimeUpCrashAndSkipShowTheirOwnPanels()
	{
		Results("TimeUp", 2);
		Assert.True(Shown("TimeUpPanel"));
		Assert.False(Shown("CrashPanel") || Shown("LevelCompletePanel"));
		Assert.Contains("Sound: crash", output.ToString());
		Results("Crash", 2);
		Assert.True(Shown("CrashPanel"));
		Assert.False(Shown("TimeUpPanel"));
		// A skipped level 4 unlocks level 5 and offers Next; level 10 shows the dialog without
		// Next, and level 15 shows no dialog.
		PlayerPrefs.SetInt("UnlockedLevel", 4);
		Results("LevelSkipped", 4);
		Assert.Equal("You Have Skip Level No 4", Text("SkippedLevelText"));
		Assert.Equal(5, Pref("UnlockedLevel"));
		Assert.True(Shown("NextButton"));
		Results("LevelSkipped", 10);
		Assert.True(Shown("LevelSkippedDialog"));
		Assert.False(Shown("NextButton"));
		Results("LevelSkipped", 15);
		Assert.False(Shown("LevelSkippedDialog"));
	}

	[Fact]
	public void ResultsButtonsRestartGoToTheMenuOrPlayTheNextLevelUpToFifteen()
	{
		PlayerPrefs.SetInt("Vehicle", 1);
		Results("LevelComplete", 3);
		Do("click rateuslater");
		Assert.False(Shown("RateDialog"));
		Do("click mainMenu", "wait 2.1");
		Assert.Equal("Mainmenu", Scene);
		Results("Crash", 3);
		Do("click Next", "wait 2.1");
		Assert.Equal("FreeRide", Scene);
		Assert.Equal(4, Pref("Level"));
		// Next from level 15 stays on the results scene, with the level still 15 and time stopped.
		Results("Crash", 15);
		Do("click Next", "wait 2.1");
		Assert.Equal("Game Over", Scene);
		Assert.Equal(15, Pref("Level"));
		Assert.Equal(0, Time.timeScale);
		Do("click Restart");
		Assert.True(Shown("Loading"));
		Wait(2.1f);
		Assert.Equal("FreeRide", Scene);
	}
}
