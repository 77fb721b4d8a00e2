/*
 * Builds the three scenes in code. Register fills Engine.scenes in build order, so Main Menu is
 * index 0, Loading is 1 and Game is 2, which are the numbers the tests load. Engine.Load clears
 * the objects and then calls one builder. The builder makes each object through Make, adds its
 * components and wires the public fields. AddComponent runs Awake at once, before any field set
 * after it, while Start waits for the first frame, when all the wiring is done.
 */
using System.Linq;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The build list, and what each scene holds: the objects the scripts sit on, with the names, tags,
/// components and public fields that the scenes give them.
/// </summary>
public static class Scenes
{
	// A blank placeholder for the click sound.
	static readonly AudioClip click = new AudioClip { name = "click" };

	public static void Register()
	{
		// Clearing first lets Register run before every test without doubling the list and
		// shifting the indexes.
		Engine.scenes.Clear();
		Engine.scenes.Add(("Main Menu", MainMenu));
		Engine.scenes.Add(("Loading", Loading));
		Engine.scenes.Add(("Game", Game));
	}

	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		// The tag defaults to Untagged; without a parent the object is a root.
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		// An inactive object stays in Engine.objects, so Host.Named still finds it but
		// GameObject.Find does not, and its children are inactive in the hierarchy as well.
		o.SetActive(active);
		return o;
	}

	static GameObject Trigger(GameObject o)
	{
		// Returns the same object so a script can be added straight onto the trigger.
		o.AddComponent<BoxCollider>().isTrigger = true;
		return o;
	}

	static void ScreenArea(GameObject o, float left, float bottom, float right, float top)
	{
		// The rectangle with corners (left, bottom) and (right, top), in screen pixels, is what
		// EventSystem.RaycastAll tests a pointer against, edges included.
		var image = o.AddComponent<Image>();
		image.screenMin = new Vector2(left, bottom);
		image.screenMax = new Vector2(right, top);
	}

	static void MainMenu()
	{
		var canvas = Make("Canvas");
		canvas.AddComponent<AudioSource>();
		var menu = canvas.AddComponent<MainMenuHandler>();
		// Starts hidden, under the canvas that holds the menu script.
		menu.exit = Make("Exit Panel", parent: canvas, active: false);
		menu.buttonClip = click;
	}

	static void Loading()
	{
		var bar = Make("Loading Bar");
		// The bar starts empty rather than at the Image default of 1, and the object is its own
		// fillBar.
		bar.AddComponent<Image>().fillAmount = 0;
		bar.AddComponent<LoadingBarHandler>().fillBar = bar;
	}

	static void Game()
	{
		var canvas = Make("Canvas");
		canvas.AddComponent<AudioSource>();
		// Screens are canvas children and start hidden unless told otherwise.
		GameObject Screen(string name, bool active = false) => Make(name, parent: canvas, active: active);
		var gameOver = Screen("Game Over");
		var levelComplete = Screen("Level Complete");
		var objectiveScreen = Screen("Objective Screen");

		// Tagged Player and left at the origin, since its position is never set.
		var player = Make("Player", "Player");
		player.AddComponent<Animator>();
		player.AddComponent<CharacterController>();
		player.AddComponent<BoxCollider>();
		player.AddComponent<SpidermanHandler>();
		player.AddComponent<AttributesHandler>().gameOver = gameOver;
		var crawl = Screen("Crawl Button", true);
		player.AddComponent<WallClimbButton>().crawlButton = crawl.AddComponent<Button>();
		// Hand, foot and body are trigger children of the player, each with its own tag and a
		// DealDamageHandler; the tests expect only hand and foot hits to count.
		foreach (var (name, tag) in new[] { ("Hand", "Player Hand"), ("Foot", "Player Foot"), ("Body", "Player Body") })
			Trigger(Make(name, tag, player)).AddComponent<DealDamageHandler>();
		Trigger(Make("Enemy Range", parent: player)).AddComponent<EnemyDetection>();

		var master = Make("Level Master");
		var levels = master.AddComponent<LevelHandler>();
		levels.levelCompleteScreen = levelComplete;
		// Level 1 to Level 6 sit at indexes 0 to 5 and all start hidden; the objectives follow the
		// same numbering under the objective screen.
		levels.levels = Enumerable.Range(1, 6).Select(i => Make("Level " + i, parent: master, active: false)).ToArray();
		levels.objectives = Enumerable.Range(1, 6).Select(i => Make("Objective " + i, parent: objectiveScreen, active: false)).ToArray();
		levels.objectiveScreen = objectiveScreen;
		// Level Start shows from the first frame, unlike the other screens.
		levels.objectscreen = Screen("Level Start", true);
		levels.buttonClip = click;
		levels.playerr = player;
		levels.swapeimage = Screen("Swipe Hint");
		levels.powerimage = Screen("Power Image");

		var objective = Make("Objective");
		Trigger(objective);
		// The Objective carries its minimap marker on itself, while the Checkpoint's marker sits
		// on a child.
		objective.AddComponent<bl_MiniMapItem>();
		objective.AddComponent<ObjectiveGetHandler>();

		// The pause, level complete and game over scripts all sit on the Canvas, which is why the
		// tests tap Canvas for their buttons.
		var pause = canvas.AddComponent<PauseHandler>();
		pause.pauseMenu = Screen("Pause Menu");
		pause.buttonClip = click;
		var complete = canvas.AddComponent<LevelCompleteHandler>();
		complete.levelCompleteScreen = levelComplete;
		complete.levelMaster = master;
		complete.objectives = objectiveScreen;
		complete.objectiveGet = objective;
		complete.buttonClip = click;
		var over = canvas.AddComponent<GameOverHandler>();
		over.gameOver = gameOver;
		over.buttonClip = click;

		// Tagged MainCamera, 5 up and 10 behind the player at the origin.
		var camera = Make("Main Camera", "MainCamera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<CameraFollow>().target = player.transform;
		var swipe = camera.AddComponent<CameraSwipeHandler>();
		swipe.spiderman = player.transform;
		swipe.cam = camera.AddComponent<Camera>();
		swipe.guideimage = Screen("Swipe Guide", true);
		// The swipe area is the right half of a 1920 by 1080 screen, x from 960 to 1920, so a
		// touch at 1500, 500 lands in it.
		ScreenArea(Make("Swipe Area", "Swipe Area", canvas), 960, 0, 1920, 1080);
		var joystick = Screen("Joystick", true);
		// The joystick takes the 400 pixel square in the lower left corner, so a touch at 100, 100
		// hits it and not the swipe area.
		ScreenArea(joystick, 0, 0, 400, 400);
		joystick.AddComponent<JoystickToSpidermanHandler>();

		var top = Make("Building Top");
		// The roof is a trigger 20 up and 40 ahead, wired to the player, the joystick and the
		// crawl button.
		top.transform.position = new Vector3(0, 20, 40);
		Trigger(top);
		var roof = top.AddComponent<BuildingTopHandler>();
		roof.spiderman = player;
		roof.joystick = joystick;
		roof.crawlButton = crawl;

		// Tagged Enemy1, at (5, 0, 10), with a spline speed of 10, a hidden gun and 3 hits to
		// kill.
		var robber = Make("Robber", "Enemy1");
		robber.transform.position = new Vector3(5, 0, 10);
		robber.AddComponent<BoxCollider>();
		robber.AddComponent<Animator>();
		robber.AddComponent<SplineController>().Speed = 10;
		robber.AddComponent<RobberHandler>().gun = Make("Gun", parent: robber, active: false);
		robber.AddComponent<EnemyHealthHandler>().totalHits = 3;

		// Tagged Dr, with its own hand Animator, a label, a health image and the Level Complete
		// screen.
		var boss = Make("Boss", "Dr");
		boss.AddComponent<BoxCollider>();
		boss.AddComponent<Animator>();
		var bossHealth = boss.AddComponent<EnemyHealthHandler1>();
		bossHealth.totalHits = 3;
		bossHealth.handanim = Make("Boss Hand", parent: boss).AddComponent<Animator>();
		bossHealth.txxt = Screen("Boss Label", true).AddComponent<Text>();
		bossHealth.enemyhealth = Screen("Boss Health", true).AddComponent<Image>();
		bossHealth.levelup = levelComplete;

		// Tagged Traffic Car, at (0, 0, 30) with spline speed 10; a trigger child in front holds
		// CarStopHandler.
		var car = Make("Car", "Traffic Car");
		car.transform.position = new Vector3(0, 0, 30);
		car.AddComponent<BoxCollider>();
		car.AddComponent<SplineController>().Speed = 10;
		car.AddComponent<ActiveInactiveHandler>();
		Trigger(Make("Car Front", parent: car)).AddComponent<CarStopHandler>();

		var checkpoint = Make("Checkpoint");
		Trigger(checkpoint);
		// The renderer gives the tests a part they expect to see switched off.
		checkpoint.AddComponent<MeshRenderer>();
		Make("Checkpoint Marker", parent: checkpoint).AddComponent<bl_MiniMapItem>();
		checkpoint.AddComponent<LevelCheckpointHandler>();

		var cameraCollider = Make("Camera Collider");
		// Transform positions are world positions, so the Camera Target child sits at (0, 2, -2)
		// wherever the player is, and Camera Origin records the collider's start at (0, 3, -6) as
		// the place the tests expect it to return to.
		cameraCollider.transform.position = new Vector3(0, 3, -6);
		Trigger(cameraCollider);
		var mover = cameraCollider.AddComponent<MoveCameraColliderHandler>();
		mover.cameraTarget = Make("Camera Target", parent: player).transform;
		mover.cameraTarget.position = new Vector3(0, 2, -2);
		mover.originalPosition = Make("Camera Origin").transform;
		mover.originalPosition.position = cameraCollider.transform.position;
	}
}
