/*
 * Boot scene: hands the analytics object to StaticVariables, loads saved data and starts ads and a
 * session. After two mouse presses it loads the tutorial scene 2 if the tutorial isn't passed,
 * else scene 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class OpenGame : MonoBehaviour {
	public GoogleAnalyticsV3 gav3;
	string debugLabel = string.Empty;
	int clicksLeft = 2;
	private float _timer = 0.2f;

	void Awake () {
		StaticVariables.gaV3 = gav3;
		LevelLoader.Download();
		ProgressLoader.Download();
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
	}

	void Start() {
		QualitySettings.vSyncCount = 1;
		gav3.StartSession();
	}

	void OnGUI() {
		GUI.Label(new Rect( 10, 10, 100, 100), debugLabel);
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)) clicksLeft--;

		if(clicksLeft <= 0) Close(); 
	}

	public void Close() {
		if(!ProgressLoader.GetTutorial()) Application.LoadLevel(2);
		else Application.LoadLevel(1);
		StaticVariables.gaV3.LogScreen("Logo");
	}
}
