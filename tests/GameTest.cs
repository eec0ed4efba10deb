using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with a new data folder, in the empty level scene 3 of nine.
public abstract class GameTest {
	protected GameTest() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.levelCount = 9;
		Host.scene = null;
		Host.quit = false;
		Host.Load(3);
		Input.mouseButton = false;
		Input.touches = new Touch[0];
		Host.Frame(0.02f);
		StaticVariables.gaV3 = new GoogleAnalyticsV3();
		StaticVariables.player = Player.Standart;
		StaticVariables.screen = Screen.Play;
		StaticVariables.openNewObject = false;
		StaticVariables.countReplayOnLevel = 0;
		StaticVariables.timeRemainingUntilTheNewCase = 0;
		ProgressLoader.Download();
		LevelLoader.Download();
	}

	protected static void Run(float seconds) {
		for(int i = Mathf.RoundToInt(seconds / 0.02f); i > 0; i--) Host.Frame(0.02f);
	}

	// A tap at a world point, the camera standing at the origin.
	protected static void Tap(float x, float y) {
		Input.mousePosition = new Vector3(400 + 80 * x, 240 + 80 * y, 0);
		Input.mouseButton = true;
		Host.Frame(0.02f);
		Input.mouseButton = false;
		Host.Frame(0.02f);
	}

	protected static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	protected static T Add<T>(GameObject go, params object[] fields) where T : Component, new() {
		return Host.Set(go.AddComponent<T>(), fields);
	}

	protected static GameObject Gui(string name, float x, float y) {
		GameObject go = Obj(name, x, y);
		go.layer = 5;
		go.AddComponent<Collider2D>();
		return go;
	}

	protected static GameObject MainCamera(float speed) {
		GameObject cam = Obj("Main Camera");
		cam.AddComponent<Camera>();
		Add<Animator>(Obj("Waves", 0, 0, cam.transform));
		Add<AnimationCamera>(cam, "speedOn3Min", new AnimationCurve(new Keyframe(0, speed)));
		return cam;
	}

	protected static void Sea() {
		Add<EditorStaticVariables>(Obj("Sea"), "waterLevel", 0f, "quietArea", 0.2f, "ro", 1f);
	}

	protected static T Bottle<T>(GameObject go, bool still = false) where T : Component, new() {
		Add<Rigidbody2D>(go, "isKinematic", still);
		Add<ParticleSystem>(Obj("Bubbles", 0, 0, go.transform));
		return Add<T>(go, "F", 60f, "V", 5f, "bottleVolume", 1f, "fillingRate", 0.5f, "devastationRate", 0.5f);
	}

	protected static MainMenuLogic MainMenu() {
		MainMenuLogic menu = null;
		Host.Build(() => menu = Add<MainMenuLogic>(Obj("MainMenuLogic"), "hide", new Color(0.3f, 0.3f, 0.3f),
			"standartB", Add<Image>(Obj("S")), "longB", Add<Image>(Obj("L")), "bigB", Add<Image>(Obj("B"))));
		return menu;
	}

	protected static Menu MenuCanvas() {
		Menu menu = null;
		Host.Build(() => {
			Obj("Main Camera").AddComponent<Camera>();
			GameObject canvas = Obj("Menu");
			canvas.AddComponent<Canvas>();
			canvas.AddComponent<Animator>();
			menu = Add<Menu>(canvas, "_text", Add<Text>(Obj("Score")), "gameover", Add<Text>(Obj("Best")));
		});
		return menu;
	}

	protected static PlayerController MeetSeagull(Player player, float bottleY, float seagullX) {
		StaticVariables.player = player;
		Host.Load(3);
		PlayerController bottle = null;
		Host.Build(() => {
			Sea();
			bottle = Bottle<PlayerController>(Obj("Bottle", 2, bottleY), true);
			GameObject gull = Obj("Seagull", seagullX, 0.5f);
			gull.AddComponent<SpriteRenderer>();
			Add<Animator>(Obj("Wings", 0, 0, gull.transform));
			Add<SeagullBrain>(gull, "_tr", gull.transform, "eyePos", Obj("Eye", -0.3f, 0, gull.transform).transform,
				"grabPos", Obj("Claws", 0, -0.3f, gull.transform).transform, "speedX", -0.05f, "speedAttack", 10f, "distanceGrab", 0.3f);
		});
		Run(1);
		return bottle;
	}

	// A level with a still bottle at x 0 and a CaseManager whose class points stand at 10, 20, 30 and 40.
	protected static CaseIcon[] CaseScene(float chance) {
		StaticVariables.lowerBoundProbability = StaticVariables.upperBoundProbability = chance;
		Host.Load(3);
		CaseIcon[] icons = new CaseIcon[13];
		Host.Build(() => {
			Bottle<PlayerController>(Obj("Bottle", 0, 0.5f), true);
			GameObject box = Obj("Case");
			box.AddComponent<Animator>();
			box.AddComponent<CaseLogic>();
			GameObject carousel = Obj("Carousel");
			for(int i = 0; i < 13; i++)
				icons[i] = Add<CaseIcon>(Add<SpriteRenderer>(Obj("Icon" + i, i, 0, carousel.transform)).gameObject,
					"myType", i, "open", new Color(1, 1, 1), "close", new Color(0, 0, 0));
			Host.Set(icons[10], "myType", Player.Fridge);
			Host.Set(icons[11], "myType", Player.OldOldWine);
			GameObject manager = Obj("CaseManager");
			manager.AddComponent<Animator>();
			Add<CaseManager>(manager, "prefabCase", Host.Prefab(box), "prefabsIconCase", icons, "speedX", -3f,
				"easy", Obj("Easy", 10).transform, "d60", Obj("D60", 20).transform, "d100", Obj("D100", 30).transform, "d170", Obj("D170", 40).transform,
				"left", Obj("Left", -1, 0, carousel.transform).transform, "right", Obj("Right", 12, 0, carousel.transform).transform,
				"center", Obj("Center", 6, 0, carousel.transform).transform);
		});
		return icons;
	}
}
