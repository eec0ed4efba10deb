/*
 * Decides at scene start whether to spawn a case, and later runs the reward carousel that reveals
 * it. Start rolls a chance, builds the list of bottle types in the current case class that
 * GetBottle reports as false, picks one at random and places the case prefab at that class's
 * anchor. Update counts down the shared StaticVariables timer. On the GameOver screen it drives
 * the public static cState through Start, Play, Finish and End. Nothing in this class sets cState
 * to Start, so the carousel only begins when other code does. The End state records the bottle,
 * waits, and loads scene 1.
 */
using UnityEngine;
using System.Collections.Generic;
public class CaseManager : MonoBehaviour {
	/// <summary>
	/// Shared across scripts and reset in Awake so that a reloaded scene starts idle.
	/// </summary>
	public static CarouselState cState = CarouselState.None;
	public GameObject prefabCase;
	public Transform easy;
	public Transform d60;
	public Transform d100;
	public Transform d170;
	bool haveCase;

	Animator _anim;

	public CaseIcon[] prefabsIconCase;
	/// <summary>
	/// Signed horizontal speed that MoveCarousel applies to every icon; PlayCarousel recomputes it
	/// each frame.
	/// </summary>
	float _speed;
	[SerializeField]Transform left;
	[SerializeField]Transform right;
	[SerializeField]Transform center;
	Transform myTargetIcon;
	/// <summary>
	/// The negative default moves icons left, which is the direction the wrap check in MoveCarousel
	/// expects.
	/// </summary>
	[SerializeField]float speedX = -1f;
	/// <summary>
	/// Seconds of fast spinning in the Play state; it is used up and never reset within the scene.
	/// </summary>
	[SerializeField]float timeAnimation = 3f;
	/// <summary>
	/// Seconds the End state waits before loading scene 1.
	/// </summary>
	float closeDelay = 3f;

	void Awake(){
		cState = CarouselState.None;
	}
	void Start () {
		// Gives each icon the wrap bounds and hides it until OpenCarousel shows it.
		for (int i = 0; i < prefabsIconCase.Length; i++){
			prefabsIconCase[i].left = left.localPosition;
			prefabsIconCase[i].right = right.localPosition;
			prefabsIconCase[i]._go.SetActive(false);
		}

		_anim = GetComponent<Animator>();

		// Clears the shared reward first, so a result from an earlier run cannot carry over when
		// no case spawns.
		StaticVariables.openNewObject = false;
		StaticVariables.newObject = Player.Standart;
		// While the countdown is still positive, the lower probability applies; once it has run
		// out, the upper one applies.
		float cof = 0; 
		if (StaticVariables.timeRemainingUntilTheNewCase > 0)
			cof = StaticVariables.lowerBoundProbability;
		else
			cof = StaticVariables.upperBoundProbability;
		// Random.Range with ints returns 0 to 99, and the test is inclusive, so a cof of 10 passes
		// for 11 of the 100 values, an 11% chance.
		int rand = Random.Range(0,100);
		if (rand <= cof){ // вероятность 
			Debug.Log("Generate case!");
			Player type = Player.Standart;
			List<Player> list = new List<Player>();
			// Only bottles that GetBottle reports as false for the current class are candidates;
			// any other class value leaves the list empty.
			switch (ProgressLoader.NowClassCase()){
				case ClassCases.EasyLevels:
					if (!ProgressLoader.GetBottle(Player.Long))
						list.Add(Player.Long);
					if (!ProgressLoader.GetBottle(Player.Big))
						list.Add(Player.Big);
					break;
				case ClassCases.d60:
					if (!ProgressLoader.GetBottle(Player.Coconut))
						list.Add(Player.Coconut);
					if (!ProgressLoader.GetBottle(Player.Mine))
						list.Add(Player.Mine);
					if (!ProgressLoader.GetBottle(Player.Duck))
						list.Add(Player.Duck);
					if (!ProgressLoader.GetBottle(Player.Volleyball))
						list.Add(Player.Volleyball);
					break;
				case ClassCases.d100:
					if (!ProgressLoader.GetBottle(Player.DiscoBall))
						list.Add(Player.DiscoBall);
					if (!ProgressLoader.GetBottle(Player.Radio))
						list.Add(Player.Radio);
					if (!ProgressLoader.GetBottle(Player.Acorn))
						list.Add(Player.Acorn);
					break;
				case ClassCases.d170:
					if (!ProgressLoader.GetBottle(Player.Fridge))
						list.Add(Player.Fridge);
					if (!ProgressLoader.GetBottle(Player.OldOldWine))
						list.Add(Player.OldOldWine);
					if (!ProgressLoader.GetBottle(Player.BeachBall))
						list.Add(Player.BeachBall);
					break;
			}
			// If every candidate is already owned, no case is created and the animator flag stays
			// off.
			if (list.Count > 0){
				type = GetRandomPlayerFromList(list);
				GenerateGOCase(type);
				haveCase = true;
				_anim.SetBool("play",true);
			}
		}
		
	}
	/// <summary>
	/// Picks uniformly, because the int overload of Random.Range excludes list.Count, and logs the
	/// chosen type.
	/// </summary>
	Player GetRandomPlayerFromList(List<Player> list){
		int i = Random.Range(0,list.Count);
		StaticVariables.gaV3.LogEvent("GENERATE CASE",list[i].ToString(),string.Empty,0);
		return list[i];
	}
	/// <summary>
	/// The spawned case learns its type through CaseLogic.myType. It is placed at the anchor for
	/// the current class, or at the world origin for any class not listed.
	/// </summary>
	void GenerateGOCase(Player type){
		GameObject go = Instantiate(prefabCase) as GameObject;
		CaseLogic logic = go.GetComponent<CaseLogic>();
		logic.myType = type;
		Vector3 v = Vector3.zero;
		switch (ProgressLoader.NowClassCase()){
			case ClassCases.EasyLevels:
				v = easy.position;
				break;
			case ClassCases.d60:
				v = d60.position;
				break;
			case ClassCases.d100:
				v = d100.position;
				break;
			case ClassCases.d170:
				v = d170.position;
				break;
		}
		go.transform.position = v;
	}

	void Update () {
		// The countdown stops just below -1 (for example -1.02) and stays there, which keeps Start
		// comparing against a negative value.
		if (StaticVariables.timeRemainingUntilTheNewCase >= -1)
			StaticVariables.timeRemainingUntilTheNewCase -= Time.deltaTime;

		
		if (StaticVariables.screen == Screen.GameOver){
			switch (cState){
				case CarouselState.None:
					break;
				case CarouselState.Start:
					StaticVariables.gaV3.LogScreen("Open carousel");
					OpenCarousel();
					cState = CarouselState.Play;
					break;
				// Each Play frame moves the icons at the previous speed and then updates the
				// speed. When timeAnimation reaches 0, the state moves to Finish.
				case CarouselState.Play:
					MoveCarousel();
					if (timeAnimation > 0)
						PlayCarousel();
					else
						cState = CarouselState.Finish;
					break;
				// Finish repeats every frame until the target icon is centred, and SetOpenBottle
				// is called on each of those frames.
				case CarouselState.Finish:
					MoveCarousel();
					FinishCarousel();
					ProgressLoader.SetOpenBottle(StaticVariables.newObject);
					break;
				// After closeDelay seconds (3 by default), the opened type is logged and build
				// scene 1 is loaded.
				case CarouselState.End:
					closeDelay -= Time.deltaTime;
					if (closeDelay < 0){
						StaticVariables.gaV3.LogEvent("OPEN CASE", StaticVariables.newObject.ToString(), string.Empty, 0);
						Application.LoadLevel(1);
					}
					break;
			}
		}
	}
	/// <summary>
	/// The icon array must list the 13 bottle types in exactly this switch order, Standart at 0
	/// through BeachBall at 12, or the wrong icon becomes the target.
	/// </summary>
	void OpenCarousel(){
		for (int i = 0; i < prefabsIconCase.Length; i++){
			prefabsIconCase[i]._go.SetActive(true);
			prefabsIconCase[i].xSpeed = speedX;
		}
		switch (StaticVariables.newObject){
			case Player.Standart:
				myTargetIcon = prefabsIconCase[0]._tr;
				break;
			case Player.Long:
				myTargetIcon = prefabsIconCase[1]._tr;
				break;
			case Player.Big:
				myTargetIcon = prefabsIconCase[2]._tr;
				break;
			case Player.Coconut:
				myTargetIcon = prefabsIconCase[3]._tr;
				break;
			case Player.Mine:
				myTargetIcon = prefabsIconCase[4]._tr;
				break;
			case Player.Duck:
				myTargetIcon = prefabsIconCase[5]._tr;
				break;
			case Player.Volleyball:
				myTargetIcon = prefabsIconCase[6]._tr;
				break;
			case Player.DiscoBall:
				myTargetIcon = prefabsIconCase[7]._tr;
				break;
			case Player.Radio:
				myTargetIcon = prefabsIconCase[8]._tr;
				break;
			case Player.Acorn:
				myTargetIcon = prefabsIconCase[9]._tr;
				break;
			case Player.Fridge:
				myTargetIcon = prefabsIconCase[10]._tr;
				break;
			case Player.OldOldWine:
				myTargetIcon = prefabsIconCase[11]._tr;
				break;
			case Player.BeachBall:
				myTargetIcon = prefabsIconCase[12]._tr;
				break;
		}
		Debug.Log("Target icon: " + myTargetIcon.name);
	}
	/// <summary>
	/// Shifts every icon along world x by _speed. An icon whose local x passes the left marker
	/// jumps to the right marker, which makes the strip loop.
	/// </summary>
	void MoveCarousel () {
		for (int i = 0; i < prefabsIconCase.Length; i++){
			prefabsIconCase[i]._tr.position += Vector3.right * _speed * Time.deltaTime;
			Vector3 v = prefabsIconCase[i]._tr.localPosition;
			if (v.x < left.localPosition.x)
				prefabsIconCase[i]._tr.localPosition = right.localPosition;
		}
	}
	/// <summary>
	/// Speed decays linearly with the time left. With speedX -1 it starts near -3.5, is -2 at 1.5 s
	/// left and -0.5 at the end.
	/// </summary>
	void PlayCarousel(){
		timeAnimation -= Time.deltaTime;
		_speed = speedX * (timeAnimation + 0.5f);
		
	}
	void SetSpeed(float speed) {
		for (int i = 0; i < prefabsIconCase.Length; i++){
			prefabsIconCase[i].xSpeed = speed;
		}
	}
	/// <summary>
	/// Measures the straight distance from the target icon to the centre. When the target is right
	/// of centre, the speed given to the icons is capped at that distance. _speed is left
	/// unchanged, so MoveCarousel keeps moving at the last Play speed. Within 0.04 units, the state
	/// becomes End and every icon is stopped.
	/// </summary>
	void FinishCarousel(){
		float newSpeed = _speed;
		float distance = (myTargetIcon.position - center.position).magnitude;
		
		if (myTargetIcon.position.x > center.position.x){
			if (newSpeed > distance)
				newSpeed = distance;
		}
		SetSpeed(newSpeed);
		if (distance <= 0.04f){
			cState = CarouselState.End;
			for (int i = 0; i < prefabsIconCase.Length; i++){
				prefabsIconCase[i].Stop();
			}
		}
	}
	/// <summary>
	/// Turns off the animator flag that Start set when a case was generated.
	/// </summary>
	public void EnabledPlayAnimator(){
		_anim.SetBool("play",false);
	}
}
