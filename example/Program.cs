// Plays Unity's part for the game: builds each scene in code from the game's own components
// and runs it on the stand-in's frame loop, fed one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main takes a save folder as its first argument, installs Build as the scene builder on Host and
/// loads scene 0, then runs one command per input line until Host.quit is set or input ends. After
/// each line, every label in texts whose text differs from the value last seen is printed as "name:
/// text", so the output reports only changes. Build clears that registry and picks one of four
/// scene builders, which put objects together with the helpers Obj, Add, Gui and Label. Add
/// forwards alternating field names and values to Host.Set, so each scene's settings are written as
/// name strings paired with values.
/// </summary>
static class Program {
	/// <summary>
	/// Layer for clickable scene objects; the main menu's camera mask is 1 &lt;&lt; 5 = 32, which
	/// selects exactly this layer.
	/// </summary>
	const int guiLayer = 5;
	/// <summary>
	/// Each watched label mapped to the text last printed for it; null means nothing has been
	/// printed yet.
	/// </summary>
	static Dictionary<Text, string> texts = new Dictionary<Text, string>();

	static void Main(string[] args) {
		// A missing argument throws IndexOutOfRangeException; the folder is created if it is
		// absent, and its full path is kept.
		Application.persistentDataPath = Directory.CreateDirectory(args[0]).FullName;
		Application.levelCount = 9;
		Host.scene = Build;
		Host.Load(0);
		string line;
		while(!Host.quit && (line = Console.ReadLine()) != null) {
			// Runs of spaces are dropped and blank lines skipped; a command missing its arguments
			// throws, and an unknown one does nothing but still triggers the label check.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(w.Length == 0) continue;
			switch(w[0]) {
				case "wait":
					// Advances in fixed 0.02 s frames: wait 1 gives 50 frames and wait 0.1 gives
					// 5; a quit during the wait stops it early.
					for(int i = (int)Math.Round(F(w[1]) / 0.02f); i > 0 && !Host.quit; i--) Host.Frame(0.02f);
					break;
				case "down":
				case "move":
				case "up":
					// Coordinates are screen pixels; move only repositions the pointer, while down
					// and up also set the button to pressed or released.
					Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
					if(w[0] != "move") Input.mouseButton = w[0] == "down";
					break;
				case "send":
					GameObject.Find(w[1]).SendMessage(w[2]);
					break;
				case "quit":
					Application.Quit();
					break;
			}
			foreach(Text t in texts.Keys)
				if(t.text != texts[t]) {
					texts[t] = t.text;
					Console.WriteLine(t.name + ": " + t.text);
				}
		}
	}

	static float F(string s) {
		// Invariant culture keeps '.' as the decimal point in any locale; a malformed number
		// throws FormatException.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Build(int n) {
		Console.WriteLine("scene " + n);
		// Keeps the old scene's labels from being reported after the switch.
		texts.Clear();
		if(n == 0) Logo();
		else if(n == 1) MainMenu();
		else if(n == 2) Tutorial();
		else Level();
	}

	static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, float z = 0) {
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x, y and z are relative to the parent, or to
		// the world when it is null.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject go, params object[] fields) where T : Component, new() {
		// Returns the new component so calls can nest, as in Sea, where Add<SpriteRenderer>
		// supplies the object for Add<ProgressBar>.
		return Host.Set(go.AddComponent<T>(), fields);
	}

	static Text Label(string name, Transform parent) {
		Text t = Add<Text>(Obj(name, 0, 0, parent));
		texts[t] = null;
		return t;
	}

	static GameObject Gui(string name, float x, float y) {
		GameObject go = Obj(name, x, y);
		go.layer = guiLayer;
		// The collider lets a Physics2D.Raycast with the GUI layer mask hit this object.
		go.AddComponent<Collider2D>();
		return go;
	}

	static GameObject MainCamera(params Keyframe[] speed) {
		GameObject cam = Obj("Main Camera", 0, 0, null, -10);
		cam.AddComponent<Camera>();
		// With speed keys, a Waves animator child and an AnimationCamera holding the keys as a
		// curve are added; Tutorial passes a constant 1, and Level a rise from 0.3 to 0.6.
		if(speed.Length > 0) {
			Add<Animator>(Obj("Waves", 0, 0, cam.transform));
			Add<AnimationCamera>(cam, "speedOn3Min", new AnimationCurve(speed));
		}
		return cam;
	}

	static void Sea() {
		Add<EditorStaticVariables>(Obj("Sea"), "waterLevel", 0f, "quietArea", 0.2f, "ro", 1f);
		Add<ProgressBar>(Add<SpriteRenderer>(Obj("ProgressBarSR")).gameObject);
	}

	static T Bottle<T>(GameObject go) where T : Component, new() {
		go.AddComponent<Rigidbody2D>();
		Add<ParticleSystem>(Obj("Bubbles", 0, 0, go.transform));
		return Add<T>(go, "F", 60f, "V", 5f, "bottleVolume", 1f, "fillingRate", 0.5f, "devastationRate", 0.5f);
	}

	static void Logo() {
		Add<OpenGame>(Obj("OpenGame"), "gav3", new GoogleAnalyticsV3());
		GameObject music = Obj("BackgroundSoundManager");
		music.AddComponent<AudioSource>();
		music.AddComponent<BackgroundSoundManager>();
	}

	static void MainMenu() {
		Add<SwipeCamera>(MainCamera(), "GuiMask", (LayerMask)(1 << guiLayer));
		Add<MainMenuLogic>(Obj("MainMenuLogic"), "hide", new Color(0.3f, 0.3f, 0.3f),
			"standartB", Add<Image>(Obj("StandartButton")), "longB", Add<Image>(Obj("LongButton")), "bigB", Add<Image>(Obj("BigButton")));
		SpriteRenderer mask = Add<SpriteRenderer>(Obj("NightMask"));
		foreach(string body in new[] { "SUN", "MOON" }) {
			GameObject go = Gui(body, body == "SUN" ? 1 : 2.5f, 0);
			go.AddComponent<SpriteRenderer>();
			Add<SunMoonController>(go, "type", body == "SUN" ? 0 : 1, "mask", mask, "edgeUp", new Vector3(0, 2.5f, 0), "edgeDown", new Vector3(0, -1.5f, 0),
				"max", new Color(1, 1, 0.8f), "min", new Color(1, 0.4f, 0.2f), "dayMask", new Color(0, 0, 0, 0), "nightMask", new Color(0, 0, 0.2f, 0.6f));
		}
		GameObject fire = Gui("Fire", -4, 0.5f);
		Add<ParticleSystem>(Obj("Flames", 0, 0, fire.transform));
		fire.AddComponent<Fire>();
		GameObject palm = Gui("Palm", -7, 0.5f);
		palm.AddComponent<Animator>();
		palm.AddComponent<PalmTap>();
		Gui("Exit", 4.5f, 2.5f).AddComponent<Exit>();
		foreach(Player p in Enum.GetValues<Player>()) {
			// Buttons sit 1.5 apart along y = -2.9, placed by each Player member's numeric value:
			// a member with value 2 lands at x = -9 + 3 = -6.
			GameObject go = Gui(p.ToString(), -9 + 1.5f * (int)p, -2.9f);
			go.AddComponent<Animator>();
			Add<ActiveElement>(go, "myType", p);
		}
	}

	static void Tutorial() {
		GameObject cam = MainCamera(new Keyframe(0, 1));
		Sea();
		GameObject menu = Obj("Menu");
		menu.AddComponent<Animator>();
		menu.AddComponent<Tutorial>();
		Bottle<PlayerForTutorial>(Obj("Bottle", -1, 0.6f, cam.transform, 10));
		GameObject hints = Obj("Hints");
		Label("Hint", hints.transform);
		Add<Animator>(Obj("HintAnimation", 0, 0, hints.transform));
		Add<TextSystem>(hints, "time", 2f, "msg", new[] { "Hold to dive", "Mind the seagulls" },
			"msgLong", new[] { "Long slips out of a seagull's grip" }, "msgBig", new[] { "Big holds more air" });
		GameObject steps = Obj("Steps");
		Add<ForTextAnimation>(steps, "_t", Label("Step", steps.transform), "str", new[] { "Tap to start", "Hold to dive", "Let go to float" });
	}

	static void Level() {
		GameObject cam = MainCamera(new Keyframe(0, 0.3f), new Keyframe(1, 0.6f));
		GeneratePerson generate = cam.AddComponent<GeneratePerson>();
		GameObject ufo = Obj("UFO");
		Add<UFOBrain>(ufo, "grab", Obj("Grab", 0, -0.5f, ufo.transform).transform);
		Host.Prefab(ufo);
		foreach(Player p in Enum.GetValues<Player>()) {
			// Each Player member gets a bottle named after it, with a controller chosen by kind,
			// and the GeneratePerson field of the same name is set to Host.Prefab's result for it.
			GameObject bottle = Obj(p.ToString());
			if(p == Player.Duck) Bottle<DuckController>(bottle);
			else if(p == Player.DiscoBall) Host.Set(Bottle<DiscoController>(bottle), "prefabUFO", ufo);
			else Bottle<PlayerController>(bottle);
			Host.Set(generate, p.ToString(), Host.Prefab(bottle));
		}
		Host.Set(generate, "record", Host.Prefab(Add<SpriteRenderer>(Obj("Record")).gameObject));
		Sea();
		GameObject menu = Obj("Menu");
		menu.AddComponent<Canvas>();
		menu.AddComponent<Animator>();
		Add<Menu>(menu, "_text", Label("Score", menu.transform), "gameover", Label("Best", menu.transform));
		Cases();
		GameObject gull = Obj("Seagull", 12, 1);
		gull.AddComponent<SpriteRenderer>();
		Add<Animator>(Obj("Wings", 0, 0, gull.transform));
		Add<SeagullBrain>(gull, "_tr", gull.transform, "eyePos", Obj("Eye", -0.3f, 0, gull.transform).transform, "grabPos", Obj("Claws", 0, -0.3f, gull.transform).transform,
			"speedX", -0.05f, "speedAttack", 15f, "distanceAttack", 4f, "distanceGrab", 0.4f);
		GameObject block = Obj("Block", 8, 0.5f);
		block.AddComponent<Rigidbody2D>();
		block.AddComponent<SpriteRenderer>();
		Add<BlockLogic>(block, "V", 2f);
		Add<LandMove>(Add<SpriteRenderer>(Obj("Land", 0, -3)).gameObject);
		Add<BlackList>(Add<SpriteRenderer>(Obj("BlackList")).gameObject, "blackShadow", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)),
			"a", new Color(0, 0, 0, 0), "b", new Color(0, 0, 0, 0.5f), "devider", 2f);
	}

	static void Cases() {
		GameObject manager = Obj("CaseManager");
		manager.AddComponent<Animator>();
		GameObject box = Obj("Case");
		box.AddComponent<Animator>();
		box.AddComponent<CaseLogic>();
		GameObject carousel = Obj("Carousel");
		// Fixed carousel order; icon i sits at x = 1.2 * i, so the thirteenth is at 14.4 and the
		// Right marker lands at 1.2 * 13 - 1 = 14.6.
		Player[] order = { Player.Standart, Player.Long, Player.Big, Player.Coconut, Player.Mine, Player.Duck, Player.Volleyball,
			Player.DiscoBall, Player.Radio, Player.Acorn, Player.Fridge, Player.OldOldWine, Player.BeachBall };
		CaseIcon[] icons = new CaseIcon[order.Length];
		for(int i = 0; i < order.Length; i++) {
			GameObject icon = Obj("Icon" + order[i], 1.2f * i, 0, carousel.transform);
			icon.AddComponent<SpriteRenderer>();
			icons[i] = Add<CaseIcon>(icon, "myType", order[i], "open", new Color(1, 1, 1), "close", new Color(0.2f, 0.2f, 0.2f));
		}
		Add<CaseManager>(manager, "prefabCase", Host.Prefab(box), "prefabsIconCase", icons, "speedX", -3f,
			"easy", Obj("EasyCase", 4, 0).transform, "d60", Obj("D60Case", 6, 0).transform, "d100", Obj("D100Case", 8, 0).transform, "d170", Obj("D170Case", 10, 0).transform,
			"left", Obj("Left", -1, 0, carousel.transform).transform, "right", Obj("Right", 1.2f * order.Length - 1, 0, carousel.transform).transform,
			"center", Obj("Center", 6, 0, carousel.transform).transform);
	}
}
