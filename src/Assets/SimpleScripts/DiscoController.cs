/*
 * Player variant that can be rescued from death. The first death always triggers a rescue; later
 * deaths trigger one only when Random.Range(0,100) returns 0 to 10, an 11% chance. During a
 * rescue, alive is forced true, velocity is zeroed for 1.8 seconds and GameOver is suppressed.
 * triedSave limits this to one roll per death.
 */
using UnityEngine;

public class DiscoController : PlayerController {
	bool useOneSave;
	public GameObject prefabUFO;
	
	bool saves;
	float _timerSave;
	float timerSave = 1.8f;
	UFOBrain _ufo;
	bool triedSave;

	protected override void Awake(){
		base.Awake();
		GameObject go = Instantiate(prefabUFO) as GameObject;
		go.transform.parent = GameObject.Find("Main Camera").transform;
		_ufo = go.GetComponent<UFOBrain>();
	}

	protected override void Update () {
		if (saves){
			alive = true;
			if (_timerSave >= timerSave){
				saves = false;
			}else{
				_timerSave += Time.deltaTime;
				_rigid.velocity = Vector2.zero;
				triedSave = false;
			}
		}
		if (!alive && !saves && !triedSave){
			bool rand = false;
			triedSave = true;
			if (useOneSave){
				// Values 0 through 10 give a rescue, so 11 of 100 outcomes succeed.
				rand = (Random.Range(0,100) > 10 ? false : true);
			}else{
				useOneSave = true;
				rand = true;
			}

			if (rand){
				Debug.Log("SAVE");
				alive = true;
				_timerSave = 0f;
				saves = true;
				_ufo.Save();
			}
		}
		base.Update();
	}
	protected override void GameOver(){
		if (!saves)
			base.GameOver();
	}
}
