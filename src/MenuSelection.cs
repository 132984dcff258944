/*
 * Menu button that reacts only to a mouse release over its collider within 1200 units. It shows
 * selectedTexture, plays a sound and loads nextScene. The exception is "CutScene1-1", which plays
 * only while its viewed flag in PlayerPrefs is still false.
 */
using UnityEngine;

public class MenuSelection : MonoBehaviour {

    public string nextScene;

    /*Textures for different conditions*/
    public Texture2D selectedTexture;
    public Texture2D normalTexture;

    private MenuController menuController;

    void Start() {
        menuController = MenuController.GetInstance();
        TextMesh textMesh = GetComponentInChildren<TextMesh>();
        textMesh.font.material.color = Color.black;
    }

    // Update is called once per frame
    void Update() {
        if(Input.GetMouseButtonUp(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(collider.Raycast(ray, out hit, 1200f)) {
                SoundManager.GetInstance().PlaySfxOneShot(6);
                renderer.material.mainTexture = selectedTexture;
                if(nextScene.Equals("CutScene1-1")) {
                    // The flag is saved right after the first play. Later presses skip the
                    // cutscene and go to LevelMap02 once galaxy 2 is unlocked, otherwise to
                    // LevelMap01.
                    if(PlayerPrefs.GetInt(Constants.SAVE_CUTSCENE01_VIEWED) == Constants.FALSE) {
                        Application.LoadLevel(nextScene);
                        PlayerPrefs.SetInt(Constants.SAVE_CUTSCENE01_VIEWED, Constants.TRUE);
                        PlayerPrefs.Save();
                    } else {
                        if(Util.isGalaxyUnlock(2)) {
                            Application.LoadLevel("LevelMap02");
                        } else {
                            Application.LoadLevel("LevelMap01");
                        }
                    }
                } else {
                    Application.LoadLevel(nextScene);
                }
            }
        }
	}
}
