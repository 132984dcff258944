using Xunit;
using UnityEngine;

public class LevelMapTests {
	/// <summary>
	/// The frame lets the DrawLine build its child lines before they are counted.
	/// </summary>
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
		// 30 s is past level 1's 20 s bronze edge, so level 2 stays locked and no line is drawn.
		Util.saveLevelScore("World01-Level01", 30f);
		Assert.Equal(0, Path().childCount);
		Game.Start();
		Util.saveLevelScore("World01-Level01", 15f);
		Util.saveLevelScore("World01-Level02", 40f);
		Transform path = Path();
		// Two segments, star 0 to 1 and star 1 to 2, each a wide and a thin line, make four
		// children. Here 15 s opens level 2 and 40 s on it opens level 3.
		Assert.Equal(4, path.childCount);
		LineRenderer last = path.GetChild(3).GetComponent<LineRenderer>();
		Assert.Equal(Constants.LEVEL_MAP_STARS_POSITION[1], last.GetPosition(0));
		Assert.Equal(Constants.LEVEL_MAP_STARS_POSITION[2], last.GetPosition(1));
	}

	[Fact]
	public void GalaxySwitchLoadsItsRecordsOnlyOnceUnlocked() {
		GameObject button = null;
		// The callback runs on each scene load, so every load makes a fresh bare button, and the
		// component has to be added again.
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

	/// <summary>
	/// Stars lie 2 units apart on x under the camera at (0, 10, 0). A star at x 2 is tapped at
	/// screen x width/2 + 200, and the downward ray hits only its unit box.
	/// </summary>
	static LevelSelector Star(string world, string level, float x) {
		LevelSelector star = Game.Tappable("star", new Vector3(x, 0, 0)).AddComponent<LevelSelector>();
		star.world = world;
		star.level = level;
		star.textureGold = new Texture2D(8, 8) { name = "gold" };
		star.textureIncomplete = new Texture2D(8, 8) { name = "incomplete" };
		return star;
	}

	[Fact]
	public void StarsShowMedalsMarkTheNextLevelAndPlayOnlyUnlockedLevels() {
		Game.Start();
		Util.saveLevelScore("World01-Level01", 9f);
		GameObject marker = new GameObject("marker");
		marker.tag = "NextStar";
		marker.active = false;
		LevelSelector[] stars = { Star("1", "1", -2), Star("1", "2", 0), Star("1", "3", 2) };
		foreach(LevelSelector star in stars) star.nextStar = marker.transform;
		Game.Tap(stars[2].gameObject);
		// Level 1 at 9 s shows gold, while open-but-unplayed level 2 and locked level 3 both show
		// incomplete. The single marker moves onto level 2's star.
		Assert.Equal(new[] { "gold", "incomplete", "incomplete" }, System.Array.ConvertAll(stars, s => s.renderer.material.mainTexture.name));
		Assert.Equal(stars[1].transform.position, GameObject.FindGameObjectWithTag("NextStar").transform.position);
		Assert.Single(GameObject.FindGameObjectsWithTag("NextStar"));
		Assert.Contains("Level travado", EngineHost.Log);
		Assert.Equal(string.Empty, Application.loadedLevelName);
		Game.Tap(stars[1].gameObject);
		Assert.Equal("World01-Level02", MenuController.GetInstance().GetSceneToLoad());
	}

	[Fact]
	public void SecondWorldsFirstLevelOpensWithTheFirstWorldsLast() {
		Game.Start();
		LevelSelector star = Star("2", "1", 0);
		// 30.5 s is over the 30 s edge on World01 level 10, so world 2 stays locked.
		Util.saveLevelScore("World01-Level10", 30.5f);
		Game.Tap(star.gameObject);
		Assert.Contains("Level travado", EngineHost.Log);
		Util.saveLevelScore("World01-Level10", 30f);
		Game.Tap(star.gameObject);
		Assert.Equal("World02-Level01", MenuController.GetInstance().GetSceneToLoad());
	}

	[Fact]
	public void ExtraChallengeRecordShowsSecondsAndThousandths() {
		Game.Start();
		Util.saveLevelScore("Extra-Level02", 7.05f);
		ExtraChallengesInfo info = new GameObject("info").AddComponent<ExtraChallengesInfo>();
		info.phaseLevel = 2;
		info.playerRecord = info.gameObject.AddComponent<TextMesh>();
		EngineHost.Frame();
		// 7.05 s shows as two-digit seconds and three-digit thousandths.
		Assert.Equal("07.050", info.playerRecord.text);
	}
}
