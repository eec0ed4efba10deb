/*
 * Toggles a child particle system on each Action call: the first call plays it, the next stops it,
 * and so on. After either branch the base Action still runs.
 */
using UnityEngine;

public class Fire : TappedElement {
	private ParticleSystem _ps;
	private bool trigger;

	protected override void Awake() {
		_ps = GetComponentInChildren<ParticleSystem>();
	}

	protected override void Start () {
		_ps.Stop(true);
	}
	
	protected override void Update () {
	
	}
	
	public override void Action() {
		if(!trigger) {
			trigger = true;
			_ps.Play(true);
		}
		else if(trigger) {
			trigger = false;
			_ps.Stop(true);
		}
		base.Action();
	}
}
