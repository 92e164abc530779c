// The host's part: Unity's scenes are not here, so each scene is built in code and registered with the stand-in engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static readonly Dictionary<string, GameObject> Built = new Dictionary<string, GameObject>();

	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Menu", Menu);
		foreach(GameMode mode in Enum.GetValues(typeof(GameMode)))
			Engine.AddScene(mode.ToString(), () => Level(mode));
		Engine.AddScene("Track", Track);
	}

	// The inspector: sets a serialized field, private ones too.
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if(parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		Built[name] = go;
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component
	{
		return Make(name, parent, active, tag).AddComponent<T>();
	}

	static GameObject Panel(string name, GameObject parent = null, bool active = true)
	{
		return Add<UIPanel>(name, parent, active).gameObject;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Add<UILabel>(name, parent);
	}

	static Camera Cam(string name, string tag, bool enabled)
	{
		Camera cam = Add<Camera>(name, null, true, tag);
		cam.enabled = enabled;
		cam.cullingMask = ~(1 << Layers.UI);
		return cam;
	}

	public static void Splash()
	{
		ShowIntro intro = Add<ShowIntro>("Intro");
		GameObject[] screens = Enumerable.Range(0, 3).Select(i => Panel("Screen" + i, intro.gameObject)).ToArray();
		foreach(GameObject screen in screens)
			screen.GetComponent<UIPanel>().alpha = 0;
		Set(intro, "screens", screens);
	}

	public static void Menu()
	{
		GameSettings settings = Add<GameSettings>("GameSettings");
		settings.abstractObject = Managers();
		settings.modeScenes = Enum.GetValues(typeof(GameMode)).Cast<GameMode>().Select(mode => new ModeScene {
			mode = mode,
			largerScoreIsBetter = mode != GameMode.TimeTrial,
			scenes = new[] { new Scene { sceneName = mode.ToString(), android_leaderboardId = "lb_" + mode, old_android_leaderboardId = "old_lb_" + mode } }
		}).ToArray();

		MenuUIs ui = Add<MenuUIs>("MenuUIs");
		ui.syncingProfile = Make("Syncing", ui.gameObject, false);
		ui.askSyncWindow = Make("AskSync", ui.gameObject, false);
		ui.wrongUserWindow = Make("WrongUser", ui.gameObject, false);
		Label("Money", null).gameObject.AddComponent<MoneyCount>();

		Garage garage = Add<Garage>("Garage");
		garage.priceLabel = Label("Price", garage.gameObject);
		Add<ChangeCar>("PrevCar", garage.gameObject).button = ChangeCar.ButtonType.Prev;
		Add<ChangeCar>("NextCar", garage.gameObject).button = ChangeCar.ButtonType.Next;

		MsgWindow msg = Add<MsgWindow>("MsgWindow");
		msg.window = Make("MsgWindowPanel", msg.gameObject, false);
		msg.titleLabel = Label("MsgTitle", msg.window);
		msg.msgLabel = Label("MsgText", msg.window);

		// IABSkus instantiates it directly: an active prefab under an inactive holder gives active items.
		IABSkuInfo product = Add<IABSkuInfo>("Product", Make("Prefabs", null, false));
		product.titleLabel = Label("ProductTitle", product.gameObject);
		product.priceLabel = Label("ProductPrice", product.gameObject);
		GameObject store = Make("Store", null, false);
		store.AddComponent<UIGrid>();
		IABSkus skus = store.AddComponent<IABSkus>();
		Set(skus, "productPrefab", product.gameObject);
		Set(skus, "loadingProducts", Make("LoadingProducts", null, false));

		Cam("MenuCamera", "MainCamera", true).gameObject.AddComponent<GetResolution>();
	}

	// The prefab of the objects kept across scenes: GameSettings instantiates it once.
	static GameObject Managers()
	{
		GameObject root = Make("Managers", null, false);
		root.AddComponent<DontDestroy>();
		GameManager game = Add<GameManager>("GameManager", root);
		game.menuSoundtrack = Make("Soundtrack", game.gameObject);
		game.menuSoundtrack.AddComponent<AudioSource>();
		game.menuSoundtrack.AddComponent<ChangeAudioState>().isSoundtrack = true;
		AdManager ads = Add<AdManager>("AdManager", root);
		Set(ads, "chartbootInitObj", Make("ChartboostInit", ads.gameObject, false));
		Add<SyncManager>("SyncManager", root);
		Add<GameServices>("GameServices", root);
		Add<GameServicesListener>("GameServicesListener", root);
		Add<Analytics>("Analytics", root);
		Add<IABManager>("IABManager", root);
		CarPrefabs cars = Add<CarPrefabs>("CarPrefabs", root);
		cars.cars.items = new[] { CarPrefab(CarName.Sirocco, 0, cars.gameObject), CarPrefab(CarName.Corsa, 150000, cars.gameObject) };
		return root;
	}

	static GameObject CarPrefab(CarName name, long price, GameObject parent)
	{
		GameObject car = Make(name.ToString(), parent, false, "Player");
		car.AddComponent<Vehicle>().car = new Car { _name = name, price = price };
		car.AddComponent<CarControl>().CenterOfMass = Make("CenterOfMass", car).transform;
		car.AddComponent<CarSettings>();
		car.AddComponent<CarSound>();
		car.AddComponent<CarVisuals>();
		car.AddComponent<ObjectRecorder>();
		car.AddComponent<TrackingCarInfo>();
		car.AddComponent<Rigidbody>();
		Make("HITTEXT", car).transform.localPosition = new Vector3(0, 1.5f, 0);
		Add<Collider>("Body", car, true, "Car");
		return car;
	}

	public static void Level(GameMode mode)
	{
		// The level's countdown; a time trial counts up from 0.
		float time = mode == GameMode.TimeTrial ? 0 : 20;
		Add<LevelSettings>("LevelSettings").settings = new Settings {
			mode = mode, sceneName = "Track", time = time, laps = 2, levelPrefabs = new GameObject[0], aiList = new GameObject[0]
		};
		Add<CachedComponents>("CachedComponents");
		Add<LevelManager>("LevelManager").time = time;
		Add<AudioSource>("TimerSound", null, true, "TimerSound");

		Camera main = Cam("MainCamera", "MainCamera", true);
		main.gameObject.AddComponent<CamSmoothFollow>();
		Add<CameraControl>("CameraControl").cameras = new[] { main, Cam("HoodCamera", "MainCamera", false) };
		Camera uiCamera = Add<Camera>("UICamera");
		uiCamera.cullingMask = 1 << Layers.UI;

		LevelUIs ui = Add<LevelUIs>("HUD");
		GameObject hud = ui.gameObject;
		ui.tapToPlay = TapToPlayPanel("TapToPlay", hud, true);
		ui.reviveWindow = Make("ReviveWindow", hud, false);
		Add<Revive>("Revive", ui.reviveWindow);
		Label("RevivePrice", ui.reviveWindow).gameObject.AddComponent<RevivePrice>();
		ui.gameOverWindow = Make("GameOverWindow", hud, false);
		Add<RestartLevel>("Restart", ui.gameOverWindow);
		Add<SwitchLevel>("BackToMenu", ui.gameOverWindow);
		ui.loadingWindow = Make("LoadingWindow", hud, false);
		ui.signIcons = new[] { Add<UISprite>("SignLeft", hud, false).gameObject, Add<UISprite>("SignRight", hud, false).gameObject };

		// The timer is there from the level's start, behind tap-to-play; the in-game panel wakes at the tap, once the car
		// that MphText takes in its Awake is spawned.
		Timer timer = Label("Timer", hud).gameObject.AddComponent<Timer>();
		timer.icon = Add<UISprite>("TimerIcon", hud, false).gameObject;
		GameObject ingame = ui.ingamePanel = Make("Ingame", hud, false);
		ui.controls = Enum.GetValues(typeof(Control)).Cast<Control>().Select(c => Make("Controls" + c, ingame, c == GameManager.Instance.ctrl)).ToArray();
		SetGameMode setMode = Add<SetGameMode>("SetGameMode", hud);
		setMode.timer = timer.icon;
		setMode.distance = Make("Distance", ingame, false);
		GameObject timeText = Panel("TimeText", ingame);
		Label("TimeTextLabel", timeText);
		timeText.AddComponent<TimeText>();
		Label("Speed", ingame).gameObject.AddComponent<MphText>();
		Label("PassedCars", ingame).gameObject.AddComponent<PassedCars>();
		Label("Laps", ingame).gameObject.AddComponent<TrialLapsUI>();
		Label("BestTime", ingame).gameObject.AddComponent<BestTimeUI>();
		Add<SwitchCamera>("SwitchCamera", ingame);

		GameObject pausePanel = TapToPlayPanel("PausePanel", hud, false);
		GameObject optionsPanel = Make("OptionsPanel", hud, false);
		WindowOpenClose pause = Add<WindowOpenClose>("Pause", ingame);
		Set(pause, "panel", pausePanel);
		WindowOpenClose options = Add<WindowOpenClose>("Options", pausePanel);
		Set(options, "window", WindowOpenClose.Window.Options);
		Set(options, "panel", optionsPanel);
		Set(options, "self", pausePanel);
		WindowOpenClose optionsBack = Add<WindowOpenClose>("OptionsBack", optionsPanel);
		Set(optionsBack, "close", true);
		Set(optionsBack, "panel", pausePanel);
		Set(optionsBack, "self", optionsPanel);
		Add<RestartLevel>("PauseRestart", pausePanel);
		Add<SwitchLevel>("PauseQuit", pausePanel);

		Panel("IntroPanel", hud).AddComponent<Intro>();
		GameObject hit = Panel("HitText", hud);
		Label("HitTextLabel", hit);
		hit.AddComponent<UIPlaySound>();
		hit.AddComponent<UIFollowTarget>();
		HitText hitText = hit.AddComponent<HitText>();
		hitText.clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		hitText.outstanding = Panel("Outstanding", hud);
		hitText.excellent = Panel("Excellent", hud);
		hitText.perfect = Panel("Perfect", hud);
		foreach(GameObject praise in new[] { hitText.outstanding, hitText.excellent, hitText.perfect })
			praise.GetComponent<UIPanel>().alpha = 0;
	}

	static GameObject TapToPlayPanel(string name, GameObject parent, bool active)
	{
		GameObject panel = Panel(name, parent, active);
		Add<TapToPlay>(name + "Button", panel);
		return panel;
	}

	// The track every level adds: the tagged objects the level's scripts look for.
	public static void Track()
	{
		Make("Spawn", null, true, "Respawn");
		Make("AISpawn0", null, true, "AISpawnpoint").transform.position = new Vector3(-3, 0, 0);
		Make("AISpawn1", null, true, "AISpawnpoint").transform.position = new Vector3(3, 0, 0);
		for(int i = 2; i >= 0; i--)
			Set(Add<Checkpoint>(i.ToString(), null, true, "Checkpoint"), "times", new List<CarThreshold> { new CarThreshold { carName = CarName.Corsa, val = 8 } });
		GameObject waypoints = Make("Waypoints");
		waypoints.AddComponent<WaypointParent>();
		for(int i = 0; i < 4; i++)
			Add<Waypoint>("Waypoint" + i, waypoints).transform.position = new Vector3(0, 0, 50 * i);
		GameObject signs = Make("Signs", null, true, "SignParent");
		for(int i = 0; i < 2; i++)
			Set(Add<Sign>("Sign" + i, signs), "sign", (SignType)i);
		Add<Skidmarks>("Skidmarks", null, true, "Skidmarks");
		Make("PlayerRadar", null, true, "PlayerRadar");
		Make("GhostRadar", null, true, "GhostRadar");
		Cam("FinishCamera", "FinishCam", false);
		if(GameManager.Instance.gameMode != GameMode.Arena)
			return;
		Add<ArrowTrigger>("Arrow", null, true, "ArrowObject").gameObject.AddComponent<UIPlaySound>();
		Make("ArrowRadar", null, true, "ArrowRadar");
		GameObject spawns = Make("ArrowSpawns");
		foreach(float z in new[] { 50f, 120f, 140f, 300f })
			Make("ArrowSpawn" + z, spawns).transform.position = new Vector3(0, 0, z);
		ArenaManager arena = Add<ArenaManager>("ArenaManager");
		Set(arena, "firstSpawnPoint", Make("FirstArrowSpawn").transform);
		Set(arena, "arrowSpawnParent", spawns.transform);
		Built["FirstArrowSpawn"].transform.position = new Vector3(0, 0, 20);
	}
}
