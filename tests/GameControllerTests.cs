/*
 * Drives the GameController singleton through World01 level 1, with scenes from Game. Frames of
 * set length time loading, the countdown before the clock, pausing, medal tiers, the next-level
 * route and giving up.
 */
using Xunit;
using UnityEngine;

public class GameControllerTests {
	[Fact]
	public void PlayLevelGoesThroughLoadingToVictoryAndSavesTheTime() {
		Game.Start();
		GameController game = GameController.GetInstance();
		// "01" and "1" name the same scene. Game.Loading sets a one-second minimum, so the level
		// is only in after 1.1 s.
		game.PlayLevel("1", "01");
		Assert.Equal("Loading", Application.loadedLevelName);
		EngineHost.Wait(1.1f);
		Assert.Equal("World01-Level01", Application.loadedLevelName);
		Assert.Equal(2, game.GetNumberOfStars());
		EngineHost.Wait(3.5f);
		// Turning off every star ends the level on the next frame, and the level time itself
		// becomes the saved score.
		foreach(GameObject star in GameObject.FindGameObjectsWithTag("Star")) star.active = false;
		EngineHost.Frame();
		Assert.True(game.isShowVictoryScreen());
		Assert.InRange(game.GetLevelTime(), 0.4f, 0.6f);
		Assert.Equal(game.GetLevelTime(), Util.getLevelScore("World01-Level01"));
	}

	[Fact]
	public void CountdownRunsBeforeTheClockAndThePauseHoldsBoth() {
		GameController game = Game.Play("World01-Level01");
		// 0.5 s leaves 2 on the countdown and the paused second changes nothing. The 1 s and 1.5 s
		// frames then end the countdown with the clock still at 0.
		EngineHost.Frame(0.5f);
		Assert.Equal(2, game.getCountDownTimer());
		game.setPauseGame(true);
		EngineHost.Frame(1f);
		Assert.Equal(2, game.getCountDownTimer());
		game.setPauseGame(false);
		EngineHost.Frame(1f);
		EngineHost.Frame(1.5f);
		Assert.False(game.isCountDownActivy());
		Assert.Equal(0f, game.GetLevelTime());
		EngineHost.Frame(2f);
		Assert.Equal(2f, game.GetLevelTime());
		Assert.False(MenuIngamePopup.showPauseMenu);
	}

	// World01 level 1: gold 10 s, silver 15, bronze 20.
	[Fact]
	public void MedalTiersEndAtTheirTimes() {
		GameController game = Game.Play("World01-Level01");
		// The three one-second frames use up the countdown. The steps then put 10, 10.5, 15, 15.5,
		// 20 and 20.5 s on the clock, so each tier still holds at its own time.
		for(int i = 0; i < 3; i++) EngineHost.Frame(1f);
		float[] steps = { 10f, 0.5f, 4.5f, 0.5f, 4.5f, 0.5f };
		int[] medals = { 3, 2, 2, 1, 1, 0 };
		for(int i = 0; i < steps.Length; i++) {
			EngineHost.Frame(steps[i]);
			Assert.Equal(medals[i], game.calculeMedal());
		}
	}

	[Fact]
	public void NextLevelIsTheNextOneTheNextWorldsFirstOrTheMap() {
		GameController game = Game.Play("World01-Level01");
		// With no score saved, level 2 is closed and the map comes back. A 20 s score opens it.
		game.PlayNextLevel();
		Assert.Equal("LevelMap01", MenuController.GetInstance().GetSceneToLoad());
		Util.saveLevelScore("World01-Level01", 20f);
		game.PlayLevel("1", "1");
		game.PlayNextLevel();
		Assert.Equal("World01-Level02", MenuController.GetInstance().GetSceneToLoad());
		Util.saveLevelScore("World01-Level10", 30f);
		game.PlayLevel("1", "10");
		game.PlayNextLevel();
		Assert.Equal("World02-Level01", MenuController.GetInstance().GetSceneToLoad());
		Assert.Equal("Loading", Application.loadedLevelName);
		game.PlayLevel("2", "10");
		game.PlayNextLevel();
		Assert.Equal("LevelMap02", MenuController.GetInstance().GetSceneToLoad());
	}

	[Fact]
	public void GivingUpStopsTheClockAndLowersTheOverlays() {
		GameController game = Game.Play("World01-Level01");
		// The fourth frame puts 1 s on the clock, and after giving up a further second adds
		// nothing.
		for(int i = 0; i < 4; i++) EngineHost.Frame(1f);
		MenuIngamePopup.showTryAgainScreen = MenuIngamePopup.showVictoryScreen = true;
		game.lostLevel();
		Assert.False(MenuIngamePopup.showTryAgainScreen || MenuIngamePopup.showVictoryScreen);
		EngineHost.Frame(1f);
		Assert.Equal(1f, game.GetLevelTime());
	}
}
