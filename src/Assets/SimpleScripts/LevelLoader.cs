/*
 * Stores each level's record distance and bottle in Levels.dat as XML under persistentDataPath.
 * Download must run before the record accessors, because until then Lvls is null. A level's slot
 * is the loaded scene index minus noLevelScene, so the first 3 scenes are not levels.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
public static class LevelLoader {
	static LevelSerializable[] Lvls;
	
	[XmlArray("Levels")]
	[XmlArrayItem("Level", typeof(LevelSerializable))]
	static int easyLevels = 3;
	public static bool download;
	static int noLevelScene = 3;
	static int noLevelSceneDown;

	public static int NoLevelScene{ 
		get { return noLevelScene;}
	}
	public static int NoLevelSceneDown{ 
		get { return noLevelSceneDown;}
	}
	public static int EasyLevels{ 
		get { return easyLevels;}
	}
	public static void Download (){
		Debug.Log("Download settings");
		Debug.Log(Application.persistentDataPath + "/Levels");
		if (!File.Exists(Application.persistentDataPath + "/Levels.dat")){
			FirstInitial();
			Save();
			Lvls = new LevelSerializable[1];
		}
		download = DownloadLvls();
		if (download){
			// With 20 scenes in the build there are 17 slots. If the file holds 15, the array is
			// rebuilt with 17 defaults, the 15 saved entries are copied back, and the file is
			// saved and reloaded.
			int length =  Application.levelCount - noLevelScene - noLevelSceneDown;
			if (length > Lvls.Length){
				LevelSerializable[] temp = Lvls;
				FirstInitial();
				for (int i = 0; i < temp.Length; i++){
					Lvls[i] = temp[i];
				}
				Save();
				download = DownloadLvls();
			}
		}
	}
	static void SaveLoader(){
		TextAsset levels = Resources.Load("Levels") as TextAsset;
		Debug.Log(levels.text);
		File.WriteAllBytes(Application.persistentDataPath + "/Levels.dat",levels.bytes);
	}
	static void FirstInitial(){
		int length = Application.levelCount - noLevelScene - noLevelSceneDown;
		Lvls = new LevelSerializable[length];
		for (int i = 0; i < length; i++){
			Lvls[i] = new LevelSerializable();
		}
	}
	/// <summary>
	/// FileMode.Create replaces the whole file. The method returns false without writing when
	/// nothing is loaded.
	/// </summary>
	public static bool Save(){
		if (Lvls != null){
			XmlSerializer formatter = new XmlSerializer(typeof(LevelSerializable[]));
			Stream fs = new FileStream(Application.persistentDataPath + "/Levels.dat", FileMode.Create);
			formatter.Serialize(fs, Lvls);
			fs.Close();
			return true;
		}
		return false;
	}
	/// <summary>
	/// Throws if the file is missing or is not valid XML for this array type; it returns false only
	/// when the result is not a LevelSerializable array.
	/// </summary>
	static bool DownloadLvls (){
		XmlSerializer formatter = new XmlSerializer(typeof(LevelSerializable[]));
		TextReader tr = new StreamReader(Application.persistentDataPath + "/Levels.dat");
		Lvls = (formatter.Deserialize(tr) as LevelSerializable[]);
		tr.Close();
		if (Lvls != null) return true;
		return false;
	}
	public static int RecordDistance(){
		// A loaded scene index of 5 reads Lvls[2].
		return Lvls[Application.loadedLevel - noLevelScene].record;
	}
	public static Player RecordBottle(){
		return Lvls[Application.loadedLevel - noLevelScene].bottle;
	}
	public static void NewRecord(int record, Player bottle){
		Lvls[Application.loadedLevel - noLevelScene].record = record;
		Lvls[Application.loadedLevel - noLevelScene].bottle = bottle;
		Save();
	}
	/// <summary>
	/// Returns the highest record across all levels, or 0 when there are no levels or no positive
	/// record.
	/// </summary>
	public static int MaxRecord(){
		int max = 0;
		for (int i = 0; i < Lvls.Length; i++){
			if (max < Lvls[i].record){
				max = Lvls[i].record;
			}
		}
		return max;
	}
}
