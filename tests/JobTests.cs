using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of ../shared/JOBS.md, through the game's own components.
public class JobTests : GameTest {
	[Fact]
	public void FirstStart() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Host.Load(0);
		AudioSource music = null;
		Host.Build(() => {
			Add<OpenGame>(Obj("Logo"), "gav3", new GoogleAnalyticsV3());
			music = Add<AudioSource>(Obj("Music"));
			music.gameObject.AddComponent<BackgroundSoundManager>();
		});
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Levels.dat")));
		Tap(0, 0);
		Assert.Equal(0, Application.loadedLevel);
		Tap(0, 0);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Null(GameObject.Find("Logo"));
		Assert.Same(music.gameObject, GameObject.Find("Music"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void Tutorial() {
		Animator menu = TutorialScene(1).Item1;
		Run(5);
		Assert.False(menu.GetBool("win"));
		Run(3);
		Assert.True(menu.GetBool("win"));
		Assert.True(ProgressLoader.GetTutorial());
		Assert.True(ProgressLoader.GetBottle(Player.Standart));
		menu.gameObject.SendMessage("Win");
		Host.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(StaticVariables.openNewObject);
	}

	static (Animator, GameObject) TutorialScene(float speed) {
		Host.Load(2);
		Animator menu = null;
		GameObject bottle = null;
		Host.Build(() => {
			GameObject cam = MainCamera(speed);
			Sea();
			menu = Add<Animator>(Obj("Menu"));
			menu.gameObject.AddComponent<Tutorial>();
			Add<ProgressBar>(Add<SpriteRenderer>(Obj("ProgressBarSR")).gameObject);
			bottle = Bottle<PlayerForTutorial>(Obj("Bottle", -1, 0.6f, cam.transform)).gameObject;
		});
		return (menu, bottle);
	}

	[Fact]
	public void TutorialLoseAndHints() {
		StaticVariables.player = Player.Long;
		(Animator menu, GameObject bottle) = TutorialScene(0);
		GameObject hints = null;
		Text hint = null, step = null;
		Host.Build(() => {
			hints = Obj("Hints");
			hint = Add<Text>(Obj("Hint", 0, 0, hints.transform));
			Add<Animator>(Obj("HintAnimation", 0, 0, hints.transform));
			Add<TextSystem>(hints, "time", 0.1f, "msg", new[] { "s" }, "msgLong", new[] { "l1", "l2" }, "msgBig", new[] { "b" });
			step = Add<Text>(Obj("Step"));
			Add<ForTextAnimation>(step.gameObject, "_t", step, "str", new[] { "one", "two" });
		});
		Run(0.2f);
		hints.SendMessage("SetText");
		Assert.Equal("l1", hint.text);
		Run(0.2f);
		hints.SendMessage("SetText");
		Assert.Equal("l2", hint.text);
		StaticVariables.player = Player.Radio;
		Host.Build(() => Add<TextSystem>(hints, "time", 0.1f, "msg", new[] { "s" }));
		Run(0.2f);
		hints.SendMessage("SetText");
		Assert.Equal("s", hint.text);
		Assert.Equal("one", step.text);
		step.gameObject.SendMessage("Next");
		Run(0.02f);
		Assert.Equal("two", step.text);
		bottle.transform.localPosition = new Vector3(-5, 0.6f, 0);
		Run(0.1f);
		Assert.True(menu.GetBool("lose"));
		menu.gameObject.SendMessage("Lose");
		Host.Frame(0.02f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuButtons() {
		ProgressLoader.SetOpenBottle(Player.Standart);
		Host.Load(1);
		MainMenuLogic menu = MainMenu();
		Host.Frame(0.02f);
		Assert.Equal(new Color(1, 1, 1), menu.standartB.color);
		Assert.Equal(menu.hide, menu.longB.color);
		menu.gameObject.SendMessage("ClickOnLong");
		Host.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		menu.gameObject.SendMessage("ClickOnStandart");
		Host.Frame(0.02f);
		Assert.InRange(Application.loadedLevel, 3, 5);
		Assert.Equal(Player.Standart, StaticVariables.player);
	}

	[Fact]
	public void IslandMenu() {
		ProgressLoader.SetOpenBottle(Player.Standart);
		StaticVariables.openNewObject = true;
		StaticVariables.newObject = Player.Standart;
		Host.Load(1);
		GameObject cam = null, longBottle = null;
		Animator standart = null;
		ParticleSystem flames = null;
		Host.Build(() => {
			cam = Obj("Main Camera");
			cam.AddComponent<Camera>();
			Add<SwipeCamera>(cam, "GuiMask", (LayerMask)(1 << 5));
			GameObject fire = Gui("Fire", -2, 0);
			flames = Add<ParticleSystem>(Obj("Flames", 0, 0, fire.transform));
			fire.AddComponent<Fire>();
			standart = Add<Animator>(Gui("Standart", 2, 0));
			Add<ActiveElement>(standart.gameObject, "myType", Player.Standart);
			longBottle = Gui("Long", 3, 0);
			longBottle.AddComponent<Animator>();
			Add<ActiveElement>(longBottle, "myType", Player.Long);
			Gui("Exit", 0, 2).AddComponent<Exit>();
		});
		Assert.False(longBottle.activeSelf);
		Assert.True(standart.GetBool("open"));
		Tap(-2, 0);
		Assert.True(flames.isPlaying);
		Tap(-2, 0);
		Assert.False(flames.isPlaying);
		Tap(0, 2);
		Assert.True(Host.quit);
		Input.mousePosition = new Vector3(400, 240, 0);
		Input.mouseButton = true;
		Run(0.1f);
		Input.mousePosition += new Vector3(-60, 0, 0);
		Run(0.1f);
		Input.mouseButton = false;
		Run(0.1f);
		float x = cam.transform.position.x;
		Run(0.5f);
		Assert.True(cam.transform.position.x > x && x > 0);
		Run(10);
		Assert.Equal(10, cam.transform.position.x);
		cam.transform.position = new Vector3(0, 0, -10);
		Tap(2, 0);
		Assert.InRange(Application.loadedLevel, 3, 5);
	}

	[Fact]
	public void PlayingALevel() {
		LevelLoader.NewRecord(20, Player.Standart);
		SpriteRenderer bar = null, shadow = null;
		Transform block = null, land = null;
		Host.Build(() => {
			GameObject cam = MainCamera(0.3f);
			GameObject bottle = Obj("Bottle");
			Bottle<PlayerController>(bottle);
			Add<GeneratePerson>(cam, "Standart", Host.Prefab(bottle), "record", Host.Prefab(Obj("Record")));
			Sea();
			bar = Add<SpriteRenderer>(Obj("ProgressBarSR"));
			bar.gameObject.AddComponent<ProgressBar>();
			block = Add<Rigidbody2D>(Obj("Block", 5, 0.5f)).transform;
			block.gameObject.AddComponent<SpriteRenderer>();
			Add<BlockLogic>(block.gameObject, "V", 2f);
			land = Add<LandMove>(Add<SpriteRenderer>(Obj("Land")).gameObject).transform;
			shadow = Add<SpriteRenderer>(Obj("BlackList"));
			Add<BlackList>(shadow.gameObject, "blackShadow", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)), "b", new Color(0, 0, 0, 1), "devider", 10f);
		});
		Run(3);
		Assert.Equal(20, GameObject.Find("Record").transform.position.x);
		Transform bottleTr = StaticVariables.bottle;
		Assert.InRange(bottleTr.position.y, -0.6f, 0.7f);
		Assert.InRange(block.position.y, -1, 0.6f);
		Assert.InRange(StaticVariables.distance, 7, 9);
		Assert.Equal(1.5f, land.position.x, 0.05f);
		Assert.Equal(0.3f, shadow.color.a, 0.05f);
		float air = StaticVariables.positionPB;
		Assert.True(air > 0.3f);
		Assert.InRange(bar.material.GetFloat("_Percent"), air - 0.02f, air + 0.02f);
		Input.mouseButton = true;
		Run(0.5f);
		Assert.True(bottleTr.position.y < -1);
		Assert.True(StaticVariables.positionPB < air);
	}

	[Fact]
	public void Seagulls() {
		PlayerController bottle = MeetSeagull(Player.Standart, 0.5f, 5);
		Assert.False(bottle.alive);
		Assert.Equal(Screen.GameOver, StaticVariables.screen);
		Assert.True(bottle.transform.position.y > 1);
	}

	[Fact]
	public void SpecialBottles() {
		Transform duck = null;
		Host.Build(() => {
			GameObject cam = Obj("Main Camera");
			Sea();
			duck = Bottle<DuckController>(Obj("Duck", 0, 0.6f)).transform;
			GameObject ufo = Obj("UFO");
			Add<UFOBrain>(ufo, "grab", Obj("Grab", 0, -0.5f, ufo.transform).transform);
			Host.Set(Bottle<DiscoController>(Obj("DiscoBall", -5, 0.6f, cam.transform), true), "prefabUFO", Host.Prefab(ufo));
		});
		Transform disco = StaticVariables.bottle;
		Run(0.3f);
		Assert.True(duck.position.y > 0.4f);
		Run(2.2f);
		Assert.Equal(Screen.Play, StaticVariables.screen);
		Assert.True(disco.localPosition.x > -4.8f);
	}

	[Fact]
	public void IslandSunPalmAndReturn() {
		StaticVariables.openNewObject = true;
		StaticVariables.newObject = Player.Acorn;
		ProgressLoader.SetOpenBottle(Player.Standart);
		Host.Load(1);
		Transform cam = null;
		Host.Build(() => {
			cam = Add<KinematicCamera>(Obj("Main Camera"), "pos1", new Vector3(-5, 0, -10), "GuiMask", (LayerMask)(1 << 5)).transform;
			cam.gameObject.AddComponent<Camera>();
			GameObject standart = Gui("Standart", -5, 0);
			standart.AddComponent<Animator>();
			Add<ActiveElement>(standart, "myType", Player.Standart);
		});
		Host.Frame(0.02f);
		Assert.Equal(-5, cam.position.x);
		TextWriter output = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(400, 240) } };
		Input.mousePosition = new Vector3(400, 240, 0);
		Input.mouseButton = true;
		Host.Frame(0.02f);
		Input.touches[0].phase = TouchPhase.Ended;
		Input.mouseButton = false;
		Host.Frame(0.02f);
		Input.touches = new Touch[0];
		System.Console.SetOut(output);
		Assert.Equal(2, log.ToString().Split("Click on GUI").Length);
		Assert.InRange(Application.loadedLevel, 3, 5);
		Host.Load(1);
		Transform sun = null, moon = null;
		SpriteRenderer light = null;
		Animator palm = null;
		Host.Build(() => {
			cam = Obj("Main Camera").transform;
			cam.gameObject.AddComponent<Camera>();
			Add<SwipeCamera>(cam.gameObject, "GuiMask", (LayerMask)(1 << 5));
			SpriteRenderer mask = Add<SpriteRenderer>(Obj("Mask"));
			foreach(string body in new[] { "SUN", "MOON" }) {
				GameObject go = Gui(body, body == "SUN" ? 0 : 3, 0);
				SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
				Add<SunMoonController>(go, "type", body == "SUN" ? 0 : 1, "mask", mask, "edgeUp", new Vector3(0, 2, 0), "edgeDown", new Vector3(0, -2, 0),
					"max", new Color(1, 1, 1), "min", new Color(1, 0, 0));
				if(body == "SUN") light = sr;
			}
			sun = GameObject.Find("SUN").transform;
			moon = GameObject.Find("MOON").transform;
			palm = Add<Animator>(Gui("Palm", -3, 0));
			palm.gameObject.AddComponent<PalmTap>();
		});
		Input.mousePosition = new Vector3(400, 400, 0);
		Input.mouseButton = true;
		Run(0.5f);
		Assert.Equal(2, sun.position.y, 0.01f);
		Input.mousePosition = new Vector3(400, 80, 0);
		Run(1);
		Input.mouseButton = false;
		Host.Frame(0.02f);
		Assert.True(sun.position.y < 1 && moon.position.y > -1);
		Assert.True(light.color.g < 1);
		for(int i = 0; i < 11; i++) {
			Assert.False(palm.GetBool("broke1"));
			Tap(-3, 0);
			Assert.True(palm.GetBool("Click"));
			palm.gameObject.SendMessage("EnableCkick");
		}
		Assert.True(palm.GetBool("broke1"));
	}

	[Fact]
	public void GameOverAndRecords() {
		LevelLoader.NewRecord(5, Player.Standart);
		PlayerController bottle = null;
		Menu menu = null;
		Host.Build(() => {
			bottle = Bottle<PlayerController>(Obj("Bottle", 12, 0.5f), true);
			menu = MenuCanvas();
		});
		Run(0.1f);
		Assert.Equal("12", menu._text.text);
		bottle.alive = false;
		Run(0.1f);
		Assert.Equal("GAME OVER", menu._text.text);
		Assert.Equal("score: 12\r\nbest: 12", menu.gameover.text);
		Assert.True(menu.GetComponent<Animator>().GetBool("GameOver"));
		Assert.Equal(12, LevelLoader.RecordDistance());
		menu.gameObject.SendMessage("ClickOnMenu");
		Assert.True(menu.GetComponent<Animator>().GetBool("CloseMenu"));
		menu.gameObject.SendMessage("OpenMainMenu");
		Host.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Cases() {
		ProgressLoader.SetOpenBottle(Player.Standart);
		ProgressLoader.SetOpenBottle(Player.Long);
		CaseIcon[] icons = CaseScene(100);
		Run(0.5f);
		Transform box = GameObject.Find("Case").transform;
		Assert.Equal(new Vector3(10, 0, 0), box.position);
		Assert.Equal(Player.Big, box.GetComponent<CaseLogic>().myType);
		Assert.False(StaticVariables.openNewObject);
		StaticVariables.bottle.position = new Vector3(9, 0.5f, 0);
		Run(0.1f);
		Assert.True(StaticVariables.openNewObject);
		Assert.Equal(Player.Big, StaticVariables.newObject);
		StaticVariables.bottle.GetComponent<PlayerController>().alive = false;
		Run(0.1f);
		CaseManager.cState = CarouselState.Start;
		Run(0.5f);
		Assert.Equal(new Color(1, 1, 1), icons[0].GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Color(0, 0, 0), icons[2].GetComponent<SpriteRenderer>().color);
		Run(15);
		Assert.True(ProgressLoader.GetBottle(Player.Big));
		Assert.Equal(1, Application.loadedLevel);
	}
}
