/*
 * Awake picks a tip from the '#'-separated tips asset and writes it in white to the object tagged
 * TipText. The level map and the first five levels of world 1 get fixed tips, and other scenes get
 * a random one. Update waits until minimumLoadingTime has passed, then starts one asynchronous
 * load of the scene MenuController recorded, unless keepLoading holds this screen.
 */
using UnityEngine;
using System.IO;
public class LoadingBehaviour : MonoBehaviour {

	public bool keepLoading = false;
	public float minimumLoadingTime;

	public TextAsset tips;
	
	float timer;
	bool loadingStarted;
	// Use this for initialization
	void Start () {
		loadingStarted = false;		
	}

	void Awake() {
		Debug.Log("awake");
		// The fixed cases index tips 0 to 5, so those scenes need at least six parts in the asset.
		string[] tipText = tips.text.Split('#');

		GameObject go = GameObject.FindGameObjectWithTag("TipText");
		string sceneToLoad = MenuController.GetInstance().GetSceneToLoad();
		// A null name becomes empty so the Equals calls cannot throw, and it then gets a random
		// tip.
		sceneToLoad = (sceneToLoad == null) ? string.Empty : sceneToLoad;
		timer = 0;

		string textToDisplay = string.Empty;
		if(sceneToLoad.Equals("LevelMap01")) {
			textToDisplay = tipText[0];
		} else if(sceneToLoad.Equals("World01-Level01")) {
			textToDisplay = tipText[1];
		} else if(sceneToLoad.Equals("World01-Level02")) {
			textToDisplay = tipText[2];
		} else if(sceneToLoad.Equals("World01-Level03")) {
			textToDisplay = tipText[3];
		} else if(sceneToLoad.Equals("World01-Level04")) {
			textToDisplay = tipText[4];
		} else if(sceneToLoad.Equals("World01-Level05")) {
			textToDisplay = tipText[5];
		} else {
			// Other scenes get a random tip; Random.value may be exactly 1, so the index is clamped to the last tip.
			textToDisplay = tipText[Mathf.Clamp((int)(Random.value * tipText.Length), 0, tipText.Length - 1)];
		}
		go.GetComponent<TextMesh>().renderer.material.color = Color.white;
		go.GetComponent<TextMesh>().text = textToDisplay;
		
	}
	
	// Update is called once per frame
	void Update () {
		// loadingStarted keeps the async load from being issued again on later frames.
		if(!loadingStarted && timer > minimumLoadingTime) {
			LoadLevel();
			loadingStarted = true;
		}
		timer += Time.deltaTime;
	}
	
	void LoadLevel () {
		if(!keepLoading) {
			string sceneToLoad = MenuController.GetInstance().GetSceneToLoad();
			Application.LoadLevelAsync (sceneToLoad);
		}
	}
	
	void ReadFile(string file) {
		if (File.Exists(file))
		{    
			StreamReader reader = File.OpenText(file);
			string line=reader.ReadLine();
			while(line!=null)
			{
				Debug.Log(line);
				line=reader.ReadLine();
			}
			reader.Close();
		}
		else
		{
			Debug.Log ("Could not Open the file: " + file + " for reading.");
			return;
		}
	}
}
