/*
 * Level-map star for one world and level, both parsed from strings. Start picks its texture from
 * the medal count of saved scores, and for an unlocked level with no medal it spawns nextStar at
 * its position. A left click on its collider plays the level when it is unlocked or cheat mode is
 * on. A level unlocks when the previous level's saved score is positive and within that level's
 * slot-2 limit. World 1 level 1 is always open, and world 2 level 1 depends on world 1 level 10.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour {
	
	public string world;
	public string level;
	
	private Rect labelRect;
	
	GameController gameController;
	SoundManager soundController;
	Shader mSelfIllumShader;
	
	public Texture2D textureGold;
	public Texture2D textureSilver;
	public Texture2D textureBronze;
	public Texture2D textureIncomplete;
	
	public Transform nextStar;
	// Use this for initialization
	void Start () {
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		// Screen points count y from the bottom while GUI counts from the top, hence the flip.
		labelRect = new Rect(screenPoint.x + 10, (Screen.height - screenPoint.y) - 20, 100, 100);
		gameController = GameController.GetInstance();
		soundController = SoundManager.GetInstance();

		TextMesh txt = GetComponentInChildren<TextMesh>();
		txt.font.material.color = Color.white;

		mSelfIllumShader = Shader.Find("Self-Illumin/Diffuse");
		
		switch(MenuController.GetInstance().getNumberOfMedal(int.Parse(world), int.Parse(level))) {
		case 0:
			
			GetComponentInChildren<Renderer>().material.mainTexture = textureIncomplete;
			if(isUnlock() && nextStar != null) {
				Instantiate(nextStar, transform.position, Quaternion.identity);
				nextStar.position = transform.position;
			}
			
			break;
		case 1:
			GetComponentInChildren<Renderer>().material.mainTexture = textureBronze;
			break;
		case 2:
			GetComponentInChildren<Renderer>().material.mainTexture = textureSilver;
			break;
		case 3:
			GetComponentInChildren<Renderer>().material.mainTexture = textureGold;
			break;
		}
	}

	void Update () {
	if(Input.GetMouseButtonUp(0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(collider.Raycast(ray, out hit, 100)) {
				if(isUnlock() || GameController.CHEAT_MODE) {
					soundController.PlaySfxOneShot(6);				
					gameController.setExtraChallenge(false);
					gameController.setCameFromRecords(false);
					gameController.PlayLevel(world, level);
				} else {
					Debug.Log ("Level travado");
				}
			}
		}
	}
	
	void OnGUI() {
	}
	
	private bool isUnlock() {
		bool ret = false;
		int l = int.Parse(level);
		int w = int.Parse(world);
		
		// Reads the previous level's key, so world 1 level 3 reads World01-Level02-score.
		float score = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score",w, (l - 1)));
		if(w == 1 && l == 1) {
			ret = true;
		} else if(w == 2 && l == 1) {
			score = PlayerPrefs.GetFloat(string.Format("World01-Level10-score"));
			if(score > 0) {
				ret = (score <= Constants.LEVELS_TIME[0, 9, 2]);
			}
		} else {
			if(score > 0) {
				ret = (score <= Constants.LEVELS_TIME[w - 1,l - 2,2]);
			}
		}
		
		return ret;
	}
}
