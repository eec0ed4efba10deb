/*
 * Animates a tap on Action: broke1 is added at click 10 to 12, broke2 at 13 to 15, and none above
 * 15. Only EnableCkick raises click and clears Click.
 */
using UnityEngine;

public class PalmTap : TappedElement {
	private int click;
	
	private Animator _anim;
	
	protected override void Awake() {
		_anim = GetComponent<Animator>();
		base.Awake();
	}
	
	public override void Action() {
		if(click < 10) _anim.SetBool("Click", true);
		else if(click <= 12) {
			_anim.SetBool("Click", true);
			_anim.SetBool("broke1", true);

		}
		else if(click <= 15) {
			_anim.SetBool("broke2", true);
			_anim.SetBool("Click", true);
		}
		base.Action();
	}
	
	public void EnableCkick() {
		click++;
		_anim.SetBool("Click", false);
	}
}
