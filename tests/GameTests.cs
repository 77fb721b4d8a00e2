/*
 * Plays the game through Host.Do with the same command lines a user would type, on the scenes that
 * Scenes builds, and checks objects, statics and printed lines. The engine and the ad classes keep
 * their state in statics, so tests run one at a time and the constructor resets each static they
 * touch before registering the scenes. Console output goes to a StringWriter for the whole test,
 * and Dispose puts the real writer back. Load asks for a scene and steps one frame, which loads it
 * and runs its first Start and Update.
 */
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using FluffyUnderware.Curvy.Controllers;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the game does, played through the scenes as the start builds them, with the start's own
/// input lines.
/// </summary>
public class GameTests : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public GameTests()
	{
		// xUnit makes a new instance for each test, but statics live on, so each one the tests
		// change is reset here.
		LevelManager.levelnum = 1;
		Time.timeScale = 1;
		AttributesHandler.remainingHealth = 1;
		PlayerPrefs.DeleteAll();
		HZIncentivizedAd.ready = HZInterstitialAd.ready = false;
		CBExternal.cached.Clear();
		Scenes.Register();
		Console.SetOut(output);
	}

	public void Dispose() => Console.SetOut(console);

	static void Load(int scene)
	{
		SceneManager.LoadScene(scene);
		Host.Step();
	}

	static void Do(params string[] lines)
	{
		foreach (var line in lines)
			Host.Do(line);
	}

	static GameObject O(string name) => Host.Named(name);

	/// <summary>
	/// Every printed line ends in a newline, so the split leaves a last empty string, which the
	/// expected arrays include.
	/// </summary>
	string[] Printed() => output.ToString().Split(Environment.NewLine);

	[Fact]
	public void MainMenuButtons()
	{
		// isArrow is static, so it is cleared first and the assertion can only pass through this
		// load.
		MainMenuHandler.isArrow = false;
		Load(0);
		Assert.True(MainMenuHandler.isArrow);
		Do("tap Canvas MainMenuHandler.OnExit");
		Assert.True(O("Exit Panel").activeSelf);
		Do("tap Canvas MainMenuHandler.OnNo");
		Assert.False(O("Exit Panel").activeSelf);
		Do("tap Canvas MainMenuHandler.OnOtherGames http://x", "tap Canvas MainMenuHandler.OnYes", "tap Canvas MainMenuHandler.OnPlay");
		// Expects the ad right at load, then one click per button, with the URL and Quit after
		// their clicks; the frame stepped after OnPlay loads Loading.
		Assert.Equal(new[] { "Scene loaded: Main Menu", "Ad shown: Chartboost interstitial", "Sound: click", "Sound: click", "Sound: click", "Open URL: http://x", "Sound: click", "Quit", "Sound: click", "Scene loaded: Loading", "" }, Printed());
	}

	[Fact]
	public void LoadingLetsTheGameInOnlyWhenTheBarIsFull()
	{
		Load(1);
		// Load steps once and wait 2 adds 120 frames; the Game scene is expected only after 12
		// more.
		Do("wait 2");
		Assert.Equal(1, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartShowsItsLevelAndTheSwipeHint()
	{
		// levelnum is read when the start button is tapped, so changing it between taps picks
		// another level on the same scene.
		LevelManager.levelnum = 2;
		Load(2);
		Do("tap \"Level Master\" LevelHandler.objnextbtn");
		Assert.Equal(new[] { false, true, false }, new[] { "Level 1", "Level 2", "Level Start" }.Select(n => O(n).activeSelf));
		LevelManager.levelnum = 1;
		Do("tap \"Level Master\" LevelHandler.objnextbtn");
		// With no swipe stored, PlayerPrefs reads 0 and the swipe hint is expected.
		Assert.True(O("Level 1").activeSelf && O("Swipe Hint").activeSelf);
	}

	[Fact]
	public void LevelSixAndAStoredSwipe()
	{
		// A stored swipe of 2 is expected to keep the hint hidden.
		PlayerPrefs.SetInt("swape", 2);
		Load(2);
		Do("tap \"Level Master\" LevelHandler.objnextbtn");
		Assert.False(O("Swipe Hint").activeSelf);
		LevelManager.levelnum = 6;
		Do("tap \"Level Master\" LevelHandler.objnextbtn");
		Assert.True(O("Power Image").activeSelf && O("Level 6").activeSelf);
		// On level 6 the player's box collider is expected to be switched off.
		Assert.False(O("Player").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void ObjectiveCountsTwoSecondsAfterThePlayerEnters()
	{
		Load(2);
		Assert.True(O("Objective").GetComponent<bl_MiniMapItem>().shown);
		// Body is tagged Player Body, so only the entry of Player itself should start the two
		// second count: the objective is still there at 1.9 s and gone, marker included, at 2.1 s.
		Do("OnTriggerEnter Objective Body", "OnTriggerEnter Objective Player", "wait 1.9");
		Assert.True(O("Objective").activeSelf);
		Do("wait 0.2");
		Assert.False(O("Objective").activeSelf || O("Objective").GetComponent<bl_MiniMapItem>().shown);
		Assert.True(O("Objective Screen").activeSelf && O("Objective 1").activeSelf);
		Do("tap Canvas LevelCompleteHandler.OnNextObjective");
		Assert.False(O("Objective Screen").activeSelf);
	}

	[Fact]
	public void CheckpointGoesHalfASecondAfterThePlayerEnters()
	{
		Load(2);
		var marker = O("Checkpoint Marker").GetComponent<bl_MiniMapItem>();
		Assert.True(marker.shown);
		// 0.4 and 0.6 seconds bracket the half second; afterwards the object, the marker and the
		// renderer are all expected off.
		Do("OnTriggerEnter Checkpoint Player", "wait 0.4");
		Assert.True(O("Checkpoint").activeSelf);
		Do("wait 0.2");
		Assert.False(O("Checkpoint").activeSelf || marker.shown || O("Checkpoint").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void PausedTimeHoldsACheckpoint()
	{
		Load(2);
		// Pause sets timeScale to 0, so Frame adds no time and no WaitForSeconds comes due; the
		// checkpoint stays.
		Do("tap Canvas PauseHandler.OnPause", "OnTriggerEnter Checkpoint Player", "wait 1");
		Assert.True(O("Checkpoint").activeSelf);
	}

	[Fact]
	public void LevelCompleteButtons()
	{
		Load(2);
		// Each tap's frame reloads Game, so with the first Load the scene loads three times;
		// OnNext moves levelnum from 1 to 2 and restart leaves it there.
		Do("tap Canvas LevelCompleteHandler.OnNext", "tap Canvas LevelCompleteHandler.restart");
		Assert.Equal(2, LevelManager.levelnum);
		Assert.Equal(3, Printed().Count(l => l == "Scene loaded: Game"));
		Do("tap Canvas LevelCompleteHandler.OnMainMenu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void NextPastLevelFiveGoesToTheMainMenu()
	{
		// From level 5, OnNext is expected to go to the main menu, index 0.
		LevelManager.levelnum = 5;
		Load(2);
		Do("tap Canvas LevelCompleteHandler.OnNext");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseButtons()
	{
		Load(2);
		Do("tap Canvas PauseHandler.OnPause");
		Assert.True(Time.timeScale == 0 && O("Pause Menu").activeSelf);
		Do("tap Canvas PauseHandler.OnResume");
		Assert.False(Time.timeScale == 0 || O("Pause Menu").activeSelf);
		Do("tap Canvas PauseHandler.OnPause", "tap Canvas PauseHandler.OnRestart");
		Assert.Equal(1, Time.timeScale);
		Do("tap Canvas PauseHandler.OnPause", "tap Canvas PauseHandler.OnMainMenu");
		Assert.Equal(1, Time.timeScale);
		// Skip(1) drops the test's own Load, and Substring(14) cuts the 14 characters of "Scene
		// loaded: ", leaving the scenes that OnRestart and OnMainMenu load; both are expected to
		// leave timeScale at 1.
		Assert.Equal(new[] { "Game", "Main Menu" }, Printed().Where(l => l.StartsWith("Scene loaded")).Skip(1).Select(l => l.Substring(14)));
	}

	[Fact]
	public void GameOverOpensWhenHealthRunsOut()
	{
		Load(2);
		// The window from 17.5 to 18.2 seconds brackets the moment the robber's shots bring health
		// to 0 or below, which AttributesHandler.Update turns into the Game Over screen.
		Do("OnTriggerEnter \"Enemy Range\" Robber", "wait 17.5");
		Assert.False(O("Game Over").activeSelf);
		Do("wait 0.7");
		Assert.True(O("Game Over").activeSelf);
		// OnExit should print Quit, and OnRestart should load Game a second time.
		Do("tap Canvas GameOverHandler.OnExit", "tap Canvas GameOverHandler.OnRestart");
		Assert.Contains("Quit", Printed());
		Assert.Equal(2, Printed().Count(l => l == "Scene loaded: Game"));
		Do("tap Canvas GameOverHandler.OnMainMenu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PunchesAndKicksKillARobber()
	{
		Load(2);
		var animator = O("Robber").GetComponent<Animator>();
		// The robber needs 3 hits: a hand and a foot leave its animator untouched, the third hit
		// plays Death, and the robber is gone about two seconds later.
		Do("OnTriggerEnter Hand Robber", "OnTriggerEnter Foot Robber");
		Assert.Equal("", animator.state);
		Do("OnTriggerEnter Hand Robber");
		Assert.Equal("Death", animator.state);
		Do("wait 2.1");
		Assert.False(O("Robber").activeSelf);
	}

	[Fact]
	public void OtherTagsDoNothing()
	{
		Load(2);
		// Body hits must not count, and the car is not an enemy the range reacts to, so health
		// stays at 1.
		Do("OnTriggerEnter Body Robber", "OnTriggerEnter Body Robber", "OnTriggerEnter Body Robber", "OnTriggerEnter \"Enemy Range\" Car", "wait 2");
		Assert.Equal("", O("Robber").GetComponent<Animator>().state);
		Assert.Equal(1, AttributesHandler.remainingHealth);
		Assert.DoesNotContain("Enemy Entered Range", Printed());
	}

	[Fact]
	public void BossShowsHitsLeftAndLevelUp()
	{
		Load(2);
		var label = O("Boss Label").GetComponent<Text>();
		// After two of the boss's 3 hits the label reads 1 and Level Complete is still hidden.
		Do("OnTriggerEnter Foot Boss", "OnTriggerEnter Hand Boss");
		Assert.Equal("1", label.text);
		Assert.False(O("Level Complete").activeSelf);
		Do("OnTriggerEnter Hand Boss");
		// The third hit sets the Death bool, opens Level Complete and stops the hand animator; a
		// fourth is expected to show 0.
		Assert.True(O("Boss").GetComponent<Animator>().bools["Death"] && O("Level Complete").activeSelf);
		Assert.False(O("Boss Hand").GetComponent<Animator>().enabled);
		Do("OnTriggerEnter Hand Boss");
		Assert.Equal("0", label.text);
		Do("wait 2.1");
		Assert.False(O("Boss").activeSelf);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void RobberInRangeShootsUntilItLeaves(int level)
	{
		LevelManager.levelnum = level;
		Load(2);
		var robber = O("Robber");
		// No shot lands before the robber is in range.
		Do("wait 1.2");
		Assert.Equal(1, AttributesHandler.remainingHealth);
		Do("OnTriggerEnter \"Enemy Range\" Robber", "wait 1.2");
		// The robber fires every half second and a shot lands a second later: one has landed.
		Assert.Equal(0.97f, AttributesHandler.remainingHealth, 0.001f);
		Assert.True(O("Gun").activeSelf);
		Assert.False(robber.GetComponent<SplineController>().enabled);
		Assert.Equal("Fire", robber.GetComponent<Animator>().state);
		// 206.57 is the yaw from the robber at (5, 0, 10) to the player at the origin: atan2(-5,
		// -10) is -153.43 degrees, which eulerAngles wraps into 0 to 360.
		Assert.Equal(206.57f, robber.transform.eulerAngles.y, 0.01f);
		Do("OnTriggerExit \"Enemy Range\" Robber", "wait 1.1");
		// The shots still on their way miss.
		Assert.Equal(0.97f, AttributesHandler.remainingHealth, 0.001f);
		Assert.True(robber.GetComponent<SplineController>().enabled);
		Assert.Equal("Free", robber.GetComponent<Animator>().state);
		// Only on level 3 is the gun expected to stay out after the robber leaves.
		Assert.Equal(level == 3, O("Gun").activeSelf);
	}

	[Fact]
	public void CarsStopForWhatIsInFrontAndRunNearTheView()
	{
		Load(2);
		var spline = O("Car").GetComponent<SplineController>();
		// Something in front stops the car through speed 0 while the spline stays enabled; leaving
		// restores the 10 set in Scenes.
		Do("OnTriggerStay \"Car Front\" Player");
		Assert.True(spline.enabled);
		Assert.Equal(0, spline.Speed);
		Do("OnTriggerExit \"Car Front\" Player");
		Assert.Equal(10, spline.Speed);
		// Placed far behind the camera's start at z -10; wait 0.02 runs two frames, after which
		// the spline is expected off.
		O("Car").transform.position = new Vector3(0, 0, -50);
		Do("wait 0.02");
		Assert.False(spline.enabled);
	}

	[Fact]
	public void PlayerMovesClimbsAndLandsOnTheRoof()
	{
		Load(2);
		var animator = O("Player").GetComponent<Animator>();
		Do("axis Horizontal 0.5", "axis Vertical -1");
		// The axis values are expected to show up as the Joystick object's position.
		Assert.Equal(new Vector3(0.5f, 0, -1), O("Joystick").transform.position);
		Do("tap Player WallClimbButton.ClimbWall");
		Assert.True(animator.state == "Wall Crawl" && animator.bools["Wall Crawling"]);
		Do("tap Player WallClimbButton.StopClimb");
		Assert.True(animator.state == "Wall Idle" && animator.bools["OnWall Idle"] && !animator.bools["Wall Crawling"]);
		// Switched off first, so the landing has to switch it back on.
		O("Player").GetComponent<CharacterController>().enabled = false;
		// The Hand child, tagged Player Hand, reaching the roof trigger is expected to put the
		// player at the roof's position and back to Idle, with its controller and joystick
		// restored, the crawl button hidden and the roof made solid.
		Do("OnTriggerEnter \"Building Top\" Hand");
		Assert.Equal(O("Building Top").transform.position, O("Player").transform.position);
		Assert.True(animator.state == "Idle" && O("Player").GetComponent<CharacterController>().enabled && O("Joystick").activeSelf);
		Assert.False(animator.applyRootMotion || O("Crawl Button").activeSelf || O("Building Top").GetComponent<BoxCollider>().isTrigger);
		// Leaving the solid roof with the body should, after about a second, play Fly Down and
		// make the roof a trigger again.
		Do("OnCollisionExit \"Building Top\" Body", "wait 1.1");
		Assert.True(animator.state == "Fly Down" && O("Building Top").GetComponent<BoxCollider>().isTrigger);
	}

	[Fact]
	public void CameraSwipesFollowsAndMovesItsCollider()
	{
		Load(2);
		var camera = O("Main Camera").transform;
		// The touch begins inside the swipe area and then moves at 100, 100 in the joystick area,
		// and the camera is expected not to move; the first swipe still hides the guide and stores
		// swape 2.
		Do("touch Began 1500 500 0 0", "touch Moved 100 100 30 0");
		Assert.Equal(0, camera.position.x, 0.01f);
		Assert.False(O("Swipe Guide").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("swape"));
		// A drag of 30 inside the swipe area should move the camera left of -0.5 in x.
		Do("touch Moved 1500 500 30 0");
		Assert.True(camera.position.x < -0.5f);
		Do("wait 5");
		O("Player").transform.eulerAngles = new Vector3(0, 90, 0);
		Do("wait 0.1");
		// A tenth of a second after the player turns to 90, the camera is expected only partway
		// round.
		Assert.InRange(camera.eulerAngles.y, 1, 89);
		Do("wait 5");
		// (-10, 5, 0) is the start offset (0, 5, -10) from the player at the origin, turned 90
		// degrees about y.
		Assert.True((camera.position - new Vector3(-10, 5, 0)).magnitude < 0.01f);
		Do("OnTriggerEnter \"Camera Collider\" Player");
		// Vector3 == tests near-equality within 1e-5, so the 0.002 offset on each axis need not
		// match bit for bit.
		Assert.Equal(O("Camera Target").transform.position - new Vector3(0.002f, 0.002f, 0.002f), O("Camera Collider").transform.position);
		Do("OnTriggerExit \"Camera Collider\" Player");
		Assert.Equal(O("Camera Origin").transform.position, O("Camera Collider").transform.position);
	}

	[Fact]
	public void FirstSmallDragTurnsTheCameraOnlyALittle()
	{
		// Engine.Load builds the scene without a frame, so no Start has run when the angles are
		// set and CameraFollow is switched off; the drag of (6, 6) alone is expected to take (10,
		// 90) to (9, 91).
		Engine.Load(2);
		O("Main Camera").transform.eulerAngles = new Vector3(10, 90, 0);
		O("Main Camera").GetComponent<CameraFollow>().enabled = false;
		Do("touch Began 1500 500 0 0", "touch Moved 1500 500 6 6");
		Assert.Equal(new Vector3(9, 91, 0), O("Main Camera").transform.eulerAngles);
	}

	[Theory]
	[InlineData(0, "MainMenuHandler.OnExit", "Chartboost interstitial,Heyzap incentivized,Heyzap interstitial")]
	[InlineData(2, "GameOverHandler.OnMainMenu", "Chartboost interstitial,Heyzap incentivized,Heyzap interstitial")]
	[InlineData(2, "LevelCompleteHandler.OnMainMenu", "Chartboost interstitial,Heyzap incentivized,Heyzap interstitial")]
	[InlineData(2, "PauseHandler.OnMainMenu", "Chartboost interstitial,Heyzap interstitial")]
	[InlineData(2, "PauseHandler.OnResume", "Heyzap interstitial,Heyzap incentivized")]
	[InlineData(2, "PauseHandler.OnRestart", "Heyzap incentivized,Heyzap interstitial")]
	[InlineData(2, "GameOverHandler.OnRestart", "Heyzap incentivized,Heyzap interstitial")]
	[InlineData(2, "LevelCompleteHandler.OnNext", "Heyzap incentivized,Heyzap interstitial")]
	[InlineData(2, "LevelCompleteHandler.restart", "Heyzap incentivized,Heyzap interstitial")]
	public void ButtonsShowTheFirstReadyAdInTheirOrder(int scene, string button, string order)
	{
		var ads = order.Split(',');
		// Each round makes the first skipped ads of the order unready and the rest ready, and
		// expects exactly the next one: with the first order and skipped at 1, the Chartboost
		// cache is empty, both Heyzap ads are ready, and Heyzap incentivized should show.
		for (int skipped = 0; skipped < ads.Length; skipped++)
		{
			// The scene is reloaded each round, since a button may leave it.
			Load(scene);
			var unready = ads.Take(skipped).ToList();
			if (unready.Contains("Chartboost interstitial"))
				CBExternal.cached.Clear();
			else
				CBExternal.cacheInterstitial(CBLocation.Default);
			HZIncentivizedAd.ready = !unready.Contains("Heyzap incentivized");
			HZInterstitialAd.ready = !unready.Contains("Heyzap interstitial");
			// Cleared after the load and setup, so only ads shown by the tap are counted.
			output.GetStringBuilder().Clear();
			Do("tap Canvas " + button);
			Assert.Equal(new[] { "Ad shown: " + ads[skipped] }, Printed().Where(l => l.StartsWith("Ad shown")));
		}
	}
}
