/*
 * Runs the bottle-choice menu. On start, each of three bottle images is tinted with hide when
 * progress data says that bottle is not open. Each ClickOn handler acts only for an open bottle:
 * it stores the bottle as the player, loads a random level and logs the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuLogic : MonoBehaviour {
	public Image standartB;
	public Image longB;
	public Image bigB;

	public Color hide;

	void Awake() {
		if(!LevelLoader.download) LevelLoader.Download();
		if(!ProgressLoader.download) ProgressLoader.Download();
	}

	void Start() {
		StaticVariables.gaV3.LogScreen("Main Menu");
		if(!ProgressLoader.GetBottle(Player.Standart)) standartB.color = hide;
		if(!ProgressLoader.GetBottle(Player.Long)) longB.color = hide;
		if(!ProgressLoader.GetBottle(Player.Big)) bigB.color = hide;
	}

	/// <summary>
	/// Random.Range with ints excludes finishLevel. Example: NoLevelScene 3 and EasyLevels 5 give
	/// scenes 3 to 6 before the easy levels are passed. Afterwards the range is 7 to levelCount -
	/// 1.
	/// </summary>
	void Click() {
		int startLevel = LevelLoader.NoLevelScene;
		int finishLevel = LevelLoader.NoLevelScene + LevelLoader.EasyLevels - 1;
		if(ProgressLoader.GetEasyPassed()) {
			finishLevel = Application.levelCount;
			startLevel = LevelLoader.NoLevelScene + LevelLoader.EasyLevels - 1; 
		}
		
		Application.LoadLevel(Random.Range(startLevel, finishLevel));
	}

	public void ClickOnStandart() {
		if(ProgressLoader.GetBottle(Player.Standart)) {
			StaticVariables.player = Player.Standart;
			Click();
			StaticVariables.gaV3.LogEvent("Choose one", "Standart", string.Empty, 1L);
		}
	}

	public void ClickOnLong() {
		if(ProgressLoader.GetBottle(Player.Long)) {
			StaticVariables.player = Player.Long;
			Click();
			StaticVariables.gaV3.LogEvent("Choose one", "Long", string.Empty, 1L);
		}
	}

	public void ClickOnBig() {
		if(ProgressLoader.GetBottle(Player.Big)) {
			StaticVariables.player = Player.Big;
			Click();
			StaticVariables.gaV3.LogEvent("Choose one", "Big", string.Empty, 1L);
		}
	}

	public void ClickOnOldOldWine() {
		if(ProgressLoader.GetBottle(Player.OldOldWine)) {
			StaticVariables.player = Player.OldOldWine;
			Click();
			StaticVariables.gaV3.LogEvent("Choose one", "OldOldWine", string.Empty, 1L);
		}
	}

	public void ClickOnFridge() {
		if(ProgressLoader.GetBottle(Player.Fridge)) {
			StaticVariables.player = Player.Fridge;
			Click();
			StaticVariables.gaV3.LogEvent("Choose one", "Fridge", string.Empty, 1L);
		}
	}

	public void ClickOnRadio() {
		if(ProgressLoader.GetBottle(Player.Radio)) {
			StaticVariables.player = Player.Radio;
			Click();
			StaticVariables.gaV3.LogEvent("Choose one", "Radio", string.Empty, 1L);
		}
	}
}
