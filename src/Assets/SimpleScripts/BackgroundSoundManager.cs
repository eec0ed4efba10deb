/*
 * Keeps its AudioSource alive across scene loads, pausing it while an advertisement shows and
 * resuming it otherwise; on quit it calls StopSession on StaticVariables.gaV3.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class BackgroundSoundManager : MonoBehaviour {
	AudioSource _as;

	void Awake(){
		DontDestroyOnLoad(gameObject);
		_as = GetComponent<AudioSource>();
	}
	void Start () {
		_as.Play();
	}
	
	void Update () {
		if (Advertisement.isShowing){
			_as.Pause();
		}else if (!_as.isPlaying){
			_as.UnPause();
		}
	}

	void OnApplicationQuit(){
		StaticVariables.gaV3.StopSession();
	}
}
