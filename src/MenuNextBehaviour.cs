/*
 * Base behaviour for 3D menu buttons. A mouse press over the collider shows selectedTexture, and a
 * release over it plays a sound and runs one action, checked in this order: open the confirmation
 * popup, clear data and close the popup, or load nextScene. Scenes load through MenuController's
 * loading screen when showLoading is set, and through Application.LoadLevel otherwise.
 */
using UnityEngine;

public class MenuNextBehaviour : MonoBehaviour {

    public string nextScene;
    public bool showLoading;
    public bool resetData;
    public bool confirmationButton;
    public Texture2D selectedTexture;

    // Use this for initialization
	void Start () {
        // This expects a TextMesh on this object or one of its children, and turns its font
        // material black.
        TextMesh textMesh = GetComponentInChildren<TextMesh>();
        textMesh.font.material.color = Color.black;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(collider.Raycast(ray, out hit, 2000f)) {
                renderer.material.mainTexture = selectedTexture;
            }
        }
        if(Input.GetMouseButtonUp(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(collider.Raycast(ray, out hit, 2000f)) {
                renderer.material.mainTexture = selectedTexture;
                SoundManager.GetInstance().PlaySfxOneShot(6);
                if(resetData) {
                    //show warning popup
                    GameObject popupGO = GameObject.FindGameObjectWithTag("ConfirmationPopup");
                    popupGO.GetComponent<ConfirmationPopup>().Show();
                } else if(confirmationButton) {
                    MenuController.GetInstance().clearData();
                    //hide popup
                    GameObject popupGO = GameObject.FindGameObjectWithTag("ConfirmationPopup");
                    popupGO.GetComponent<ConfirmationPopup>().Hide();
                    
                } else if(nextScene!=null && !nextScene.Equals(string.Empty)) {
                    if (showLoading) {
                        if (nextScene.StartsWith("Extra-Level")) {
                            GameController.GetInstance().setCameFromRecords(false);
                            GameController.GetInstance().setExtraChallenge(true);
                        } else if (nextScene.StartsWith("World")) {
                            // "World3-Level7" splits into "World3" and "Level7". Dropping the
                            // five-letter prefixes passes "3" and "7" to PlayLevel, and the return
                            // skips the LoadScene call below. Names of any other shape fall
                            // through to LoadScene.
                            string[] levelInfo = nextScene.Split('-');//WorldX-LevelY
                            if (levelInfo.Length == 2 && levelInfo[1].StartsWith("Level")) {
                                GameController.GetInstance().setExtraChallenge(false);
                                GameController.GetInstance().setCameFromRecords(true);
                                GameController.GetInstance().PlayLevel(levelInfo[0].Substring(5), levelInfo[1].Substring(5));
                                return;
                            }
                        }
                        MenuController.GetInstance().LoadScene(nextScene);
                    } else {
                        // This direct load sets none of the GameController flags.
                        Application.LoadLevel(nextScene);
                    }
                }
            }
        }
	}
}
