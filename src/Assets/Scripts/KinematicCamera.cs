/*
 * Pans the camera by swipe and turns short, still presses into GUI clicks. Each frame touch input
 * is read first, and mouse input only when there are no touches. Both readers share StartPos and
 * _timeSwipe and write forceFinger and acceleration. CalculationOfMoving then turns those into a
 * clamped position step. On start, a static flag that is cleared once used can place the camera at
 * one of four preset positions.
 */
using UnityEngine;

public class KinematicCamera : MonoBehaviour {
	//---расчет скоростей
	private Vector2 forceFinger;//сила пальца [Ньютон;Ньютон]
	private Vector2 forceSum;//сумарная сила от жидкости и от пальца
	private Vector2 forceFric;//сила трения

	private Vector2 acceleration;

	public float MuNormal;//коэфициент нормального трения
	public float MuDynamicCoff;//если быстрее запускаешь бутылку то тем быстрее она летит
	public float mass;

	public Vector2 TopRightCorner;//черта в которую не выходит верхним углом экран камеры
	public float coff = 3f;
	public float coff2 = 5f;

	private float mu;
	public LayerMask GuiMask;

	private Vector2 StartPos;
	private Transform _tr;

	public float timeReaction = 0.1f;
	[SerializeField] private Vector3 pos1;
	[SerializeField] private Vector3 pos2;
	[SerializeField] private Vector3 pos3;
	[SerializeField] private Vector3 pos4;

	private float _timeSwipe;
	private bool clicked;
	[SerializeField] private float timeSwipe = 0.5f;

	void Awake () {
		if(!ProgressLoader.download) ProgressLoader.Download();
		if(!LevelLoader.download) LevelLoader.Download();
	}

	void Start() {
		_tr = gameObject.GetComponent<Transform>();

		// Bottles not named in the switch leave the camera where the scene put it.
		if(StaticVariables.openNewObject) {
			StaticVariables.openNewObject = false;
			
			switch(StaticVariables.newObject) {
				case Player.Acorn: {
					_tr.position = pos1;
					break;
				}
				case Player.Standart: 
				case Player.Long: 
				case Player.Big: 
				case Player.Duck: 
				case Player.Volleyball:  {
					_tr.position = pos2;
					break;
				}
				case Player.Coconut:
				case Player.Mine:
				case Player.DiscoBall: {
					_tr.position = pos3;
					break;
				}

				case Player.Radio:
				case Player.OldOldWine:
				case Player.Fridge:
				case Player.BeachBall: {
					_tr.position = pos4;
					break;
				}
			}
		}
	}
	
	void Update() {
		GetTouchInput();
		if(Input.touches.Length == 0) GetMouseInput();

		
		//---расчет скоростей---
		CalculationOfMoving();
	}
	
	/// <summary>
	/// Only the first timeSwipe seconds of a press count as a swipe: the drag from StartPos becomes
	/// a force opposite the drag, scaled by coff. After that, or on release, a press still within
	/// 0.1 squared pixels of StartPos is a click. The clicked flag limits this to one click per
	/// press. The return value tells whether any mouse event happened this frame.
	/// </summary>
	bool GetMouseInput() {
		bool wasAction = false;
		if(Input.GetMouseButtonDown(0)) {
			StartPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			wasAction = true;
			_timeSwipe = 0;
			clicked = false;
		}
		
		if(Input.GetMouseButton(0)) {
			if(_timeSwipe < timeSwipe) {
				_timeSwipe += Time.deltaTime;
				
				if((StartPos - new Vector2(Input.mousePosition.x, Input.mousePosition.y)).sqrMagnitude >= 0.3f) {
					// Example: press at (100,100) and drag to (90,100) with coff 3; the force is
					// (10,0)*3 = (30,0), pushing the camera opposite the drag.
					forceFinger = (-new Vector2(Input.mousePosition.x, Input.mousePosition.y) + StartPos) * coff;
				}
				else {
					forceFinger = Vector3.zero;
					acceleration = forceFinger;
				}
	
				wasAction = true;
			}
			else {
				forceFinger = Vector3.zero;
				if(!clicked && (StartPos - new Vector2(Input.mousePosition.x, Input.mousePosition.y)).sqrMagnitude <= 0.1f) {
					acceleration = forceFinger;
					Click(false);
					clicked = true;
				}
				wasAction = true;
			}
		}
		
		if(Input.GetMouseButtonUp(0)) {
			forceFinger = Vector3.zero;
			if(!clicked && (StartPos - new Vector2(Input.mousePosition.x, Input.mousePosition.y)).sqrMagnitude <= 0.1f) {
				acceleration = forceFinger;
				Click(false);
			}
			wasAction = true;
		}
		
		return wasAction;
	}

	/// <summary>
	/// The ray is cast in 2D up to 500 units against GuiMask only, and the object it hits is
	/// expected to carry an ActiveElement.
	/// </summary>
	void Click(bool touch) {
		Ray ray;

		if(!touch) ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		else ray = GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);

		RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 500, GuiMask);

		if(hit.collider != null) {
			ActiveElement aE = hit.transform.GetComponent<ActiveElement>();
			aE.Action();
			Debug.Log("Click on GUI: " + hit.transform.name);
		}
	}
	
	/// <summary>
	/// Handles exactly one touch and scales by coff2 instead of coff. There is no clicked flag, so
	/// a still finger can click on several Moved frames and again on Ended.
	/// </summary>
	void GetTouchInput() {
		if(Input.touches.Length == 1) {
			if(Input.touches[0].phase == TouchPhase.Began) {
				_timeSwipe = 0;
				StartPos = Input.touches[0].position;
			}
			
			if(Input.touches[0].phase == TouchPhase.Moved) {
				if(_timeSwipe < timeSwipe) {
					_timeSwipe += Time.deltaTime;
					
					if((StartPos - Input.touches[0].position).sqrMagnitude >= 0.3f) {
						forceFinger = (-new Vector2(Input.touches[0].position.x, Input.touches[0].position.y) + StartPos) * coff2;
					}
					else {
						forceFinger = Vector3.zero;
						acceleration = forceFinger;
					}
				}
				else {
					forceFinger = Vector3.zero;
					if((StartPos - Input.touches[0].position).sqrMagnitude <= 0.1f) {
						acceleration = forceFinger;
						Click(true);
					}
				}
			}
			else if(Input.touches[0].phase == TouchPhase.Ended) {
				forceFinger = Vector3.zero;
				if((StartPos - Input.touches[0].position).sqrMagnitude <= 0.1f) {
					acceleration = forceFinger;
					Click(true);
				}
			}
		}
	}
	
	/// <summary>
	/// While the finger force is 1 or more, friction removes the share MuNormal of it, and
	/// acceleration is the rest divided by mass. Otherwise acceleration shrinks by the factor (1 -
	/// mu) each frame until below 1, then it is zeroed. Example: force (30,0), mu 0.5 and mass 1
	/// give 15, then 7.5, 3.75, 1.875, 0.9375 and then zero.
	/// </summary>
	void CalculationOfMoving() {
		mu = MuNormal;
		//---сила трения---
		if(forceFinger.magnitude >= 1) {
			forceFric = -forceFinger * mu;
			//---сумарная сила---
			forceSum = forceFinger + forceFric;
			
			//---ускорение---
			acceleration = forceSum / mass;
		}
		else if(acceleration.magnitude >= 1){
			acceleration -= acceleration * mu;
		}
		else {
			forceFric = Vector2.zero;
			acceleration = Vector2.zero;
		}
		
		// The step is acceleration times deltaTime squared. Each axis is dropped on its own if it
		// would pass ±TopRightCorner, so the camera can still slide along the other axis.
		Vector2 delta = acceleration * Time.deltaTime * Time.deltaTime;
		Vector3 suppose = _tr.position + new Vector3(delta.x, delta.y, 0);
		
		if(Mathf.Abs(suppose.x) > TopRightCorner.x) delta.x = 0;	//---координаты ограничительны угол---
		if(Mathf.Abs(suppose.y) > TopRightCorner.y) delta.y = 0;
		
		
		//---положение объекта после расчетов сил и ускорений--
		_tr.position += new Vector3(delta.x, delta.y, 0);
	}
}
