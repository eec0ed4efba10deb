/*
 * Scrolls this object along X during Play at a speed taken from a curve, and matches the child
 * animation speed to it.
 */
using UnityEngine;

public class AnimationCamera : MonoBehaviour {
	public AnimationCurve speedOn3Min;
	[SerializeField]float startTime;
	Transform _tr;
	float speed = 0.01f;
	float time;
	Animator _anim;

	void Awake(){
		_tr = GetComponent<Transform>();
		_anim = GetComponentInChildren<Animator>();
		
	}
	void Start () {
		time = startTime;
	}
	void Update () {
		if (StaticVariables.screen == Screen.Play){
		time += Time.deltaTime;
		// The curve input is time/120, so 60 seconds after startTime the curve is read at 0.5.
		speed = speedOn3Min.Evaluate(time/120f);
		_tr.position += new Vector3(speed * Time.deltaTime * 10f,0,0);
		_anim.speed = speed * 5f;
		}
	}
}
