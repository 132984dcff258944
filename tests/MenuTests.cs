using Xunit;
using UnityEngine;

public class MenuTests {
	[Fact]
	public void MainMenuSelectsOnTheFirstClickAndActsOnTheSecond() {
		// The callback makes a new MenuGUI on every load, so each LoadLevel starts with nothing
		// selected.
		Game.Start(scene => {
			MenuGUI gui = new GameObject("menu").AddComponent<MenuGUI>();
			gui.skin = new GUISkin();
			gui.skin.button.fixedWidth = 200;
			gui.skin.button.fixedHeight = 60;
			gui.buttonYOffset = 70;
			gui.leftSelector = new Texture2D(8, 8) { name = "left" };
		});
		Application.LoadLevel("MenuScene");
		// The first click only selects the entry and draws the left selector. The second click on
		// the same button loads its scene.
		Game.ClickButton(0);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Contains(EngineHost.Drawn, d => d.texture == "left");
		Game.ClickButton(0);
		Assert.Equal("CutScene1-1", Application.loadedLevelName);
		Assert.Equal(Constants.TRUE, PlayerPrefs.GetInt(Constants.SAVE_CUTSCENE01_VIEWED));
		Application.LoadLevel("MenuScene");
		// Now that the cutscene is marked as viewed, the first entry goes to the world 1 map.
		Game.ClickButton(0);
		Game.ClickButton(0);
		Assert.Equal("LevelMap01", Application.loadedLevelName);
		Application.LoadLevel("MenuScene");
		Game.ClickButton(4);
		Game.ClickButton(4);
		Assert.Equal("Credits", Application.loadedLevelName);
	}

	/// <summary>
	/// A button at the origin lands on the screen centre, 512, 384 here. It is configured right
	/// after being added.
	/// </summary>
	static GameObject Button<T>(System.Action<T> set) where T : Component, new() {
		GameObject go = Game.Tappable("button", Vector3.zero);
		set(go.AddComponent<T>());
		return go;
	}

	[Fact]
	public void MenuEntryPlaysTheCutsceneOnceThenTheUnlockedMap() {
		GameObject entry = null;
		Game.Start(scene => entry = Button<MenuSelection>(s => s.nextScene = "CutScene1-1"));
		string[] maps = { "CutScene1-1", "LevelMap01", "LevelMap02" };
		// The first round gives the cutscene and the second, once it is seen, the world 1 map. The
		// third gives the world 2 map after 30 s on World01 level 10 opens it.
		foreach(string map in maps) {
			Application.LoadLevel("MenuScene");
			Game.Tap(entry);
			Assert.Equal(map, Application.loadedLevelName);
			if(map == "LevelMap01") Util.saveLevelScore("World01-Level10", 30f);
		}
	}

	static GameObject Popup() {
		GameObject popup = new GameObject("popup");
		popup.tag = "ConfirmationPopup";
		popup.AddComponent<ConfirmationPopup>();
		return popup;
	}

	[Fact]
	public void ResetButtonAsksAndTheConfirmationClearsTheData() {
		Game.Start();
		GameObject popup = Popup();
		GameObject reset = Button<MenuNextBehaviour>(b => b.resetData = true);
		GameObject confirm = Button<MenuNextBehaviour>(b => b.confirmationButton = true);
		// Moved 2 units along x, so its unit box does not overlap the reset button.
		confirm.transform.position = new Vector3(2, 0, 0);
		Util.saveLevelScore("World01-Level01", 9f);
		Game.Tap(reset);
		// Confirming clears the score to 0 and hides the popup 1000 units down, at y -1000.
		Assert.Equal(Vector3.zero, popup.transform.position);
		Game.Tap(confirm);
		Assert.Equal(0f, Util.getLevelScore("World01-Level01"));
		Assert.Equal(-1000f, popup.transform.position.y);
	}

	[Fact]
	public void NextSceneLoadsThroughLoadingAndWorldLevelNamesPlayTheLevel() {
		Game.Start();
		MenuNextBehaviour next = Button<MenuNextBehaviour>(b => b.showLoading = true).GetComponent<MenuNextBehaviour>();
		next.selectedTexture = new Texture2D(8, 8) { name = "selected" };
		next.nextScene = "World01-Level03";
		Game.Tap(next.gameObject);
		Assert.Equal("Loading", Application.loadedLevelName);
		// A World##-Level## name with showLoading goes through loading, makes level 3 current and
		// sets came-from-records.
		Assert.Equal("World01-Level03", MenuController.GetInstance().GetSceneToLoad());
		Assert.Equal(3, GameController.GetInstance().getCurrentLevel());
		Assert.True(GameController.GetInstance().cameFromRecords());
		Game.Start();
		next = Button<MenuNextBehaviour>(b => b.nextScene = "Options").GetComponent<MenuNextBehaviour>();
		next.selectedTexture = new Texture2D(8, 8) { name = "selected" };
		// The press swaps in the selected texture, and the scene loads only on release.
		EngineHost.Press(512, 384);
		EngineHost.Frame();
		Assert.Equal("selected", next.renderer.material.mainTexture.name);
		EngineHost.Release(512, 384);
		EngineHost.Frame();
		Assert.Equal("Options", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonLoadsThePreviousSceneOrHidesThePopup() {
		Game.Start();
		GameObject popup = Popup();
		GameObject back = Button<MenuBackBehaviour>(b => b.confirmationButton = true);
		EngineHost.Frame();
		popup.GetComponent<ConfirmationPopup>().Show();
		// A confirmation button hides the shown popup. Without the flag, the button loads its
		// previous scene.
		Game.Tap(back);
		Assert.Equal(-1000f, popup.transform.position.y);
		back.GetComponent<MenuBackBehaviour>().confirmationButton = false;
		back.GetComponent<MenuBackBehaviour>().previousScene = "Options";
		Game.Tap(back);
		Assert.Equal("Options", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeGoesBackThroughLoadingOrEndsTheSessionAndQuits() {
		Game.Start();
		BackMenuBehaviour back = new GameObject("back").AddComponent<BackMenuBehaviour>();
		back.showLoading = true;
		// Escape with showLoading reaches the menu scene through loading. An empty back scene ends
		// the session in the log and asks to quit.
		EngineHost.Key(KeyCode.Escape);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("MenuScene", MenuController.GetInstance().GetSceneToLoad());
		back = new GameObject("back").AddComponent<BackMenuBehaviour>();
		back.backSceneName = string.Empty;
		EngineHost.Key(KeyCode.Escape);
		Assert.Contains("Flurry: end of session", EngineHost.Log);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void ConfirmationPopupHidesAtStartAndShowPutsItBack() {
		Game.Start();
		GameObject popup = Popup();
		popup.transform.position = new Vector3(1, 2, 3);
		EngineHost.Frame();
		// The first frame drops the popup 1000 units, y 2 to -998.
		Assert.Equal(new Vector3(1, -998, 3), popup.transform.position);
		popup.GetComponent<ConfirmationPopup>().Show();
		Assert.Equal(new Vector3(1, 2, 3), popup.transform.position);
		popup.GetComponent<ConfirmationPopup>().Hide();
		Assert.Equal(new Vector3(1, -998, 3), popup.transform.position);
	}

	[Fact]
	public void LoadingShowsTheTargetsTipThenLoadsItUnlessKeptLoading() {
		Game.Start();
		MenuController.GetInstance().LoadScene("World01-Level01");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Collect every star to finish the level.", GameObject.FindGameObjectWithTag("TipText").GetComponent<TextMesh>().text);
		// Game.Loading's 1 s minimum keeps loading at 0.9 s and lets the level in at 1.1 s.
		// keepLoading holds it past 2 s.
		EngineHost.Wait(0.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		EngineHost.Wait(0.2f);
		Assert.Equal("World01-Level01", Application.loadedLevelName);
		MenuController.GetInstance().LoadScene("LevelMap01");
		Game.loading.keepLoading = true;
		EngineHost.Wait(2f);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void CongratulationsRestartsOrGoesToTheMenu() {
		Game.Start(scene => new GameObject("end").AddComponent<CongratulationsGUI>());
		Application.LoadLevel("Congratulations");
		EngineHost.Click(700, 200);
		Assert.Equal("Scene1", Application.loadedLevelName);
		EngineHost.Click(250, 550);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void IntroMoviePlaysInTheMoviePlayer() {
		Game.Start();
		MenuController.GetInstance().playVideoIntro();
		Assert.Contains("LOGO_INTRO.mp4", EngineHost.Played);
	}

	[Fact]
	public void EachSceneLoadIsLogged() {
		Game.Start();
		MenuController.GetInstance();
		Application.LoadLevel("Options");
		Assert.Contains("Flurry: MC - scene:Options", EngineHost.Log);
	}

	static string FirstHelpLine(string[] lines) {
		return EngineHost.Drawn.Find(d => System.Array.IndexOf(lines, d.text) >= 0).text;
	}

	/// <summary>
	/// A press, one frame, a release elsewhere on y, then a second of frames.
	/// </summary>
	static void Swipe(float fromY, float toY) {
		EngineHost.Press(512, fromY);
		EngineHost.Frame();
		EngineHost.Release(512, toY);
		EngineHost.Wait(1f);
	}

	[Fact]
	public void HelpScrollsOneLinePerSwipeStepBetweenTheFirstAndLastLine() {
		Game.Start();
		MenuHelp help = Game.Awake<MenuHelp>(Game.Tappable("help", Vector3.zero), h => {
			h.gameObject.AddComponent<SwipeControlXY>();
			h.helpTexts = Game.Text("HelpTexts.txt");
			h.helpTextStyle = h.buttonTextStyle = h.buttonFlippedStyle = h.debugBoxStyle = new GUIStyle();
		});
		string[] lines = help.helpTexts.text.Split('\n');
		EngineHost.Frame();
		Assert.Equal(lines[0], FirstHelpLine(lines));
		Rect top = Game.Drawn(lines[0]).rect;
		// A 200 pixel upward swipe scrolls one line, and the new first line takes the old top
		// place.
		Swipe(500, 300);
		Assert.Equal(lines[1], FirstHelpLine(lines));
		Assert.Equal(top.y, Game.Drawn(lines[1]).rect.y, 1);
		// Three 600 pixel swipes each way stop at the last line and then at the first.
		for(int i = 0; i < 3; i++) Swipe(700, 100);
		Assert.Equal(lines[lines.Length - 1], FirstHelpLine(lines));
		for(int i = 0; i < 3; i++) Swipe(100, 700);
		Assert.Equal(lines[0], FirstHelpLine(lines));
		// displayAll with debug draws from the first line plus the activeArea box. The first
		// button goes back to the menu.
		help.displayAll = help.debug = true;
		EngineHost.Frame();
		Assert.Equal(lines[0], FirstHelpLine(lines));
		Assert.NotNull(Game.Drawn("activeArea").text);
		Game.ClickButton(0);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}
}
