/*
 * Spawns the prefab that matches StaticVariables.player as a child of this object and publishes
 * its transform as StaticVariables.bottle, which CaseLogic reads for its distance check. In Start
 * it also places a record marker at the stored record distance when that distance exceeds 15.
 */
using UnityEngine;

public class GeneratePerson : MonoBehaviour {
	public GameObject Standart;
	public GameObject Long;
	public GameObject Big;
	public GameObject Coconut;
	public GameObject Mine;
	public GameObject Duck;
	public GameObject Volleyball;
	public GameObject DiscoBall;
	public GameObject Radio;
	public GameObject Acorn;
	public GameObject OldOldWine;
	public GameObject Fridge;
	public GameObject BeachBall;
	public GameObject record;

	/// <summary>
	/// Runs in Awake so StaticVariables.bottle is set before any Update reads it.
	/// </summary>
	void Awake () {
		GameObject go = null;
		switch (StaticVariables.player){
			case Player.Standart:
				go = Instantiate(Standart) as GameObject; 
				break;
			case Player.Long:
				go = Instantiate(Long) as GameObject; 
				break;
			case Player.Big:
				go = Instantiate(Big) as GameObject; 
				break;
			case Player.Coconut:
				go = Instantiate(Coconut) as GameObject; 
				break;
			case Player.Mine:
				go = Instantiate(Mine) as GameObject; 
				break;
			case Player.Duck:
				go = Instantiate(Duck) as GameObject;
				break;
			case Player.Volleyball:
				go = Instantiate(Volleyball) as GameObject;
				break;
			case Player.DiscoBall:
				go = Instantiate(DiscoBall) as GameObject;
				break;
			case Player.Radio:
				go = Instantiate(Radio) as GameObject;
				break;
			case Player.Acorn:
				go = Instantiate(Acorn) as GameObject;
				break;
			case Player.Fridge:
				go = Instantiate(Fridge) as GameObject;
				break;
			case Player.OldOldWine:
				go = Instantiate(OldOldWine) as GameObject;
				break;
			case Player.BeachBall:
				go = Instantiate(BeachBall) as GameObject;
				break;
		}
		// Assigning a parent keeps the world position, so localPosition is set afterwards to place
		// the player relative to this object.
		go.transform.parent = gameObject.transform;
		go.transform.localPosition = new Vector3(-1,0.6f,10);
		StaticVariables.bottle = go.transform;
	}
	void Start(){
		// The marker goes at x equal to the record distance, so a record of 40 spawns it at
		// (40,0,0); records of 15 or less spawn no marker.
		if (LevelLoader.RecordDistance() > 15){
			Debug.Log("record: " + LevelLoader.RecordDistance());
			Instantiate(record, new Vector3(LevelLoader.RecordDistance(),0,0), Quaternion.identity);
			Debug.Log("GENERATE!");
		}
	}
}
