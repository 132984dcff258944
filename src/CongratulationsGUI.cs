/*
 * Every GUI pass draws a full-screen background and a star overlay, then two image buttons at
 * fixed pixel rectangles: one loads "Scene1" and the other "MenuScene".
 */
using UnityEngine;

public class CongratulationsGUI : MonoBehaviour {

	public Texture2D background;
	public Texture2D stars;
	public Texture2D btnRestart;
	public Texture2D btnBackToMenu;
	
	SoundManager soundManager;
	
	// Use this for initialization
	void Start () {
		soundManager = SoundManager.GetInstance();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		GUI.DrawTexture(new Rect(0, 0,Screen.width, Screen.height), background, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), stars, ScaleMode.StretchToFill);
		// These button rectangles are absolute pixels, so unlike the stretched textures they do
		// not scale with screen size.
		if( GUI.Button( new Rect( 695, 175, 180, 135 ), btnRestart ) ) {
			Application.LoadLevel("Scene1");
		}
		if( GUI.Button( new Rect( 200, 500, 124 , 126 ), btnBackToMenu)) {
			Application.LoadLevel("MenuScene");
		}
	}
}
