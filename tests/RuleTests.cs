using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : GameTest {
	[Fact]
	public void OpenGameGoesToTheMainMenuOnceTheTutorialIsPassed() {
		ProgressLoader.SetPassedTutorial();
		Host.Load(0);
		Host.Build(() => Add<OpenGame>(Obj("Logo"), "gav3", new GoogleAnalyticsV3()));
		Tap(0, 0);
		Tap(0, 0);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelsAreEasyUntilLongAndBigAreOpen() {
		ProgressLoader.SetOpenBottle(Player.Standart);
		ProgressLoader.SetOpenBottle(Player.Long);
		HashSet<int> menu = Levels(), island = Levels(true);
		Assert.True(menu.IsSubsetOf(new[] { 3, 4, 5 }) && island.IsSubsetOf(new[] { 3, 4, 5 }));
		ProgressLoader.SetOpenBottle(Player.Big);
		Assert.Contains(6, Levels());
		Assert.Contains(8, Levels(true));
		Host.Load(1);
		MainMenu().ClickOnRadio();
		Host.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
	}

	static HashSet<int> Levels(bool island = false) {
		HashSet<int> levels = new HashSet<int>();
		// The level reached can differ between loads, so 40 tries collect the set of levels that
		// can come up. A rare level may still be missed.
		for(int i = 0; i < 40; i++) {
			Host.Load(1);
			if(island) StaticVariables.LoadLevel();
			else MainMenu().ClickOnStandart();
			Host.Frame(0.02f);
			levels.Add(Application.loadedLevel);
		}
		return levels;
	}

	[Fact]
	public void AirIsSpentUnderWaterUntilGoneAndRefillsAbove() {
		Host.Build(() => {
			Sea();
			Bottle<PlayerController>(Obj("Bottle", 0, 0.6f));
		});
		Run(3);
		float full = StaticVariables.positionPB;
		Input.mouseButton = true;
		float least = full;
		for(int i = 0; i < 200; i++) {
			Host.Frame(0.02f);
			// Keeps the reading nearest zero, with its sign. For example, after readings of 0.5
			// and -0.01, least is -0.01.
			least = Mathf.Abs(least) < Mathf.Abs(StaticVariables.positionPB) ? least : StaticVariables.positionPB;
		}
		// The air must run down to zero, within 0.02, while the button is held.
		Assert.InRange(least, -0.02f, 0.02f);
		Input.mouseButton = false;
		Run(2);
		Assert.True(StaticVariables.positionPB > 0.3f);
	}

	[Fact]
	public void ARecordIsSavedOnlyWhenBeaten() {
		LevelLoader.NewRecord(50, Player.Long);
		// 20 does not beat the stored 50, so the record stays.
		Die(20);
		Assert.Equal(50, LevelLoader.RecordDistance());
		LevelLoader.NewRecord(10, Player.Long);
		Die(20);
		// 20 beats 10 and replaces it.
		Assert.Equal(20, LevelLoader.RecordDistance());
		// The record now names Standart in place of the Long of the old record.
		Assert.Equal(Player.Standart, LevelLoader.RecordBottle());
	}

	static void Die(float x) {
		Host.Load(3);
		PlayerController bottle = null;
		Host.Build(() => bottle = Bottle<PlayerController>(Obj("Bottle", x, 0.6f), true));
		Run(0.1f);
		// Death is only handled during the frames that follow, hence the second run.
		bottle.alive = false;
		Run(0.1f);
	}

	[Fact]
	public void SeagullsSpareWhatTheyCannotSeeOrHold() {
		Assert.True(MeetSeagull(Player.Standart, 0.5f, 1).alive);
		Assert.True(MeetSeagull(Player.Standart, -0.5f, 5).alive);
		Assert.True(MeetSeagull(Player.Mine, 0.5f, 5).alive);
		Assert.True(MeetSeagull(Player.DiscoBall, 0.5f, 5).alive);
		PlayerController longBottle = MeetSeagull(Player.Long, 0.5f, 5);
		Assert.True(longBottle.alive);
		Assert.InRange(longBottle.transform.position.y, 0.6f, 3);
	}

	[Fact]
	public void RestartReplaysFiveTimesThenMovesOn() {
		Menu menu = MenuCanvas();
		// Five replays keep the same scene. The sixth goes to the next one and clears the count.
		StaticVariables.countReplayOnLevel = 5;
		menu.ClickOnRestart();
		Host.Frame(0.02f);
		Assert.Equal(3, Application.loadedLevel);
		StaticVariables.countReplayOnLevel = 6;
		menu.ClickOnRestart();
		Host.Frame(0.02f);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0, StaticVariables.countReplayOnLevel);
	}

	[Fact]
	public void CasesHoldALockedBottleOfTheOpenClass() {
		foreach(Player p in new[] { Player.Standart, Player.Long, Player.Big, Player.Coconut, Player.Mine, Player.Duck })
			ProgressLoader.SetOpenBottle(p);
		CaseScene(100);
		Run(0.1f);
		Assert.Equal(new Vector3(20, 0, 0), GameObject.Find("Case").transform.position);
		Assert.Equal(Player.Volleyball, GameObject.Find("Case").GetComponent<CaseLogic>().myType);
		foreach(Player p in System.Enum.GetValues<Player>()) ProgressLoader.SetOpenBottle(p);
		CaseScene(100);
		Run(0.1f);
		// With every bottle open, no case is spawned.
		Assert.Null(GameObject.Find("Case"));
	}
}
