/*
 * During play, feeds the gauge fraction into the material's _Percent property; once the screen
 * leaves Play, it hides the sprite instead.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {
	private Material _pbM;
	private SpriteRenderer _sr;

	void Start() {
		_sr = GetComponent<SpriteRenderer>();
		_pbM = _sr.material;
	}
	void Update () {
		if(StaticVariables.screen == Screen.Play) _pbM.SetFloat("_Percent", StaticVariables.positionPB);
		else _sr.enabled = false;
	}
}
