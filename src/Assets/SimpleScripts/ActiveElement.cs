/*
 * Tappable element for one Player type: hidden when the type is locked in saved progress, animated
 * open when just unlocked, and a tap selects the type and loads the level.
 */
using UnityEngine;

public class ActiveElement : TappedElement {
	[SerializeField]Player myType;
	Animator _anim;

	protected override void Awake () {
		// Looks on this object, then on parents, then on children.
		_anim = GetComponent<Animator>();
		if(_anim == null)
			_anim = GetComponentInParent<Animator>();
		if (_anim == null)
			_anim = GetComponentInChildren<Animator>();
		
		if (!ProgressLoader.GetBottle(myType))
			gameObject.SetActive(false);
		else
			if (StaticVariables.openNewObject && StaticVariables.newObject == myType)
			_anim.SetBool("open",true);
		base.Awake ();
	}
	protected override void Start(){
		base.Start();
	}
	protected override void Update(){
		base.Update();
	}
	public override void Action (){
		StaticVariables.player = myType;
			StaticVariables.LoadLevel();
	}
}
