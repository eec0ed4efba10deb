/*
 * Controls the player bottle in a level. Update turns position and the held mouse button into a
 * vertical force and an air gauge. FixedUpdate applies that force and pins horizontal velocity to
 * zero. Position and the gauge are published to StaticVariables for the HUD, the seagull and the
 * progress bar. Once alive is false, either from drifting left or from a seagull grab, GameOver
 * records and logs the score.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	[SerializeField] protected float F;//сила падения
	[SerializeField] protected float V;//обьем пузырька для расчета выталкивающей силы
	[SerializeField] protected float bottleVolume;//объем всей бутылки
	[SerializeField] protected float fillingRate;
	[SerializeField] protected float devastationRate;
	[SerializeField] protected float speedX;

	protected float nowBottleVolume;
	protected float normalPosX;

	protected Rigidbody2D _rigid;
	protected Transform _tr;
	protected ParticleSystem _ps;

	protected float distance;
	[SerializeField] protected float koffScore = 1;
	protected float score;

	protected float sumF;

	public bool alive = true;

	protected virtual void Awake () {
		_rigid = gameObject.GetComponent<Rigidbody2D>();
		_tr = GetComponent<Transform>();
		_ps = GetComponentInChildren<ParticleSystem>();
		
		normalPosX = _tr.localPosition.x;
		StaticVariables.distance = 0;
		StaticVariables.screen = Screen.Play;

		StaticVariables.bottle = _tr;
	}

	protected virtual void Start() {
		_ps.Play();
	}

	protected virtual void Update () {
		if(alive) {

			if(_tr.localPosition.x < -4.8f) alive = false;//--для GAMEOVER---

			distance = _rigid.position.x;
			StaticVariables.distance = Mathf.RoundToInt(distance);

			sumF = 0;

			// Above upLine the gauge refills at fillingRate per second, capped at bottleVolume.
			// Below downLine, ro·V·gravity.y is subtracted, which is upward because gravity.y is
			// negative.
			if(_rigid.position.y > StaticVariables.upLine) {//---проверяю находится ли бутылка выше верхней черты---
				if(nowBottleVolume < bottleVolume) nowBottleVolume += Time.deltaTime * fillingRate;//---если ниже то заполняем бутылку---
				else nowBottleVolume = bottleVolume;
			}
			else {
				if(_rigid.position.y < StaticVariables.downLine) {
					float recoilForce = StaticVariables.ro * V * Physics2D.gravity.y;//---расчитываем выталкивающю силы---
					sumF -= recoilForce;
				}
			}


			// Holding the button spends the gauge at devastationRate and subtracts F. The gauge
			// can dip just below zero in one frame, which blocks use until it refills.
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
	/// Called only while screen is still Play; switching it to GameOver here makes this run once.
	/// </summary>
	protected virtual void GameOver() {
		StaticVariables.distance = Mathf.RoundToInt(distance);
		StaticVariables.screen = Screen.GameOver;

		if(_rigid.position.x >= LevelLoader.RecordDistance()) LevelLoader.NewRecord(Mathf.RoundToInt(distance), StaticVariables.player);

		StaticVariables.gaV3.LogScreen("Game Over");
		StaticVariables.gaV3.LogEvent("Game Over: " + Application.loadedLevel, "Distance: " + Mathf.RoundToInt(distance), "Bottle: " + StaticVariables.player, 1);
	}

	void FixedUpdate () {
		// Horizontal velocity is zeroed every physics step, and sumF is whatever Update computed
		// last.
		_rigid.velocity = new Vector2(0, _rigid.velocity.y);
		_rigid.AddForce(new Vector2(0, sumF));
	}
}
