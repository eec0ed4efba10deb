using System.IO;
using UnityEngine;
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
}
