using System;
using System.IO;
using Xunit;
using UnityEngine;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Scenes as the game's scenes would hold them, built in code on the engine stand-in.
static class Game {
	public static void Start(Action<string> scene = null) {
		EngineHost.Reset();
		MenuIngamePopup.showVictoryScreen = MenuIngamePopup.showTryAgainScreen = MenuIngamePopup.showPauseMenu = false;
		EngineHost.BuildScene = name => {
			Camera();
			if(name == "Loading") Loading();
			if(name.StartsWith("World") || name.StartsWith("Extra")) Level();
			scene?.Invoke(name);
		};
		Camera();
	}

	public static GameObject Camera() {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 10, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<SepiaToneEffect>();
		return camera;
	}

	// World 1 level 1 chosen, then the scene loaded.
	public static GameController Play(string scene) {
		Start();
		GameController game = GameController.GetInstance();
		game.PlayLevel("1", "1");
		Application.LoadLevel(scene);
		return game;
	}

	// Two stars, the HUD and the overlays.
	public static void Level() {
		new GameObject("Star").tag = "Star";
		new GameObject("Star").tag = "Star";
		GameObject ui = new GameObject("UI");
		HUDBehaviour hud = ui.AddComponent<HUDBehaviour>();
		hud.style = new GUIStyle();
		hud.styleButton = new GUIStyle();
		MenuIngamePopup popup = ui.AddComponent<MenuIngamePopup>();
		popup.buttonStyle = popup.buttonFlippedStyle = popup.textStyle = popup.textBigStyle = new GUIStyle();
		popup.starTextureGold = new Texture2D(64, 64) { name = "gold" };
		popup.starTextureSilver = new Texture2D(64, 64) { name = "silver" };
		popup.starTextureBronze = new Texture2D(64, 64) { name = "bronze" };
	}

	public static TextAsset Text(string file) {
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)));
	}

	public static LoadingBehaviour loading;

	public static void Loading() {
		GameObject tip = Tappable("Tip", Vector3.zero);
		tip.tag = "TipText";
		loading = Awake<LoadingBehaviour>(new GameObject("Loading"), loading => {
			loading.tips = Text("Tips.txt");
			loading.minimumLoadingTime = 1;
		});
	}

	// An object with the parts a 3D button or star has: collider, renderer and a text.
	public static GameObject Tappable(string name, Vector3 position) {
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<Collider>();
		go.AddComponent<Renderer>();
		go.AddComponent<TextMesh>();
		return go;
	}

	// Inspector fields are set before Awake, as a scene sets them.
	public static T Awake<T>(GameObject go, Action<T> set) where T : Component, new() {
		go.active = false;
		T component = go.AddComponent<T>();
		set(component);
		go.active = true;
		return component;
	}

	public static GuiDraw Drawn(string text) {
		return EngineHost.Drawn.Find(d => d.text == text);
	}

	// Clicks the centre of the n-th button on screen.
	public static void ClickButton(int n) {
		EngineHost.Frame();
		Rect r = EngineHost.Drawn.FindAll(d => d.kind == "Button")[n].rect;
		EngineHost.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static void Tap(GameObject go) {
		Vector3 p = UnityEngine.Camera.main.WorldToScreenPoint(go.transform.position);
		EngineHost.Click(p.x, Screen.height - p.y);
	}
}
