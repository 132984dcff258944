// The host for the first scene, in the Unity player's place: builds MenuScene on the engine stand-in, runs
// frames and reads typed lines (click X Y, key NAME, wait SECONDS), then prints the scene and what the GUI drew.
using System;
using System.Globalization;
using UnityEngine;

static class Program {
	static void Main() {
		EngineHost.BuildScene = scene => {
			if(scene == "MenuScene") BuildMenuScene();
		};
		Application.LoadLevel("MenuScene");
		EngineHost.Frame();
		Show();
		string line;
		while(!EngineHost.QuitRequested && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) continue;
			Console.WriteLine("> " + line);
			if(words[0] == "click" && words.Length == 3) {
				EngineHost.Click(Number(words[1]), Number(words[2]));
			} else if(words[0] == "key" && words.Length == 2) {
				EngineHost.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			} else if(words[0] == "wait" && words.Length == 2) {
				EngineHost.Wait(Number(words[1]));
			} else {
				Console.WriteLine("usage: click X Y | key Escape | wait SECONDS");
				continue;
			}
			if(!EngineHost.QuitRequested) EngineHost.Frame();
			Show();
		}
	}

	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void BuildMenuScene() {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject menu = new GameObject("Menu");
		MenuGUI gui = menu.AddComponent<MenuGUI>();
		gui.skin = new GUISkin();
		gui.skin.button.fixedWidth = 200;
		gui.skin.button.fixedHeight = 60;
		gui.buttonGroupXPercent = 40;
		gui.buttonGroupYPercent = 30;
		gui.buttonGroupWidth = 300;
		gui.buttonGroupHeight = 400;
		gui.buttonXOffset = 100;
		gui.buttonYOffset = 70;
		gui.cow1Size = 80;
		gui.cow2Size = 80;
		gui.leftSelector = new Texture2D(56, 80) { name = "leftSelector" };
		gui.rightSelector = new Texture2D(80, 75) { name = "rightSelector" };
		menu.AddComponent<BackMenuBehaviour>().backSceneName = string.Empty;
	}

	static void Show() {
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach(GuiDraw drawn in EngineHost.Drawn) Console.WriteLine("  " + drawn);
	}
}
