/*
 * Holds the player's unlock progress in a static ProgressSeriazible and stores it as XML in
 * progress.dat under the persistent data path. Download must run before the getters and setters,
 * because they read the static progress. When no file exists, Download creates and saves a default
 * one, then reads the file back. Each setter changes one flag and saves at once, rewriting the
 * whole file.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
public static class ProgressLoader {
	/// <summary>
	/// True when the last file read produced a progress object.
	/// </summary>
	public static bool download;
	
	/// <summary>
	/// Null until Download runs; every method here reads or writes it.
	/// </summary>
	static ProgressSeriazible progress;
	
	

	public static void Download () {
		Debug.Log("Download progress");
		Debug.Log(Application.persistentDataPath + "/Progress");
		// On a first run there is no file, so a default object is written first and DownloadXML
		// below has a file to read.
		if (!File.Exists(Application.persistentDataPath + "/progress.dat")){
			progress =  new ProgressSeriazible();
			Save ();
		}
		download = DownloadXML();
		
	}
	/// <summary>
	/// Returns false without touching the file when nothing is loaded; FileMode.Create truncates an
	/// existing file, so each save rewrites it whole.
	/// </summary>
	public static bool Save(){
		if (progress != null){
			XmlSerializer formatter = new XmlSerializer(typeof(ProgressSeriazible));
			Stream fs = new FileStream(Application.persistentDataPath + "/progress.dat", FileMode.Create);
			formatter.Serialize(fs, progress);
			fs.Close();
			return true;
		}
		return false;
	}
	/// <summary>
	/// Replaces the in-memory progress with the file contents and returns true when that produced
	/// an object.
	/// </summary>
	static bool DownloadXML () {
		XmlSerializer formatter = new XmlSerializer(typeof(ProgressSeriazible));
		TextReader tr = new StreamReader(Application.persistentDataPath + "/progress.dat");
		progress = (formatter.Deserialize(tr) as ProgressSeriazible);
		tr.Close();
		if (progress != null) return true;
		return false;
	}
	/// <summary>
	/// Maps a Player to its unlock flag; values not listed return false.
	/// </summary>
	public static bool GetBottle(Player p){
		switch (p){
			case Player.Standart:
				return progress.Standart;
			case Player.Long:
				return progress.Long;
			case Player.Big:
				return progress.Big;
			case Player.Coconut:
				return progress.Coconut;
			case Player.Mine:
				return progress.Mine;
			case Player.Duck:
				return progress.Duck;
			case Player.Volleyball:
				return progress.Volleyball;
			case Player.DiscoBall:
				return progress.DiscoBall;
			case Player.Radio:
				return progress.Radio;
			case Player.Acorn:
				return progress.Acorn;
			case Player.OldOldWine:
				return progress.OldOldWine;
			case Player.Fridge:
				return progress.Fridge;
			case Player.BeachBall:
				return progress.BeachBall;
			default:
				return false; 
		}
	}
	/// <summary>
	/// Sets the flag for the type and saves; an unlisted value changes nothing but still triggers a
	/// save.
	/// </summary>
	public static void SetOpenBottle(Player p){
		switch (p){
			case Player.Standart:
				progress.Standart = true;
				break;
			case Player.Long:
				progress.Long = true;
				break;
			case Player.Big:
				progress.Big = true;
				break;
			case Player.Coconut:
				progress.Coconut = true;
				break;
			case Player.Mine:
				progress.Mine = true;
				break;
			case Player.Duck:
				progress.Duck = true;
				break;
			case Player.Volleyball:
				progress.Volleyball = true;
				break;
			case Player.DiscoBall:
				progress.DiscoBall = true;
				break;
			case Player.Radio:
				progress.Radio = true;
				break;
			case Player.Acorn:
				progress.Acorn = true;
				break;
			case Player.Fridge:
				progress.Fridge = true;
				break;
			case Player.OldOldWine:
				progress.OldOldWine = true;
				break;
			case Player.BeachBall:
				progress.BeachBall = true;
				break;
		}
		Save();
	}
	//For advice
	public static bool GetTutorial(){
		return progress.passedTutor;
	}
	/// <summary>
	/// Marks the tutorial as passed and saves at once.
	/// </summary>
	public static void SetPassedTutorial(){
		progress.passedTutor = true;
		Save();
	}
	/// <summary>
	/// True only when both Long and Big are unlocked, the same pair that moves EasyLevels to d60
	/// below.
	/// </summary>
	public static bool GetEasyPassed (){
		if (progress.Long && progress.Big){
			return true;
		}else{
			return false;
		}
	}
	/// <summary>
	/// Moves classCase at most one step per call, so a save at EasyLevels with every flag set needs
	/// three calls to reach d170; the change is not saved here.
	/// </summary>
	public static ClassCases NowClassCase(){ //обновление максимуличных классов в таблице Progress
		switch (progress.classCase){
			case ClassCases.EasyLevels:
				if (progress.Big && progress.Long)
					progress.classCase = ClassCases.d60;
				break;
			case ClassCases.d60:
				if (progress.Coconut && progress.Mine && progress.Duck && progress.Volleyball)
					progress.classCase = ClassCases.d100;
				break;
			case ClassCases.d100:
				if (progress.DiscoBall && progress.Radio && progress.Acorn)
					progress.classCase = ClassCases.d170;
				break;
			// No condition moves d170 on.
			case ClassCases.d170:
				
				break;
		}
		return progress.classCase;
	} 
}
