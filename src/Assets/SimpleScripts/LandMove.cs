/*
 * Scrolls this object along x at speedX units per second, but only while a camera sees it during
 * Play.
 */
using UnityEngine;

public class LandMove : MonoBehaviour {
	Transform _tr;
	[SerializeField]float speedX = 0.5f;
	
	bool active;
	void Start () {
		_tr = GetComponent<Transform>();
	}

	void Update () {
		if (active && StaticVariables.screen == Screen.Play)
			_tr.position += new Vector3(speedX * Time.deltaTime,0,0);
	}
	void OnBecameVisible() {
		active = true;
	}
	void OnBecameInvisible() {
		active = false;
	}
}
