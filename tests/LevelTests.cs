/*
 * Plays World01 level 1 with the HUD and the in-game overlays from Game.Level. Checks what they
 * draw each frame, in what colour and place, and where their buttons lead.
 */
using Xunit;
using UnityEngine;

public class LevelTests {
	[Fact]
	public void HudShowsStarsTimeInMedalColoursCountdownAndHints() {
		Game.Play("World01-Level01");
		// After half a second the HUD shows 0/2 stars, a zero clock in the gold colour, the
		// countdown digit 3 and a Boost hint at y 640.
		EngineHost.Frame(0.5f);
		Assert.Equal("0/2", Game.Drawn("0/2").text);
		Assert.Equal(new Color(1f, 0.73f, 0.19f), Game.Drawn("00:00.000").color);
		Assert.NotNull(Game.Drawn("3").text);
		Assert.Equal(640, Game.Drawn("Boost").rect.y);
		for(int i = 0; i < 3; i++) EngineHost.Frame(1f);
		GameObject.FindGameObjectWithTag("Star").active = false;
		// The three frames end the countdown, so the clock shows this 75.05 s frame alone, far
		// past bronze, and it is drawn red.
		EngineHost.Frame(75.05f);
		Assert.Equal(Color.red, Game.Drawn("01:15.050").color);
		Assert.NotNull(Game.Drawn("1/2").text);
		Assert.Null(Game.Drawn("1").text);
		EngineHost.Frame();
		Assert.Equal(768, Game.Drawn("Boost").rect.y);
	}

	[Fact]
	public void VictoryShowsRecordYourTimeAndMedalThenNextPlaysTheNextLevel() {
		GameController game = Game.Play("World01-Level01");
		// The 7.05 s run beats the saved 9 s, so the record shows the new time, the gold star is
		// drawn and the clock is white.
		Util.saveLevelScore("World01-Level01", 9f);
		for(int i = 0; i < 3; i++) EngineHost.Frame(1f);
		foreach(GameObject star in GameObject.FindGameObjectsWithTag("Star")) star.active = false;
		EngineHost.Frame(7.05f);
		EngineHost.Frame();
		Assert.NotNull(Game.Drawn("Record = 7.050").text);
		Assert.NotNull(Game.Drawn("Your Time = 7.050").text);
		Assert.Contains(EngineHost.Drawn, d => d.texture == "gold");
		Assert.NotNull(Game.Drawn("Next").text);
		Assert.Equal(Color.white, Game.Drawn("00:07.050").color);
		Game.ClickButton(0);
		Assert.Equal("World01-Level02", MenuController.GetInstance().GetSceneToLoad());
	}

	[Fact]
	public void PauseAndTryAgainResumeRestartAndGiveUp() {
		GameController game = Game.Play("World01-Level01");
		// One 3 s frame ends the countdown with the clock at 0, so after resuming, a 1 s frame
		// leaves exactly 1 s.
		EngineHost.Frame(3f);
		game.setPauseGame(true);
		Game.ClickButton(0);
		Assert.False(MenuIngamePopup.showPauseMenu);
		EngineHost.Frame(1f);
		Assert.Equal(1f, game.GetLevelTime());
		game.setPauseGame(true);
		// The pause buttons are resume, restart and main menu, in drawing order. Restart brings
		// the countdown back and logs the scene.
		Game.ClickButton(1);
		Assert.True(game.isCountDownActivy());
		Assert.Contains("Flurry: Reset - scene:World01-Level01", EngineHost.Log);
		MenuIngamePopup.showTryAgainScreen = true;
		// On the try-again screen, button 0 retries and button 1 gives up to the menu scene.
		Game.ClickButton(0);
		Assert.NotNull(Game.Drawn("Record = 10.000").text);
		Assert.False(MenuIngamePopup.showTryAgainScreen);
		Assert.Contains("Flurry: IGM - Retry - scene:World01-Level01", EngineHost.Log);
		MenuIngamePopup.showTryAgainScreen = true;
		Game.ClickButton(1);
		Assert.False(MenuIngamePopup.showTryAgainScreen);
		Assert.Equal("MenuScene", MenuController.GetInstance().GetSceneToLoad());
		Assert.Contains("Flurry: IGM - desistiu do level - scene:World01-Level01", EngineHost.Log);
		Application.LoadLevel("World01-Level01");
		game.setPauseGame(true);
		Game.ClickButton(2);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Contains("Flurry: IGM - To:MainMenu From scene:World01-Level01", EngineHost.Log);
	}

	[Fact]
	public void TryAgainComesBeforeVictoryAndVictoryBeforePause() {
		Game.Play("World01-Level01");
		// With all three flags set, only one overlay is drawn: try again first, then victory, then
		// pause.
		MenuIngamePopup.showTryAgainScreen = MenuIngamePopup.showVictoryScreen = MenuIngamePopup.showPauseMenu = true;
		EngineHost.Frame();
		Assert.Equal(new[] { "Try Again", null, null }, new[] { Game.Drawn("Try Again").text, Game.Drawn("Victory").text, Game.Drawn("Paused").text });
		MenuIngamePopup.showTryAgainScreen = false;
		EngineHost.Frame();
		Assert.Equal(new[] { "Victory", null }, new[] { Game.Drawn("Victory").text, Game.Drawn("Paused").text });
		MenuIngamePopup.showVictoryScreen = false;
		EngineHost.Frame();
		Assert.NotNull(Game.Drawn("Paused").text);
	}

	// At 1280x800 the victory record sits at a fixed place.
	[Fact]
	public void VictoryGoesToExtraChallengesThenRecordsThenTheNextLevel() {
		GameController game = Game.Play("World01-Level01");
		Screen.width = 1280;
		Screen.height = 800;
		game.setExtraChallenge(true);
		// Extra challenge wins over came-from-records, and both win over the map route. The loop
		// clears whichever flag won, and only the map route labels its button Next.
		game.setCameFromRecords(true);
		string[] routes = { "ExtraChallenges", "Records-World01", "LevelMap01" };
		foreach(string route in routes) {
			Application.LoadLevel("World01-Level01");
			MenuIngamePopup.showVictoryScreen = true;
			Game.ClickButton(0);
			Assert.Equal(route, MenuController.GetInstance().GetSceneToLoad());
			Assert.Equal(new Rect(286, 215, 400, 40), Game.Drawn("Record = 0.000").rect);
			Assert.NotNull(Game.Drawn(route == "LevelMap01" ? "Next" : "Home").text);
			if(game.isExtraChallenge()) game.setExtraChallenge(false); else game.setCameFromRecords(false);
		}
	}
}
