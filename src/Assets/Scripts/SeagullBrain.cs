/*
 * Seagull state machine that runs only while its renderer is visible. It flies forward, attacks
 * once it sees the bottle, then hauls it or takes off. In Haul the bottle is moved to grabPos each
 * frame. For most bottles, Haul sets PlayerController.alive false once. A Long bottle is dropped
 * after timerLong seconds, and a DiscoBall is carried without ending the game. The vertical speed
 * feeds the Velosity animator float.
 */
using UnityEngine;

public class SeagullBrain : MonoBehaviour {
	public Transform _tr;
	private Animator _anim;

	private bool active;
	[SerializeField] private float speedX = 0.1f;
	[SerializeField] private float speedAttack = 0.5f;

	private StatusSeagull status;

	private Transform _bottle;

	public Transform grabPos;
	public Transform eyePos;

	[SerializeField] private float distanceAttack = 5f;
	[SerializeField] private float distanceGrab = 0.1f;

	private bool kill;

	private Vector3 takeoff = new Vector3(2, 1, 0);
	private Vector3 forward = new Vector3(1,0,0);

	private float timerLong = 0.3f;
	private float velosityY;

	void Awake() {
		_anim = GetComponentInChildren<Animator>();
	}

	void Start() {
		_bottle = StaticVariables.bottle;

		// A negative speedX means flying left, so the takeoff direction is mirrored.
		if(speedX < 0) takeoff.x = -takeoff.x;
	}

	void Update () {
		if(active) {
			Vector3 translate = Vector3.zero;

			switch(status) {
				case StatusSeagull.Fly: {
					// Fly moves speedX per frame, not scaled by deltaTime as the other states are.
					_tr.position += speedX * forward;
					velosityY = 0.5f;
					if(iSeeIt(_bottle)) status = StatusSeagull.Attack;
					break;
				}
				case StatusSeagull.Attack: {
					if(iSeeIt(_bottle)) {
						Vector3 vectorToEnemy = _bottle.position - _tr.position;
						translate = vectorToEnemy.normalized * speedAttack;
						velosityY = translate.y;
						_tr.position += translate * Time.deltaTime;
						if((_tr.position - _bottle.position).magnitude <= distanceGrab) status = StatusSeagull.Haul;
					}
					else status = StatusSeagull.Takeoff;
					break;
				}
				case StatusSeagull.Takeoff: {
					translate = takeoff.normalized * speedAttack;
					velosityY = translate.y;
					_tr.position += translate * Time.deltaTime;
					break;
				}
				case StatusSeagull.Haul: {
					translate = takeoff.normalized * speedAttack;
					velosityY = translate.y;
					_tr.position += translate * Time.deltaTime;
					_bottle.position = grabPos.position;
					if(!kill) {
						if(StaticVariables.player == Player.Long) {
							if(timerLong > 0) timerLong -= Time.deltaTime;
							else status = StatusSeagull.Takeoff;
						}
						else if(StaticVariables.player == Player.DiscoBall) {}
						else {
							kill = true;
							_bottle.GetComponent<PlayerController>().alive = false;
						}	
					}
					break;
				}
			}
			
			_anim.SetFloat("Velosity", velosityY);
		}
	}

	void OnBecameVisible() {
		active = true;
	}

	void OnBecameInvisible() {
		active = false;
	}

	/// <summary>
	/// True when the target is within distanceAttack of eyePos, at or above waterLevel, and ahead
	/// in the flight direction. A Mine bottle is never seen.
	/// </summary>
	bool iSeeIt(Transform target) {
		if((target.position - eyePos.position).magnitude <= distanceAttack && target.position.y >= StaticVariables.waterLevel)
		if((target.position.x > eyePos.position.x && speedX > 0) || (target.position.x < eyePos.position.x && speedX < 0)) {
			if(StaticVariables.player == Player.Mine) return false;
			else return true;
		}
		return false;
	}
}
