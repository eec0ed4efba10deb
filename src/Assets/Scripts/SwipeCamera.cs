/*
 * Scrolls the camera sideways by mouse drag with inertia, and passes clicks on GUI objects to
 * their handlers. Each frame Update first reads input through Mouse, which sets speedX from the
 * sampled drag and keeps the tap flag set while the button is held. Update then slows speedX
 * whenever the button is not held, moves the transform and clamps x to plus or minus edge. A
 * button press also sends a raycast through Click.
 */
using UnityEngine;

public class SwipeCamera : MonoBehaviour {

	Transform _tr;
	float _timerReaction;
	[SerializeField]
	float reaction = 0.05f;
	[SerializeField]
	float resist = 0.3f;
	[SerializeField]
	float scale = 0.5f;
	[SerializeField]
	float edge = 10.0f;
	float speedX;
	float x1,x2;

	public LayerMask GuiMask;
	bool tap;
	bool noMove;
	// Use this for initialization
	void Start () {
		_tr = GetComponent<Transform>();
		StaticVariables.gaV3.LogScreen("Main Menu");
	}
	
	// Update is called once per frame
	void Update ()
	{
		Mouse();
		// Friction applies only while the button is released. With resist 0.3 at 60 fps, speedX
		// shrinks by about 0.5% per frame.
		if(!tap)speedX -= resist * speedX * Time.deltaTime;
		// Below 0.2 units per second the camera stops moving, so it does not creep after slowing
		// down.
		if(Mathf.Abs(speedX) >= 0.2f)
		{
			_tr.position += (speedX * Time.deltaTime) * Vector3.right;
			if(_tr.position.x > edge)
			{
				// Clamping also resets y to 0 and z to -10.
				_tr.position = new Vector3(edge, 0.0f, -10.0f);
			}
			if(_tr.position.x < -edge)
			{
				_tr.position = new Vector3(-edge, 0.0f, -10.0f);
			}
		}
	}

	void Mouse()
	{
		if(Input.GetMouseButtonDown(0))
		{
			tap = true;
			x1 = Input.mousePosition.x;
			Click(false);
		}
		if(Input.GetMouseButton(0))
		{
			tap = true;
			// The drag is sampled every reaction seconds, not every frame. speedX is the pixel
			// distance since the last sample, reversed so that dragging left moves the camera
			// right, then multiplied by scale. For example, a 40-pixel drag to the left gives 40 *
			// 0.5 = 20.
			if(_timerReaction >= reaction)
			{
				x2 = Input.mousePosition.x;
				speedX = x1 - x2;
				speedX *= scale;
				x1 = x2;
				_timerReaction = 0;
			}
			else
			{
				_timerReaction += Time.deltaTime;
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			tap = false;
		}
	}
	void Touch()
	{
		tap = false;
		if(Input.touches.Length == 1)
		{
			if(Input.touches[0].phase == TouchPhase.Began)
			{
				Click(true);
				tap = true;
				x1 = Input.GetTouch(0).position.x;
			}
			if(Input.touches[0].phase == TouchPhase.Moved)
			{
				tap = true;
				if(_timerReaction >= reaction)
				{
					x2 = Input.GetTouch(0).position.x;
					speedX = x1 - x2;
					speedX *= scale;
					x1 = x2;
					_timerReaction = 0;
				}
				else
				{
					_timerReaction += Time.deltaTime;
				}
			}
			if(Input.touches[0].phase == TouchPhase.Ended)
			{
				tap = false;
			}
		}
	}

	void Click(bool touch)
	{
		Ray ray;
		if(!touch)
			ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		else
			ray = GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
		RaycastHit2D hit = Physics2D.Raycast(ray.origin, 
		                                
		                                     ray.direction, 500f, GuiMask);
				
		
		// Only colliders on GuiMask within 500 units are hit. The object that is hit is expected
		// to carry a TappedElement, whose Action handles the tap.
		if (hit.collider != null)
		{
			TappedElement tapObject = hit.transform.GetComponent<TappedElement>();
			tapObject.Action();
			
			Debug.Log("Click on GUI: " + hit.transform.name);
		}

	}

}
