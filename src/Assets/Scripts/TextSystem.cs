/*
 * Shows one message at a time from the array chosen for StaticVariables.player. Update waits time
 * seconds, stores the next message and sets the Close animator flag. SetText then shows it and
 * switches to Open, and FinishChangeText clears both flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextSystem : MonoBehaviour {

	public string[] msg, msgLong, msgBig;

	[SerializeField]
	private float time;

	private string[] _msg;
	private float _timer;
	private int i;
	private string msgNow = string.Empty;
	bool animation;
	Text _t;
	Animator _anim;
	void Awake()
	{
		_t = GetComponentInChildren<Text>();
		_anim = GetComponentInChildren<Animator>();
		switch (StaticVariables.player) 
		{
		case Player.Standart:
		// Any unlisted player type falls back to msg.
		default:
			_msg = msg;
			break;
		case Player.Long:
			_msg = msgLong;
			break;
		case Player.Big:
			_msg = msgBig;
			break;
		}

	}
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
		if(!animation)
		{
			if(_timer > time)
			{
				if(i < _msg.Length)
				{	
					msgNow = _msg[i];
					i++;
					animation = true;
				}
				// The timer also resets after the last message, so nothing further is shown.
				_timer = 0;
			}
			else
			{
				_timer += Time.deltaTime;
			}
		}
		else
		{
			_anim.SetBool("Close", true);
			_anim.SetBool("Open",false);
		}
	}
	void SetText()
	{
		_t.text = msgNow;
		animation = false;
		_anim.SetBool("Open",true);
		_anim.SetBool("Close", false);
	}
	void FinishChangeText()
	{
		_anim.SetBool("Open",false);
		_anim.SetBool("Close", false);
	}
}
