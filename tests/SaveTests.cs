using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest {
	static string DataFile(string name) {
		return Path.Combine(Application.persistentDataPath, name);
	}

	[Fact]
	public void ProgressIsCreatedKeptAndMovesTheCaseClass() {
		// A fresh directory makes Download create progress.dat from nothing.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		ProgressLoader.Download();
		Assert.True(File.Exists(DataFile("progress.dat")));
		ProgressLoader.SetOpenBottle(Player.Long);
		ProgressLoader.Download();
		Assert.True(ProgressLoader.GetBottle(Player.Long));
		Assert.False(ProgressLoader.GetBottle(Player.Big));
		Assert.Equal(ClassCases.EasyLevels, ProgressLoader.NowClassCase());
		ProgressLoader.SetOpenBottle(Player.Big);
		// Opening Big moves the case class from EasyLevels to d60.
		Assert.Equal(ClassCases.d60, ProgressLoader.NowClassCase());
	}

	[Fact]
	public void LevelsHoldOneRecordPerLevelSceneAndGrowWithThem() {
		Assert.Equal(6, XDocument.Load(DataFile("Levels.dat")).Root.Elements().Count());
		Host.Load(4);
		LevelLoader.NewRecord(42, Player.Long);
		Assert.Equal(42, LevelLoader.RecordDistance());
		Assert.Equal(Player.Long, LevelLoader.RecordBottle());
		Assert.Equal(42, LevelLoader.MaxRecord());
		Application.levelCount = 11;
		LevelLoader.Download();
		// 11 scenes give 8 entries, one per scene past the first three. Existing records survive
		// the growth.
		Assert.Equal(8, XDocument.Load(DataFile("Levels.dat")).Root.Elements().Count());
		Assert.Equal(42, LevelLoader.RecordDistance());
	}
}
