/*
 * Moves a UFO that flies right after Save is called, carrying StaticVariables.bottle at its grab
 * point, then rises and returns to its waiting spot. Update runs the wait, active, off, wait cycle
 * on localPosition.
 */
using UnityEngine;

public class UFOBrain : MonoBehaviour {

	public Transform grab;
	StatusUfo status;
	Transform _tr;
	PlayerController _pc;
	float speedX = 5.0f;
	float speedY = 5.0f;
	// Use this for initialization
	void Start () 
	{
		_tr = GetComponent<Transform>();
		_pc = StaticVariables.bottle.gameObject.GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch (status) 
		{
		case StatusUfo.wait:
			_tr.localPosition = new Vector3(-10.0f, 1.6f, 10);
			break;
		case StatusUfo.active:
			// The bottle is pinned to grab on every active frame, so this overrides the bottle's
			// own movement while it is carried.
			StaticVariables.bottle.position = grab.position;
			_tr.localPosition += (speedX * Time.deltaTime) * Vector3.right;
			// At speedX 5, starting from x -10, the active state lasts about 1.9 seconds.
			if(_tr.localPosition.x > - 0.5f)
			{
				status = StatusUfo.off;
			}
			break;
		case StatusUfo.off:
			_tr.localPosition += (speedY * Time.deltaTime) * Vector3.up;
			if(_tr.localPosition.y > 5)
			{
				status = StatusUfo.wait;
			}
			break;
		}
	}
	public void Save()
	{
		status = StatusUfo.active;
	}
}
