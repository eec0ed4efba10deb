/*
 * Case object that opens once during Play when the bottle comes within squared distance 5 of it:
 * it resets the case cooldown, records myType as the new object and starts its animation.
 */
using UnityEngine;

public class CaseLogic : MonoBehaviour {
	[HideInInspector]public Player myType;
	Animator _anim;
	Transform _tr;
	bool triggerOpen;
	
	void Start () {
		_anim = GetComponent<Animator>();
		_tr = GetComponent<Transform>();
	}
	
	void Update () {
		if (StaticVariables.screen == Screen.Play && (StaticVariables.bottle.position - _tr.position).sqrMagnitude <= 5f && !triggerOpen){
					OpenObject();
					triggerOpen = true;
		}
	}
	void OpenObject(){
		StaticVariables.timeRemainingUntilTheNewCase = StaticVariables.cooldownCase;
		StaticVariables.openNewObject = true;
		StaticVariables.newObject = myType;
		_anim.SetBool("play",true);
	}
}
