/*
 * Tutorial bottle controller with the same gauge, lift and force loop, but without analytics or
 * records. Passing world x 68 marks the tutorial passed, opens the Standart bottle and sets the
 * menu animator's win flag. Dying sets its lose flag.
 */
using UnityEngine;

public class PlayerForTutorial : MonoBehaviour {
	[SerializeField] private float F;//сила падения
	[SerializeField] private float V;//обьем пузырька для расчета выталкивающей силы
	[SerializeField] private float bottleVolume;//объем всей бутылки
	[SerializeField] private float fillingRate;
	[SerializeField] private float devastationRate;
	[SerializeField] private float speedX;
	
	private float nowBottleVolume;
	private float normalPosX;

	public Animator _anim;
	private Rigidbody2D _rigid;
	private Transform _tr;
	private ParticleSystem _ps;
	
	private GameObject _pb;
	private Material _pbM;
	
	private float distance;
	[SerializeField] private float koffScore = 1;
	private float score;
	
	private float sumF;

	[HideInInspector] public bool alive = true;

	void Awake () {
		// Objects named Menu and ProgressBarSR must exist in the scene, or these lookups throw in
		// Awake.
		_anim = GameObject.Find("Menu").GetComponent<Animator>();
		_pb = GameObject.Find("ProgressBarSR");
		_rigid = gameObject.GetComponent<Rigidbody2D>();
		_pbM = _pb.GetComponent<SpriteRenderer>().material;
		_tr = GetComponent<Transform>();
		_ps = GetComponentInChildren<ParticleSystem>();
		
		normalPosX = _tr.localPosition.x;
		StaticVariables.distance = 0;
		StaticVariables.screen = Screen.Play;
	}
	
	void Start() {
		_ps.Play();
	}

	void Update () {
		if(alive) {
			if(_tr.localPosition.x < -4.8f) alive = false;//--для GAMEOVER---

			// This runs every frame while x stays past 68, so the save calls repeat.
			if(_tr.position.x > 68) {
				ProgressLoader.SetPassedTutorial();
				ProgressLoader.SetOpenBottle(Player.Standart);
				_anim.SetBool("win", true);
			}

			distance = _rigid.position.x;
			StaticVariables.distance = Mathf.RoundToInt(distance);
			
			sumF = 0;

			if(_rigid.position.y > StaticVariables.upLine) {//---проверяю находится ли бутылка выше верхней черты---
				if(nowBottleVolume < bottleVolume) nowBottleVolume += Time.deltaTime * fillingRate;//---если ниже то заполняем бутылку---
				else nowBottleVolume = bottleVolume;
			}
			else {
				if(_rigid.position.y < StaticVariables.downLine) {
					// The lift is upward because gravity.y is negative.
					float recoilForce = StaticVariables.ro * V * Physics2D.gravity.y;//---расчитываем выталкивающю силы---
					sumF -= recoilForce;
				}
			}


			if(Input.GetMouseButton(0) && nowBottleVolume > 0) {
				nowBottleVolume -= Time.deltaTime * devastationRate;
				sumF -= F;
				_ps.emissionRate = 40;
			}
			else _ps.emissionRate = 0;
			
			
			StaticVariables.positionPB = nowBottleVolume / bottleVolume;
		}
		else if(StaticVariables.screen == Screen.Play) GameOver();
	}
	
	/// <summary>
	/// Screen stays Play here, so Update calls this again on every frame after death.
	/// </summary>
	private void GameOver() {
		StaticVariables.distance = Mathf.RoundToInt(distance);
		_anim.SetBool("lose", true);
	}
	
	/// <summary>
	/// Zeroes horizontal velocity and applies the last sumF vertically.
	/// </summary>
	void FixedUpdate () {
		_rigid.velocity = new Vector2(0, _rigid.velocity.y);
		_rigid.AddForce(new Vector2(0, sumF));
	}
}
