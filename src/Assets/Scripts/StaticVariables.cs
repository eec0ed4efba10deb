/*
 * Global state shared by the level scripts: level tuning values, the bottle transform, current
 * player, distance and screen, analytics, ad flags, gauge fraction, case timing and the new-object
 * flag.
 */
using UnityEngine;


public static class StaticVariables {
	public static float quietArea;
	public static float ro;//плотность воды
	public static float waterLevel;
	public static float upLine;
	public static float downLine;
	public static float sizeMapX;
	public static float sizeGenerateObjectX;
 	public static float coffWindage;

	public static Transform bottle;
	
	public static Player player;
	public static int distance;
	public static Screen screen;
	
	public static GoogleAnalyticsV3 gaV3;
	public static int countReplayOnLevel;
	
	public static bool dontShowVideo = true;//false - мы рекламу в конце уровня
	public static bool firstVideo = true; //true если рекламусмотрели впервый раз за сессию
	
	public static float positionPB;
	public static float timeRemainingUntilTheNewCase;
	public static float lowerBoundProbability = 10;
	public static float upperBoundProbability = 50;
	public static float cooldownCase = 600;
	
	public static bool openNewObject;
	public static Player newObject;

	/// <summary>
	/// Random.Range excludes finishLevel. Before the easy levels are passed, it picks among the
	/// EasyLevels scenes starting at NoLevelScene. Afterwards it picks from the scene after them up
	/// to the last built scene.
	/// </summary>
	public static void LoadLevel() {
		int startLevel = LevelLoader.NoLevelScene;
		int finishLevel = LevelLoader.NoLevelScene + LevelLoader.EasyLevels;
		if(ProgressLoader.GetEasyPassed()) {
			finishLevel = Application.levelCount;
			startLevel = LevelLoader.NoLevelScene + LevelLoader.EasyLevels;
		}
		
		int newLevel = Random.Range(startLevel, finishLevel);
		Application.LoadLevel(newLevel);
	}
}
