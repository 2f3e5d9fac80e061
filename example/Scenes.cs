/*
 * Builds the MainMenu and GamePlay scenes as builders that Register hands to the host, which runs
 * one whenever that scene loads. MainMenu makes a sound controller, a canvas with hidden panels,
 * ten locked level buttons with three hidden stars each, and a hidden loading image. GamePlay
 * makes a canvas with hidden panels and shared texts, three hidden stars, two cameras, a timer,
 * and a level manager with ten inactive level roots that Level fills. Panel and Label record what
 * they create in panels and texts, and each builder clears those lists first, so show reads only
 * the scene last built.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// Builds the scenes "MainMenu" and "GamePlay" in code, as Unity would load them from the project:
// the objects, tags, components and the fields the scripts read. No art.
public static class Scenes
{
	/// <summary>
	/// Sizes both the menu's button array and the level manager's LevelList, so the two scenes
	/// agree on how many levels there are.
	/// </summary>
	public const int Levels = 10;
	/// <summary>
	/// Each stop gets four pick boxes, four drop boxes, two indicators, two passengers and two drop
	/// points.
	/// </summary>
	public const int Stops = 5;

	// What the play script's show command reads, for the scene last built.
	public static readonly List<Text> texts = new List<Text>();
	public static readonly List<GameObject> panels = new List<GameObject>();
	/// <summary>
	/// Each builder resets whichever of these two arrays its scene lacks, so show prints star and
	/// lock lines only in the matching scene.
	/// </summary>
	public static Button[] levelButtons = new Button[0];
	public static Image[] stars = new Image[0];

	public static void Register()
	{
		// Register must run before MainMenu is loaded, because the host's swap looks the name up
		// in its table and throws KeyNotFoundException for a name that was never registered.
		Host.RegisterScene("MainMenu", MainMenu);
		Host.RegisterScene("GamePlay", GamePlay);
	}

	static void MainMenu()
	{
		// The swap has already removed the previous scene's objects, and clearing here keeps those
		// stale entries out of the lists.
		texts.Clear();
		panels.Clear();
		GameObject soundObject = Make("SoundController", null);
		SoundController sound = soundObject.AddComponent<SoundController>();
		// Two sources are added: one for looping music and one for one-shot effects.
		sound.audioLoop = soundObject.AddComponent<AudioSource>();
		sound.audioPlayOneShoot = soundObject.AddComponent<AudioSource>();
		// Each name here is both a SoundController field set by reflection and the clip's own
		// name, which the audio stub prints when the clip plays.
		foreach (string clip in new[] { "menuMusic", "btnClickSound", "ingameMusic", "gameOverMusic", "gameComplete", "bussCollisionSound", "bussStopMusic" })
			Set(sound, clip, new AudioClip { name = clip });

		GameObject canvas = Make("Canvas", null);
		UI_Controller ui = canvas.AddComponent<UI_Controller>();
		ui.levelSelection = Panel("LevelSelection", canvas.transform);
		ui.settings_click = Panel("SettingsPanel", canvas.transform);
		ui.exitPanel = Panel("ExitPanel", canvas.transform);

		// The panel is inactive, so this controller is not woken until the panel is activated.
		LevelController levels = ui.levelSelection.AddComponent<LevelController>();
		levels.imgOn = new Sprite { name = "LevelOn" };
		stars = new Image[0];
		// The same array object serves as both levelsList and levelButtons, so any change the
		// controller makes to a button is what show prints.
		levelButtons = levels.levelsList = new Button[Levels];
		for (int i = 0; i < Levels; i++)
		{
			GameObject button = Make("Level" + (i + 1), ui.levelSelection.transform);
			button.AddComponent<Image>();
			levelButtons[i] = button.AddComponent<Button>();
			levelButtons[i].interactable = false;
			Label("Text", button.transform);
			// The names star1 to star3 matter, because show finds these images through FindChild
			// and counts the enabled ones.
			for (int j = 1; j <= 3; j++)
				Make("star" + j, button.transform).AddComponent<Image>().enabled = false;
		}
		levels.Loading_img = Make("LoadingImage", ui.levelSelection.transform, false);
		Image bar = Make("LoadingBar", levels.Loading_img.transform).AddComponent<Image>();
		bar.fillAmount = 0;
		levels.loadingBar = bar.transform;
		levels.TextIndicator = Label("LoadingPercent", levels.Loading_img.transform).transform;
		Text loading = Label("LoadingText", levels.Loading_img.transform);
		loading.text = "Loading...";
		// The loading text is also inactive in its own right, so it stays hidden when the loading
		// image is shown until something activates it.
		loading.gameObject.SetActive(false);
		levels.TextLoading = loading.transform;
		// The value is passed as a float. If its type doesn't fit the field, SetValue throws
		// ArgumentException.
		Set(levels, "speed", 50f);
	}

	static void GamePlay()
	{
		texts.Clear();
		panels.Clear();
		levelButtons = new Button[0];
		// These stars are children of the game complete panel, so show counts them only while that
		// panel is active.
		stars = new Image[3];
		GameObject canvas = Make("Canvas", null);
		Transform c = canvas.transform;
		UI_Controller ui = canvas.AddComponent<UI_Controller>();
		UIManager hud = canvas.AddComponent<UIManager>();
		ui.gameOver = Panel("GameOverPanel", c);
		ui.gameComplete = Panel("GameCompletePanel", c);
		ui.settings_click = Panel("SettingsPanel", c);
		ui.exitPanel = Panel("ExitPanel", c);
		hud.ControllPannel = Panel("ControllPanel", c);
		hud.PausePanel = Panel("PausePanel", c);
		hud.leftRightPanel = Panel("LeftRightPanel", c);

		// One set of these four texts is shared by every level's bus.
		Text target = Label("TargetText", c), lives = Label("LivesText", c), countdown = Label("CountdownText", c), money = Label("MoneyText", c);
		GameObject fade = Make("FadeImage", c, false);
		fade.AddComponent<Image>();
		for (int k = 0; k < 3; k++)
		{
			stars[k] = Make("Star" + (k + 1), ui.gameComplete.transform).AddComponent<Image>();
			stars[k].enabled = false;
		}

		GameObject mainCamera = Make("MainCamera", null), stopCamera = Make("BusStopCamera", null, false);
		hud.timer = Make("Timer", null);
		TimeController clock = hud.timer.AddComponent<TimeController>();
		clock.timer = 120;
		clock.timeText = Label("TimeText", c);

		LevelManager manager = Make("LevelManager", null).AddComponent<LevelManager>();
		// Level n is stored at index n - 1. The roots start inactive, so none of their behaviours
		// wake or update until a root is activated.
		manager.LevelList = new GameObject[Levels];
		for (int n = 1; n <= Levels; n++)
		{
			GameObject root = manager.LevelList[n - 1] = Make("Level" + n, manager.transform, false);
			checkPoint bus = Level(root.transform);
			bus.MainCamera = mainCamera;
			bus.BusStopCamera = stopCamera;
			bus.Image = bus.fadeImage = fade;
			bus.timer_text = countdown;
			bus.lifves_text = lives;
			bus.moneyText = money;
			bus.target_money_text = target;
			// The target grows by ten per level: level 1 needs 10 and level 10 needs 100.
			bus.targetMoney = bus.target_money_show = 10 * n;
			bus.img1 = stars[0].gameObject;
			bus.img2 = stars[1].gameObject;
			bus.img3 = stars[2].gameObject;
		}
	}

	// One level: the bus and its route of five stops along +z, a pedestrian, a barrier that costs
	// a life, an exit for passengers and a logging trigger.
	static checkPoint Level(Transform root)
	{
		// The ground is centred at z 100 and 400 long, so it spans z -100 to 300 and lies under
		// all five stops (z 10 to about 200).
		Box(Make("Ground", root, new Vector3(0, -5, 100)), new Vector3(100, 1, 400), false);

		GameObject busObject = Make("Bus", root);
		busObject.tag = "player";
		busObject.AddComponent<Rigidbody>();
		// The bus box is not a trigger, so overlapping a solid box sends OnCollisionEnter and
		// overlapping a trigger sends OnTriggerEnter.
		Box(busObject, new Vector3(2, 2, 4), false);
		checkPoint bus = busObject.AddComponent<checkPoint>();
		RayCastTesting route = busObject.AddComponent<RayCastTesting>();
		busObject.AddComponent<EVP.VehicleController>();
		busObject.AddComponent<EVP.VehicleAudio>();
		bus.timer = 120;
		bus.health = 3;
		// Ten speed steps run from 25 to 250, which stays within byte range.
		bus.speed = new byte[] { 25, 50, 75, 100, 125, 150, 175, 200, 225, 250 };
		bus.affects = Make("HitEffect", root, new Vector3(0, -20, 0));

		for (int s = 1; s <= Stops; s++)
		{
			// Stop s starts at z = 40s - 30: stop 1 is at 10 and stop 5 is at 170.
			float z = 40 * s - 30;
			for (int j = 1; j <= 4; j++)
			{
				// The first stop uses the field names pik_track_j and drop_track_j, while the
				// others use pik{s}_j and drop{s}_track_j. For stop 2 (z 50), the pick boxes sit
				// at z 52 to 58 and the drop boxes at z 72 to 78. At y -2.5 to -1.5 they stay
				// below the bus (y -1 to 1) and never touch it, but they lie above the ground's
				// top at -4.5.
				Set(route, s == 1 ? "pik_track_" + j : "pik" + s + "_" + j, Box(Make("Pick" + s + "_" + j, root, new Vector3(0, -2, z + 2 * j - 2)), new Vector3(4, 1, 2), false));
				Set(route, s == 1 ? "drop_track_" + j : "drop" + s + "_track_" + j, Box(Make("Drop" + s + "_" + j, root, new Vector3(0, -2, z + 2 * j + 18)), new Vector3(4, 1, 2), false));
			}
			for (int k = 0; k < 2; k++)
			{
				// Indicators are numbered 2s - 1 and 2s; for stop 3 that gives 5 and 6. They sit
				// at z + 3 and z + 23 and start inactive.
				GameObject indicator = Make("Indicator" + (2 * s - 1 + k), root, new Vector3(0, 0, z + 3 + 20 * k), false);
				indicator.AddComponent<MeshRenderer>();
				indicator.AddComponent<DestinationIndicator>();
				Set(route, "indicator_" + (2 * s - 1 + k), indicator);
			}
			GameObject[] passengers = new GameObject[2], dropPoints = new GameObject[2];
			for (int k = 0; k < 2; k++)
			{
				// Passengers are trigger boxes at x -0.5 and 0.5, ten past the stop; for stop 1
				// that is z 20.
				passengers[k] = Box(Make("Passenger" + s + "_" + (k + 1), root, new Vector3(k - 0.5f, 0, z + 10)), new Vector3(1, 2, 1), true);
				passengers[k].tag = "public";
				passengers[k].AddComponent<Animator>();
				passengers[k].AddComponent<AMINATIONController>();
				dropPoints[k] = Make("DropPoint" + s + "_" + (k + 1), root, new Vector3(5 + 2 * k, 0, z + 30));
			}
			// The first stop uses the names Public and Drop_CreationPoint1, while the others use
			// Public_s and Drop{s}_CreationPoint{s}.
			Set(bus, s == 1 ? "Public" : "Public_" + s, passengers);
			Set(bus, s == 1 ? "Drop_CreationPoint1" : "Drop" + s + "_CreationPoint" + s, dropPoints);
			Set(bus, "pikUp_" + s + "_Reset_Position", Make("PickUpReset" + s, root, new Vector3(0, 0, z + 10)));
			Set(bus, "bus_reset_drop" + s, Make("DropReset" + s, root, new Vector3(0, 0, z + 30)));
		}

		GameObject walker = Make("Pedestrian", root, new Vector3(12, 0, 30));
		walker.tag = "Man";
		walker.AddComponent<Animator>();
		// A CharacterController is a solid box, so when it touches the bus, both objects get
		// OnCollisionEnter.
		Box(walker, new Vector3(1, 2, 1), false, true);
		Walking_Person person = walker.AddComponent<Walking_Person>();
		person.agent = walker.AddComponent<NavMeshAgent>();
		person.destinations = new[] { Make("WaypointA", root, new Vector3(12, 0, 20)).transform, Make("WaypointB", root, new Vector3(12, 0, 60)).transform };
		person.player = busObject;

		Box(Make("Barrier", root, new Vector3(-12, 0, 30)), new Vector3(2, 2, 2), true).tag = "HealthDemage";
		Box(Make("ExitPoint", root, new Vector3(-12, 0, 80)), new Vector3(2, 2, 2), true).AddComponent<ExitPoint>();
		// This trigger spans z 4.5 to 5.5, so the bus at z 0 (spanning -2 to 2) does not touch it
		// at the start.
		Box(Make("TestingCollision", root, new Vector3(0, 0, 5)), new Vector3(4, 2, 1), true).AddComponent<TestingCollision>();
		return bus;
	}

	static GameObject Make(string name, Transform parent, bool active = true)
	{
		return Make(name, parent, Vector3.zero, active);
	}

	static GameObject Make(string name, Transform parent, Vector3 position, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		// New objects are already active, so SetActive(true) wakes nothing here. During a scene
		// build, the host also holds back waking until the builder ends.
		go.SetActive(active);
		return go;
	}

	static GameObject Box(GameObject go, Vector3 size, bool trigger, bool character = false)
	{
		// CharacterController derives from Collider, so both branches yield a box whose size and
		// trigger flag can be set.
		Collider box = character ? go.AddComponent<CharacterController>() : go.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static GameObject Panel(string name, Transform canvas)
	{
		GameObject panel = Make(name, canvas, false);
		panels.Add(panel);
		return panel;
	}

	static Text Label(string name, Transform parent)
	{
		Text text = Make(name, parent).AddComponent<Text>();
		texts.Add(text);
		return text;
	}

	// Sets a field by name, private ones included, as Unity's serializer does.
	static void Set(object target, string field, object value)
	{
		// GetField gives null for a name the type lacks, so SetValue then throws
		// NullReferenceException and stops the build.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
