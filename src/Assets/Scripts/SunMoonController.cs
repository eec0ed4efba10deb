/*
 * Lets the player drag a sun or moon sprite up and down. Action records where the pointer grabbed
 * the body, and Update then pulls it toward the pointer while the left button is held. The partner
 * body moves the opposite way by the same amount, and both are clamped between edgeDown.y and
 * edgeUp.y. Each frame the height also sets the sun's tint, or the moon's mask tint and draw
 * order.
 */
using UnityEngine;

public class SunMoonController : TappedElement
{


	private Transform _tr;
	private SpriteRenderer _sr;
	private Camera _cam;
	private bool target;
	public SpriteRenderer mask;
	[SerializeField]
	private Vector3 edgeDown, edgeUp;
	[SerializeField]
	private TypeBody type;
	[SerializeField]
	private Color max, min;
	[SerializeField]
	private Color dayMask,nightMask;
	private Vector3 startMousePos;

	private Transform myFriend;

	/// <summary>
	/// инициализация переменных
	/// </summary>
	protected override void Awake ()
	{
		_tr = GetComponent<Transform>();
		_sr = GetComponent<SpriteRenderer>();
		_cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		// The sun starts at the top edge and the moon at the bottom. Each finds its partner by
		// object name.
		if(type == TypeBody.Sun)
		{
			_tr.position = new Vector3(_tr.position.x, edgeUp.y, _tr.position.z);
			myFriend = GameObject.Find("MOON").GetComponent<Transform>();
		}
		else		
		{
			_tr.position = new Vector3(_tr.position.x, edgeDown.y, _tr.position.z);
			myFriend = GameObject.Find("SUN").GetComponent<Transform>();
		}
		base.Awake ();
	}

	protected override void Start ()
	{
		base.Start ();
	}
	protected override void Update ()
	{
		if(target) MoveMouse();
		MyLight();
		base.Update ();
	}

	/// <summary>
	/// изменения цвета в зависимости от позиции тела
	/// </summary>
	private void MyLight ()
	{
		// Maps height to a blend factor, for example edgeUp.y = 3 and y = 0.5 give 2.5 / 5 = 0.5.
		// Color.Lerp clamps it to 0..1.
		float rate = (_tr.position.y + 2.0f) / (edgeUp.y + 2.0f);
		if(type == TypeBody.Sun)
		{
			_sr.color = Color.Lerp(min, max, rate);
		}
		else
		{
			mask.color = Color.Lerp(dayMask,nightMask, rate);
			// Above this height the moon is drawn with order 26, below it with order -14.
			if(_tr.position.y > -0.44f)
			{
				_sr.sortingOrder = 26;
			}
			else
			{
				_sr.sortingOrder = -14;
			}
		}
	}
	/// <summary>
	/// Движение мышью
	/// </summary>
	void MoveMouse()
	{
		if(Input.GetMouseButton(0))
		{
			//двигаем солнцем
			float pos = _cam.ScreenToWorldPoint(Input.mousePosition).y - startMousePos.y;
			float lastPos = _tr.position.y;
			// Covers only a deltaTime-scaled fraction of the distance each frame, which smooths
			// the drag.
			_tr.position = Vector3.Lerp(_tr.position, new Vector3(_tr.position.x, pos, _tr.position.z), Time.deltaTime * 3);
			//луна движется симметрично солнцу
			lastPos = lastPos - _tr.position.y ;
			// lastPos is old minus new height, so the partner moves opposite by the same distance.
			myFriend.position = new Vector3( myFriend.position.x,myFriend.position.y + lastPos, myFriend.position.z);
		ClampPos(_tr, edgeUp, edgeDown);
		ClampPos(myFriend, edgeUp, edgeDown);
		}
		else
		{
			target = false;
		}
	}
	/// <summary>
	/// Движение пальцем
	/// </summary>
	void MoveTouch()
	{
		
	}
	/// <summary>
	/// по краям тело не выходит
	/// </summary>
	private void ClampPos(Transform tr,Vector3 up, Vector3 down)
	{
		if(tr.position.y > up.y)
		{
			tr.position = new Vector3(tr.position.x, up.y, tr.position.z);

		}
		if(tr.position.y < down.y)
		{
			tr.position = new Vector3(tr.position.x, down.y, tr.position.z);

		}
	}
	public override void Action ()
	{
		target = true;
		// Offset between pointer and body, in world units.
		startMousePos = _cam.ScreenToWorldPoint (Input.mousePosition) - _tr.position;
		base.Action ();
	}


}
