// The jobs of the game, driven as the example drives them: clicks, keys, trigger contacts and frames
// on the scenes that example/ builds, with the scripts of src/ computing every result.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class GameTests {

	/// <summary>
	/// Collects everything the scripts and stubs print (sounds, ad requests, URLs, quits), so tests
	/// can count lines with printed.
	/// </summary>
	StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test. Prefs, Time and the Host lists are static, so
	/// every test resets them here and reopens the menu scene. A test that stops with the game
	/// paused would otherwise leave the next one frozen.
	/// </summary>
	public GameTests () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Program.start ();
	}

	/// <summary>
	/// Program.buttons holds the MainMenuManager only while scene 0 is open; in the gameplay scene
	/// this cast throws.
	/// </summary>
	static MainMenuManager menu { get { return (MainMenuManager)Program.buttons; } }

	static GamePlaymanager gm { get { return GamePlaymanager._instance; } }

	static GamePlayUI ui { get { return GamePlayUI._instance; } }

	/// <summary>
	/// Each action runs its own frames afterwards: 0.5 s for most, 2 s for drive, and the given
	/// seconds for wait.
	/// </summary>
	static void act (params string[] actions) {
		foreach (string action in actions)
			Program.act (action);
	}

	/// <summary>
	/// Enters a level as a player would. currentLevelNo takes the level-selection child named by
	/// the number, which GameObject.Find sees only while the panel is active. Next then loads scene
	/// 1, which Host builds at the start of the next frame, still within that action's 0.5 s.
	/// </summary>
	static void play (int level) {
		act ("play", "currentLevelNo:" + level, "Next");
	}

	/// <summary>How many printed lines hold text since the last call.</summary>
	int printed (string text) {
		string[] lines = output.ToString ().Split ('\n');
		output.GetStringBuilder ().Clear ();
		return lines.Count (line => line.Contains (text));
	}

	[Fact]
	public void menuOpensWithUnlockedLevelsAndTheLevelListOnce () {
		PlayerPrefs.SetInt ("totallevels", 3);
		PlayerPrefs.SetInt ("levelselection", 1);
		Program.start ();
		Assert.Equal (new [] { false, false, false, true }, menu.lockImgs.Take (4).Select (o => o.activeSelf));
		Assert.True (menu.levelSelectionPanel.activeSelf);
		Assert.False (menu.mainMenuPanel.activeSelf);
		Program.start ();
		Assert.True (menu.mainMenuPanel.activeSelf);
	}

	[Fact]
	public void unlockedLevelsAreCappedAtTen () {
		// A stored total of 12 comes back as 10, and none of the ten locks stays shown.
		PlayerPrefs.SetInt ("totallevels", 12);
		Program.start ();
		Assert.Equal (10, PlayerPrefs.GetInt ("totallevels"));
		Assert.All (menu.lockImgs, o => Assert.False (o.activeSelf));
	}

	[Fact]
	public void playShowsAnAdAndTheLevelListAndBackReturns () {
		act ("play");
		Assert.Equal (1, printed ("ad asked of unity"));
		Assert.True (menu.levelSelectionPanel.activeSelf);
		act ("backLevelSelection");
		Assert.True (menu.mainMenuPanel.activeSelf);
		Assert.False (menu.levelSelectionPanel.activeSelf);
	}

	[Fact]
	public void aChosenLevelStartsInTheGameplayScene () {
		play (7);
		Assert.Equal (1, printed ("ad asked of admob"));
		Assert.Equal (1, Host.scene);
		Assert.Equal (7, PlayerPrefs.GetInt ("levelno"));
		Assert.True (LevelsManager._instance.levels [6].activeSelf);
	}

	[Fact]
	public void anUnknownButtonNameChangesNothingAndNextStartsLevelOne () {
		act ("play");
		// Called directly with a stray object named 11, which matches no level. levelno stays 0,
		// yet Next still starts level 1.
		menu.currentLevelNo (new GameObject ("11"));
		Assert.Equal (0, PlayerPrefs.GetInt ("levelno"));
		act ("Next");
		Assert.Equal (1, PlayerPrefs.GetInt ("levelno"));
		Assert.True (LevelsManager._instance.levels [0].activeSelf);
	}

	[Fact]
	public void garageStepsThroughThreeStopsAndLogsTheVehicle () {
		act ("goToItems");
		Assert.True (menu.garagePanel.activeSelf);
		Scrollbar scroll = menu.scrollValue.GetComponent<Scrollbar> ();
		// The scrollbar moves in halves between 0 and 1 and stops at both ends: 0 → 0.5 → 1 → 1,
		// then 0.5 → 0 → 0.
		float[] values = new [] { "nextItem", "nextItem", "nextItem", "previousItem", "previousItem", "previousItem" }
			.Select (button => { act (button); return scroll.value; }).ToArray ();
		Assert.Equal (new [] { 0.5f, 1, 1, 0.5f, 0, 0 }, values);
		act ("selectItem", "backItemSelection");
		Assert.Equal (1, printed ("Selected vehicle number is: 0"));
		Assert.True (menu.mainMenuPanel.activeSelf);
		Assert.False (menu.garagePanel.activeSelf);
	}

	[Fact]
	public void escapeAsksOnceWhetherToQuit () {
		// Two escape presses, each held for one frame, still give one exit panel and one ad. A
		// later escape then yes prints the Quit line.
		act ("escape", "escape");
		Assert.Equal (1, printed ("ad asked of adcolony"));
		Assert.True (menu.exitPanel.activeSelf);
		act ("no");
		Assert.False (menu.exitPanel.activeSelf);
		act ("escape", "yes");
		Assert.Equal (1, printed ("Application.Quit"));
	}

	[Fact]
	public void linksOpenTheirUrlAndStoreButtonsLog () {
		act ("moreAps", "rateUS", "promotionBottleShooter", "W_PromotionAd1", "W_PromotionAd2", "W_PromotionAd3", "W_PromotionAd4", "restore", "removeAds");
		string text = output.ToString ();
		// Promotion URLs that are not in UserPreferences are matched as substrings of the printed
		// OpenURL lines.
		foreach (string url in new [] { UserPreferences.moreAppsLink, UserPreferences.rateUsLink, "com.example.bottle.shooter.expert",
			UserPreferences.ad1Link, UserPreferences.ad2Link, UserPreferences.ad3Link, UserPreferences.ad4Link })
			Assert.Contains (url, text);
		Assert.Contains ("restore", text);
		Assert.Contains ("removeAds", text);
	}

	/// <summary>
	/// Program puts spawn point n at x = 100·n, so the driver's x shows which spawn point was used.
	/// The helicopter levels' helicopterObjects has no car controller, which skips the last check
	/// for levels 3 and 6.
	/// </summary>
	[Theory]
	[InlineData (1, "boatdriver", "boat")]
	[InlineData (2, "ambulancedriver", "ambulance")]
	[InlineData (3, "helicopterdriver", "helicopterObjects")]
	[InlineData (4, "boatdriver", "boat")]
	[InlineData (5, "ambulancedriver", "ambulance")]
	[InlineData (6, "helicopterdriver", "helicopterObjects")]
	[InlineData (7, "ambulancedriver", "ambulance")]
	[InlineData (8, "ambulancedriver", "ambulance")]
	[InlineData (9, "boatdriver", "boat")]
	[InlineData (10, "boatdriver", "boat")]
	public void levelSetsUpItsDriverVehicleAndObjects (int level, string driverName, string vehicleName) {
		play (level);
		GameObject driver = (GameObject)typeof (GamePlaymanager).GetField (driverName).GetValue (gm);
		GameObject vehicle = (GameObject)typeof (GamePlaymanager).GetField (vehicleName).GetValue (gm);
		Assert.True (driver.activeSelf && vehicle.activeSelf);
		Assert.Equal (100 * level, driver.transform.position.x);
		Assert.Same (driver, gm.minimapTarget.GetComponent<bl_MiniMap> ().m_Target);
		Assert.Equal (new [] { LevelsManager._instance.levels [level - 1] }, LevelsManager._instance.levels.Where (o => o.activeSelf));
		if (vehicle.GetComponent<RCC_CarControllerV3> () != null)
			Assert.False (vehicle.GetComponent<RCC_CarControllerV3> ().enabled);
	}

	[Fact]
	public void aLevelNumberOutsideOneToTenSetsUpNothing () {
		// With levelno 11, no level object turns on. All six player candidates stay inactive, so
		// Program.player gives null.
		PlayerPrefs.SetInt ("levelno", 11);
		act ("play", "Next");
		Assert.Equal (1, Host.scene);
		Assert.DoesNotContain (LevelsManager._instance.levels, o => o.activeSelf);
		Assert.Null (Program.player ());
	}

	/// <summary>
	/// steps is how many drive contacts each level needs. Each drive touches the arrow's target, or
	/// the victimRescued object once no arrow shows. activityCounter must rise by one per drive.
	/// With totals starting at 0, completing level n stores n + 1 as both levelno and totallevels.
	/// </summary>
	[Theory]
	[InlineData (1, 2)]
	[InlineData (2, 3)]
	[InlineData (3, 4)]
	[InlineData (4, 3)]
	[InlineData (5, 3)]
	[InlineData (6, 4)]
	[InlineData (7, 4)]
	[InlineData (8, 5)]
	[InlineData (9, 4)]
	[InlineData (10, 5)]
	public void missionRunsStepByStepToLevelComplete (int level, int steps) {
		play (level);
		for (int step = 1; step <= steps; step++) {
			Assert.False (ui.successPanel.activeSelf);
			act ("drive");
			Assert.Equal (step, gm.activityCounter);
			if (step == 1)
				Assert.Equal (new [] { false, true }, new [] { ui.playerCharacterPanel, level == 3 || level == 6 ? ui.heliUIPanel : ui.playercarPanel }.Select (o => o.activeSelf));
		}
		Assert.True (ui.successPanel.activeSelf);
		Assert.Equal (level + 1, PlayerPrefs.GetInt ("levelno"));
		Assert.Equal (level + 1, PlayerPrefs.GetInt ("totallevels"));
		Assert.Equal (level == 1 || level == 4, ui.rateUsPanel.activeSelf);
	}

	[Fact]
	public void levelCompleteActsOnceAndKeepsTheHigherTotal () {
		// With a stored total of 5, finishing level 2 moves levelno to 3 but leaves the total at
		// 5. A second levelComplete call still gives one ad.
		PlayerPrefs.SetInt ("totallevels", 5);
		play (2);
		act ("drive", "drive");
		printed ("");
		act ("drive");
		gm.levelComplete ();
		act ("wait:1");
		Assert.Equal (1, printed ("ad asked of unity"));
		Assert.Equal (3, PlayerPrefs.GetInt ("levelno"));
		Assert.Equal (5, PlayerPrefs.GetInt ("totallevels"));
		Assert.True (Time.timeScale < 0.001f);
	}

	/// <summary>
	/// A second water contact adds no second fail line. The ad and the freeze come only after the 3
	/// s wait, and levelno stays 3.
	/// </summary>
	[Fact]
	public void waterFailsTheHelicopterOnceAndFreezesPlayAfterThreeSeconds () {
		play (3);
		act ("drive", "water", "water");
		Assert.True (ui.failPanel.activeSelf);
		Assert.False (ui.heliUIPanel.activeSelf);
		Assert.Equal (1, printed ("fail"));
		act ("wait:3");
		Assert.Equal (1, printed ("ad asked of unity"));
		Assert.True (Time.timeScale < 0.001f);
		Assert.Equal (3, PlayerPrefs.GetInt ("levelno"));
	}

	/// <summary>
	/// Host adds each frame's length times timeScale to Time.time. About 0.5 + 2 = 2.5 s pass after
	/// the water contact. Then the pause holds scaled time near 0, so wait:5 cannot bring the 3 s
	/// mark. Resume and one more second pass it.
	/// </summary>
	[Fact]
	public void theFailAdWaitsThreeSecondsOfScaledTimeAndPauseFreezesIt () {
		play (1);
		act ("drive", "water");
		Assert.False (ui.playercarPanel.activeSelf);
		printed ("");
		act ("wait:2", "pause", "wait:5");
		Assert.Equal (0, printed ("ad asked of unity"));
		act ("resume", "wait:1");
		Assert.Equal (1, printed ("ad asked of unity"));
	}

	[Fact]
	public void pauseResumeRestartAndMainMenuSetTimeBack () {
		play (2);
		act ("pause");
		Assert.True (ui.pausePanel.activeSelf);
		Assert.True (Time.timeScale < 0.001f);
		act ("resume");
		Assert.False (ui.pausePanel.activeSelf);
		// Restart after one drive must give a fresh level: counter 0 and timeScale back to 1 after
		// the pause.
		act ("drive", "pause", "pauseRestart");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (0, gm.activityCounter);
		act ("pause", "pauseMainMenu");
		Assert.Equal (0, Host.scene);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void afterTheEndNextRestartAndMainMenu () {
		play (4);
		// Level 4 takes three drives. Restarting from the success panel keeps levelno at 4, so the
		// same level reopens.
		act ("drive", "drive", "drive", "levelCompRestart");
		Assert.Equal (4, PlayerPrefs.GetInt ("levelno"));
		Assert.True (LevelsManager._instance.levels [3].activeSelf);
		Assert.Equal (1f, Time.timeScale);
		act ("water", "wait:3", "levelFailRestart");
		Assert.Equal (4, PlayerPrefs.GetInt ("levelno"));
		Assert.False (ui.failPanel.activeSelf);
		// next from the success panel goes back to the menu's level list with levelno 5. The
		// menu's Next then starts level 5 there.
		act ("drive", "drive", "drive", "next");
		Assert.Equal (0, Host.scene);
		Assert.True (menu.levelSelectionPanel.activeSelf);
		Assert.Equal (5, PlayerPrefs.GetInt ("levelno"));
		act ("Next", "water", "wait:3", "levelEndMainMenu");
		Assert.Equal (0, Host.scene);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void skipObjectiveRateUsAndPromotionsInGameplay () {
		play (1);
		act ("skipObjective");
		Assert.False (ui.objectivPanel.activeSelf);
		Assert.True (ui.timer.activeSelf);
		// In level 1 two drives finish the mission, which shows the rate-us panel that no then
		// closes.
		act ("drive", "drive", "rateUS", "no", "S_promotionImpossibleTracks", "W_PromotionAd4");
		Assert.False (ui.rateUsPanel.activeSelf);
		string text = output.ToString ();
		foreach (string url in new [] { UserPreferences.rateUsLink, "com.example.promotion.four", UserPreferences.ad4Link })
			Assert.Contains (url, text);
	}

	[Fact]
	public void helicopterCountsOnlyWhenTaggedPlayer () {
		play (6);
		act ("drive");
		// After the first contact the helicopter loses its Player tag, so neither the next drive
		// nor the water counts.
		gm.helicontroller.tag = "Untagged";
		act ("drive", "water");
		Assert.Equal (1, gm.activityCounter);
		Assert.False (ui.failPanel.activeSelf);
	}

	[Fact]
	public void trafficLoopsThroughItsWaypointsAndHaltsForThePlayer () {
		play (1);
		NavMeshTrafficAI traffic = Program.trafficCar.GetComponent<NavMeshTrafficAI> ();
		string seen = "";
		for (int i = 0; i < 40 && seen.Length < 5; i++) {
			act ("wait:0.5");
			if (!seen.EndsWith (traffic.nextWayPointIndex.ToString ()))
				seen += traffic.nextWayPointIndex;
		}
		Assert.Equal ("12301", seen);
		// block keeps the pair in Program's stays list, so the car gets OnTriggerStay every frame
		// until free removes it.
		act ("block");
		Vector3 halted = Program.trafficCar.transform.position;
		act ("wait:1");
		Assert.Equal (halted, Program.trafficCar.transform.position);
		Assert.False (Program.trafficCar.transform.GetChild (0).gameObject.GetComponent<SWSWheelRotation> ().enabled);
		act ("free");
		Assert.NotEqual (halted, Program.trafficCar.transform.position);
	}

	[Fact]
	public void trafficQueuesBehindHaltedTrafficAndEnemyCarsNeverHalt () {
		play (1);
		// The new car's scripts wake as they are added. Its Start runs in the next frame, which
		// wait:0.1 supplies.
		GameObject second = Program.car ("second car", Program.trafficCar.GetComponent<NavMeshTrafficAI> ().wpp, 1);
		act ("wait:0.1");
		Program.touch (second, Program.trafficCar, "OnTriggerStay");
		Assert.True (second.GetComponent<NavMeshAgent> ().enabled);
		act ("block");
		Program.touch (second, Program.trafficCar, "OnTriggerStay");
		// The second car halts only once the car in front is halted. Freeing the front car does
		// not restart it; only its own exit contact does.
		Assert.False (second.GetComponent<NavMeshAgent> ().enabled);
		act ("free");
		Assert.False (second.GetComponent<NavMeshAgent> ().enabled);
		Program.touch (second, Program.trafficCar, "OnTriggerExit");
		Assert.True (second.GetComponent<NavMeshAgent> ().enabled);
		// Retagged as enemycar, the car keeps its agent enabled even with the player against it.
		Program.trafficCar.tag = "enemycar";
		act ("block");
		Assert.True (Program.trafficCar.GetComponent<NavMeshAgent> ().enabled);
		act ("free");
	}
}
