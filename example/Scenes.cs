// The host's part of the scenes: each is built in code from plain placeholder objects with the names,
// components, parents and positions that the scripts look up. There is no art: textures and sounds are
// blank placeholders.
using UnityEngine;

public static class Scenes {
	public static void Register() {
		Host.scenes["NewMenu"] = NewMenu;
		Host.scenes["loading"] = LoadingScreen;
		Host.scenes["MainGame"] = MainGame;
		Host.scenes["LevelFail"] = LevelFailScreen;
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// A GUI texture at (x, y) as fractions of the screen, with its designed size in pixels.
	static GUITexture Gui(string name, Transform parent, float x, float y, float width, float height) {
		var o = Make(name, parent, x, y);
		o.transform.localScale = Vector3.zero;
		var texture = o.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	static GUIText Text(string name, float x, float y) => Make(name, null, x, y).AddComponent<GUIText>();

	// The title menu and the garage; HighwayMenu sits on the camera.
	static void NewMenu() {
		var camera = Make("Main Camera", null, 0, 2, -10);
		camera.AddComponent<Camera>();
		var menu = camera.AddComponent<HighwayMenu>();
		menu.cam3a = Make("cam3a", null, 0, 2, -10).transform;
		menu.cam4a = Make("cam4a", null, 0, 1.5f, -5).transform;
		menu.dummypos1 = Make("dummypos1", null, -8, 0, 0).transform;
		menu.dummypos2 = Make("dummypos2", null, 8, 0, 0).transform;
		menu.dummypos3 = Make("dummypos3").transform;
		menu.PoliceCars = new GameObject[7];
		for (int i = 0; i < menu.PoliceCars.Length; i++) {
			menu.PoliceCars[i] = Make("PoliceCar" + i, null, 0, 0, 30);
			menu.PoliceCars[i].AddComponent<objectRotation>();
		}
		menu.singleShotSound = Make("singleShotSound");
		menu.singleShotSound.AddComponent<AudioSource>();
		menu.CarSwap = new AudioClip { name = "CarSwap" };
		menu.sirenSingle = new AudioClip { name = "sirenSingle" };
		menu.carbuyorplay = new AudioClip { name = "carbuyorplay" };

		menu.MenuPage = Make("MenuPage");
		menu.Menu = Make("Menu", menu.MenuPage.transform);
		menu.Setting = Make("Setting", menu.MenuPage.transform);
		Gui("TEX_MenuBG", menu.MenuPage.transform, 0, 0, 1280, 480);
		Gui("TEX_Title", menu.Menu.transform, 0.3f, 0.75f, 512, 128);
		Gui("BTN_Play", menu.Menu.transform, 0.1f, 0.5f, 256, 64);
		Gui("BTN_MoreGame", menu.Menu.transform, 0.1f, 0.35f, 256, 64);
		Gui("BTN_Setting", menu.Menu.transform, 0.1f, 0.2f, 256, 64);
		Gui("Tex_Setting", menu.Setting.transform, 0.55f, 0.15f, 448, 320);
		var sound = Gui("BTN_SSound", menu.Setting.transform, 0.6f, 0.5f, 128, 64).gameObject.AddComponent<SoundController>();
		sound.soundON = new Texture2D { name = "soundON" };
		sound.soundOff = new Texture2D { name = "soundOff" };
		Gui("BTN_SMoreGame", menu.Setting.transform, 0.6f, 0.3f, 256, 64);
		Gui("BTN_SClose", menu.Setting.transform, 0.85f, 0.65f, 64, 64);
		Gui("TEX_Fade", null, 0, 0, 1280, 720).color.a = 0;

		Gui("UpgradeTitle", null, 0.35f, 0.85f, 384, 64);
		Gui("availablemoney_gui", null, 0.02f, 0.85f, 256, 64);
		menu.AvailableMoney_txt = Text("AvailableMoney_txt", 0.04f, 0.88f);
		Gui("costbox_gui", null, 0.4f, 0, 256, 64);
		menu.carCost_txt = Text("carCost_txt", 0.42f, 0.08f);
		Gui("prevarrow", null, 0, 0.5f, 96, 96);
		Gui("nextarrow", null, 0, 0.5f, 96, 96);
		Gui("buyCar_gui", null, 0.75f, 0, 192, 64);
		Gui("play_gui", null, 0.75f, 0, 192, 64);
	}

	static void LoadingScreen() {
		Make("Loading").AddComponent<Loading>();
		Gui("loadingBg", null, 0, 0, 1280, 480);
	}

	// The road: pieces Turn0 to Turn7 along x, each holding its trigger PathTrigger<i> and its end
	// marker p<i>; only Turn0 is laid, after the start piece, and the others wait out of sight.
	static void MainGame() {
		const float roadY = -0.2215651f, roadZ = -20.74515f;
		var paths = Make("AllPaths").AddComponent<AllPaths>();
		paths.StartPathh = Make("StartPath", null, -100, roadY, roadZ);
		paths.AllPaths_go = new GameObject[8];
		paths.PathTriggers_go = new GameObject[8];
		paths.P_go = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			float x = i == 0 ? 0 : -1000;
			var turn = paths.AllPaths_go[i] = Make("Turn" + i, null, x, roadY, roadZ);
			var trigger = paths.PathTriggers_go[i] = Make("PathTrigger" + i, turn.transform, x + 10, roadY, roadZ);
			trigger.AddComponent<Collider>();
			trigger.AddComponent<PathChanger>();
			paths.P_go[i] = Make("p" + i, turn.transform, x + 100, roadY, roadZ);
		}

		// The car code that drives the car is not among these scripts: it starts at speed.
		var car = Make("PoliceCar", null, -50, 0, roadZ);
		car.tag = "Player";
		car.AddComponent<Collider>();
		car.AddComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
		car.AddComponent<KillingThief>();

		var camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		var follow = camera.AddComponent<camfollow>();
		follow.target = car.transform;
		follow.camoffSet = new Vector3(0, 8.1f, 12);
		follow.camlookAt = new Vector3(20, -180, 0);

		var road = Make("RoadSurface", null, 0, roadY, roadZ);
		road.AddComponent<Renderer>().materials = new[] { new Material { name = "asphalt" }, new Material { name = "lines", mainTextureOffset = new Vector2(0.5f, 0) } };
		var scroll = road.AddComponent<DallelixTextureMovement>();
		scroll.indexValue = 1;
		scroll.front = true;

		var mover = Make("ThiefCar", null, -40, 0, roadZ - 4).AddComponent<arjwayCheck>();
		mover.speed = 8;
		mover.targettolook = car;
		mover.waypoints = new Transform[3];
		for (int i = 0; i < mover.waypoints.Length; i++)
			mover.waypoints[i] = Make("waypoint" + i, null, -20 + 30 * i, 0, roadZ - 4 + 4 * (i % 2)).transform;
	}

	// The fail screen: LevelFail on the camera, and "play" in front of it.
	static void LevelFailScreen() {
		var camera = Make("Main Camera", null, 0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<LevelFail>();
		Make("play", null, 0, -2, 0).AddComponent<Collider>().radius = 1;
	}
}
