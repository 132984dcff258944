using Xunit;
using UnityEngine;

public class LevelMapTests {
	static Transform Path() {
		DrawLine line = new GameObject("path").AddComponent<DrawLine>();
		line.galaxy = 1;
		EngineHost.Frame();
		return line.transform;
	}

	// The path runs from star to star up to the last unlocked level, a wide line and a thin one over it.
	[Fact]
	public void PathEndsAtTheLastUnlockedLevel() {
		Game.Start();
		Util.saveLevelScore("World01-Level01", 30f);
		Assert.Equal(0, Path().childCount);
		Game.Start();
		Util.saveLevelScore("World01-Level01", 15f);
		Util.saveLevelScore("World01-Level02", 40f);
		Transform path = Path();
		Assert.Equal(4, path.childCount);
		LineRenderer last = path.GetChild(3).GetComponent<LineRenderer>();
		Assert.Equal(Constants.LEVEL_MAP_STARS_POSITION[1], last.GetPosition(0));
		Assert.Equal(Constants.LEVEL_MAP_STARS_POSITION[2], last.GetPosition(1));
	}

	[Fact]
	public void GalaxySwitchLoadsItsRecordsOnlyOnceUnlocked() {
		GameObject button = null;
		Game.Start(scene => button = Game.Tappable("switch", Vector3.zero));
		Application.LoadLevel("Records-World01");
		button.AddComponent<ChangeGalaxyRecord>();
		Game.Tap(button);
		Assert.Equal("Records-World01", Application.loadedLevelName);
		Util.saveLevelScore("World01-Level10", 30f);
		Application.LoadLevel("Records-World01");
		button.AddComponent<ChangeGalaxyRecord>();
		Game.Tap(button);
		Assert.Equal("Records-World02", Application.loadedLevelName);
	}
}
