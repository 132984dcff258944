/*
 * Each frame, pressing Escape quits the app when backSceneName is null or empty. Otherwise it
 * loads that scene, going through the loading scene when showLoading is set.
 */
using UnityEngine;

public class BackMenuBehaviour : MonoBehaviour {
		
	public bool showLoading = false;
	public string backSceneName = "MenuScene";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(backSceneName == null || backSceneName.Equals(string.Empty)) {
				FlurryAndroid.onEndSession();
				Application.Quit();
			} else {
				if(showLoading) {
					MenuController.GetInstance().LoadScene(backSceneName);
				} else {
					Application.LoadLevel(backSceneName);
				}
			}
		}
	}
}
