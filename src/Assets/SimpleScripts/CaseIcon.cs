/*
 * Icon for one Player type, coloured open or close from saved progress at Start; after Play it
 * moves along X by xSpeed each frame and jumps back to right whenever its local X drops below
 * left.x, until Stop is called.
 */
using UnityEngine;

public class CaseIcon : MonoBehaviour {
	[HideInInspector]public Transform _tr;
	[HideInInspector]public GameObject _go;
	[HideInInspector]public float xSpeed;
	[HideInInspector]public Vector3 left;
	[HideInInspector]public Vector3 right;
	
	[SerializeField]Color open;
	[SerializeField]Color close;

	[SerializeField]Player myType;

	bool play;
	

	void Awake(){
		_tr = GetComponent<Transform>();
		_go = gameObject;
	}
	void Start () {
		if (ProgressLoader.GetBottle(myType))
			GetComponent<SpriteRenderer>().color = open;
		else
			GetComponent<SpriteRenderer>().color = close;
	}
	
	void Update () {
		if (play){
			_tr.position += Vector3.right * xSpeed * Time.deltaTime;
			if (_tr.localPosition.x < left.x)
				_tr.localPosition = right;
		}
	}
	public void Play(){
		play = true;
	}
	public void Stop(){
		play = false;
	}
}
