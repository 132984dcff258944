/*
 * Checks the scoring rules directly: best times, the medal time table and its range, level and
 * galaxy unlocking, medal counts, world clearing in LevelManager, and which names play a level.
 */
using Xunit;
using UnityEngine;

public class RulesTests {
	[Fact]
	public void BestTimeIsKeptAndTimesOutOfRangeAreMinusOne() {
		Game.Start();
		Util.saveLevelScore("World01-Level01", 12f);
		Util.saveLevelScore("World01-Level01", 14f);
		Assert.Equal(12f, Util.getLevelScore("World01-Level01"));
		Util.saveLevelScore("World01-Level01", 11f);
		Assert.Equal(11f, Util.getLevelScore("World01-Level01"));
		// World 2 level 8 gives 77, 88 and 99 s. A world of 0 or 3, or a level of 0 or 11, gives
		// -1.
		Assert.Equal(new[] { 77, 88, 99 }, new[] { Util.getGoldTime(2, 8), Util.getSilverTime(2, 8), Util.getBronzeTime(2, 8) });
		Assert.Equal(new[] { -1, -1, -1, -1 }, new[] { Util.getGoldTime(3, 1), Util.getSilverTime(1, 11), Util.getBronzeTime(0, 1), Util.getGoldTime(1, 0) });
	}

	[Fact]
	public void LevelsAndGalaxiesUnlockAtTheBronzeEdge() {
		Game.Start();
		Assert.True(Util.isLevelUnlock(2, 1));
		// Level 2 opens at level 1's 20 s exactly, not at 20.01 s. World 2 opens the same way at
		// 30 s.
		Util.saveLevelScore("World01-Level01", 20.01f);
		Assert.False(Util.isLevelUnlock(1, 2));
		Util.saveLevelScore("World01-Level01", 20f);
		Assert.True(Util.isLevelUnlock(1, 2));
		Util.saveLevelScore("World01-Level10", 30.01f);
		Assert.False(Util.isGalaxyUnlock(2));
		Util.saveLevelScore("World01-Level10", 30f);
		Assert.True(Util.isGalaxyUnlock(2));
	}

	[Fact]
	public void MedalsAreWonByBeatingEachTimeStrictly() {
		Game.Start();
		float[] times = { 0f, 9.9f, 10f, 15f, 20f };
		int[] medals = { 0, 3, 2, 1, 0 };
		for(int i = 0; i < times.Length; i++) {
			// 0 counts as no medal, and each tier needs a time strictly below it, so 10 s is
			// silver.
			PlayerPrefs.SetFloat("World01-Level01-score", times[i]);
			Assert.Equal(medals[i], MenuController.GetInstance().getNumberOfMedal(1, 1));
		}
	}

	[Fact]
	public void WorldIsClearedWhenNoLevelIsOnlyUnlocked() {
		LevelManager levels = new LevelManager();
		// A world with no level marked counts as cleared. An only-unlocked level 9 stops world 0
		// alone.
		Assert.True(levels.IsWorldCleared(0));
		levels.SetUnlockState(0, 9, LevelManager.UNLOCK_STATE_UNLOCKED);
		Assert.False(levels.IsWorldCleared(0));
		Assert.True(levels.IsWorldCleared(1));
		levels.SetUnlockState(0, 9, LevelManager.UNLOCK_STATE_BRONZE);
		Assert.True(levels.IsWorldCleared(0));
	}

	[Fact]
	public void OnlyWorldLevelNamesPlayALevelOtherShapesLoadAsScenes() {
		MenuNextBehaviour next = null;
		Game.Start(scene => next = Game.Tappable("next", Vector3.zero).AddComponent<MenuNextBehaviour>());
		string[] scenes = { "Extra-Level02", "World01", "World01-Stage02" };
		foreach(string scene in scenes) {
			// None of these has the World##-Level## shape, so each loads as given, with extra
			// challenge on and records off.
			Application.LoadLevel("Menu");
			next.showLoading = true;
			next.nextScene = scene;
			Game.Tap(next.gameObject);
			Assert.Equal(scene, MenuController.GetInstance().GetSceneToLoad());
			Assert.True(GameController.GetInstance().isExtraChallenge());
			Assert.False(GameController.GetInstance().cameFromRecords());
		}
	}
}
