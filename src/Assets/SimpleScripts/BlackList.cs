/*
 * Blends the sprite colour between a and b, weighted by a curve over a looping timer that lasts
 * devider seconds.
 */
using UnityEngine;

public class BlackList : MonoBehaviour {
	float _timer;
	[SerializeField]float devider = 1f;
	[SerializeField]AnimationCurve blackShadow;
	[SerializeField]Color a;
	[SerializeField]Color b;

	SpriteRenderer _sr;

	void Start () {
		_sr = GetComponent<SpriteRenderer>();
	}
	void Update () {
		_timer += Time.deltaTime;
		float time = _timer / devider;
		if (time > 1) _timer = 0;
		_sr.color = Color.Lerp(a,b,blackShadow.Evaluate(time));
	}
}
