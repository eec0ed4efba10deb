/*
 * Ends the tutorial. Losing reloads the current scene, while winning unlocks the Standart bottle,
 * marks the tutorial as passed and loads scene 1.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	
	// Use this for initialization
	public void Start () 
	{

	}
	
	public void Lose()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Win()
	{
		StaticVariables.newObject = Player.Standart;
		StaticVariables.openNewObject = true;
		ProgressLoader.SetOpenBottle(Player.Standart);
		ProgressLoader.SetPassedTutorial();
		Application.LoadLevel(1);
	}
}
