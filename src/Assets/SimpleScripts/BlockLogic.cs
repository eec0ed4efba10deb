/*
 * Keeps a physics block at its starting X and, while it is below StaticVariables.downLine, adds a
 * vertical force of -ro*V*gravity.y; becoming visible or invisible toggles kinematic mode, which
 * gates all of this.
 */
using UnityEngine;

public class BlockLogic : MonoBehaviour {
    Rigidbody2D _rigid;
    [SerializeField]float V;
	Vector2 pos;
    
	
	
	
	void Awake () {
		_rigid = gameObject.GetComponent<Rigidbody2D>();
		pos = _rigid.position;
	}
	void Start () {
	
	}
	
	void Update () {
		if (!_rigid.isKinematic) {
			_rigid.position = new Vector2(pos.x, _rigid.position.y); //ограничиваем смещение на Х
			float force = 0;
			if (_rigid.position.y < StaticVariables.downLine){	
				// With gravity.y = -9.81, ro = 1 and V = 2, f is -19.62 and the applied force is
				// +19.62.
				float f = StaticVariables.ro * V * Physics2D.gravity.y;
				force -= f;
			}
			_rigid.AddForce(new Vector2 (0, force));
		}
		
    }
	void OnBecameVisible() {
		_rigid.isKinematic = false;
	}
	void OnBecameInvisible() {
		_rigid.isKinematic = true;
	}
	public void setFreezeX(bool constraint){
		if (constraint == true){
			Debug.Log("FreezeX");
			_rigid.constraints = RigidbodyConstraints2D.FreezePositionX;
		}
	}
}
