/*
 * Drives the level HUD and end screens. Update shows the live distance during play; in the first
 * Game Over frame it switches the animator to the game-over or the new-case screen. Restart
 * reloads the same scene until more than five plays have been counted there, then moves to another
 * random scene, possibly after an ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Menu : MonoBehaviour {
	public Text _text;
	public Text gameover;

	private Animator _anim;

	/// <summary>
	/// Set once, so the end texts and animator flags are applied only in the first Game Over frame.
	/// </summary>
	private bool textGO;

	void Awake () {
		if(!LevelLoader.download) LevelLoader.Download();
		if(!ProgressLoader.download) ProgressLoader.Download();
		_anim = GetComponent<Animator>();
		GetComponent<Canvas>().worldCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
	}

	void Start() {
		StaticVariables.countReplayOnLevel++;
		StaticVariables.gaV3.LogScreen("Play");
	}

	void Update () {
		if(StaticVariables.screen == Screen.Play) _text.text = StaticVariables.distance.ToString();
		else if(StaticVariables.screen == Screen.GameOver && !textGO) {
			textGO = true;
			if(!StaticVariables.openNewObject) {
				_anim.SetBool("GameOver", true);
				_text.text = "GAME OVER";
				gameover.text = "score: " + StaticVariables.distance + "\r\nbest: " + LevelLoader.RecordDistance();
			}
			else {
				_anim.SetBool("OpenCaseScreen", true);
				_text.text = "score: " + StaticVariables.distance + "\r\nbest: " + LevelLoader.RecordDistance();
				gameover.enabled = false;
			}
		}
	}

	public void ClickOnRestart() {
		if(StaticVariables.countReplayOnLevel > 5) {
			int startLevel = LevelLoader.NoLevelScene;
			int finishLevel = LevelLoader.NoLevelScene + LevelLoader.EasyLevels - 1;
			if(ProgressLoader.GetEasyPassed()) {
				startLevel = LevelLoader.NoLevelScene + LevelLoader.EasyLevels;
				finishLevel = Application.levelCount - 1; 
			}
			
			int newLevel = Application.loadedLevel;
			// Rerolls until the scene differs from the current one. When start equals finish, the
			// loop is skipped and startLevel is used.
			if(startLevel != finishLevel) while(newLevel == Application.loadedLevel) newLevel = Random.Range(startLevel, finishLevel);
			else newLevel = startLevel;
			Debug.Log("R:" + finishLevel);
			Debug.Log("L:" + startLevel);
			StaticVariables.countReplayOnLevel = 0;
			// No ad runs on the first level switch of a session, since both flags start true.
			// Later, dontShowVideo false always shows an ad and sets the flag. Otherwise
			// Random.Range(0, 2) gives 0 or 1 and only 1 shows an ad; 0 leaves the flag false, so
			// the next switch shows one.
			if(!StaticVariables.dontShowVideo) {
				StaticVariables.dontShowVideo = true;
				if(Advertisement.IsReady()) Advertisement.Show(null);
			}
			else if(!StaticVariables.firstVideo){
				StaticVariables.dontShowVideo = false;
				int rand = Random.Range(0, 2);
				if(rand == 1) {
					StaticVariables.dontShowVideo = true;
					if(Advertisement.IsReady()) Advertisement.Show(null);
				}
			}
			
			if(StaticVariables.firstVideo) StaticVariables.firstVideo = false;
			Application.LoadLevel(newLevel);
		}
		else Application.LoadLevel(Application.loadedLevel);
	}
	public void ClickOnMenu() {
		_anim.SetBool("CloseMenu", true);
	}

	public void StartCarousel() {
		CaseManager.cState = CarouselState.Start;
	}

	public void OpenMainMenu() {
		Application.LoadLevel(1);
	}
}
