/*
 * Menu button that opens the records screen of one galaxy. At start it deactivates itself when
 * galaxy nextGalaxy is still locked. A mouse release over its collider plays a sound and loads
 * sceneName followed by nextGalaxy as two digits, going through the loading screen when
 * showLoading is set.
 */
using UnityEngine;


public class ChangeGalaxyRecord : MenuNextBehaviour{

    public int nextGalaxy=2;
    public string sceneName="Records-World";
	
    // Use this for initialization
	void Start () {	
		if(!Util.isGalaxyUnlock(nextGalaxy)){
			gameObject.active = false;
		}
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
                if(showLoading) {
                    // With the defaults the scene is "Records-World02", because ToString("D2")
                    // pads 2 to "02".
                    MenuController.GetInstance().LoadScene(sceneName+nextGalaxy.ToString("D2"));
                } else {
                    Application.LoadLevel(sceneName + nextGalaxy.ToString("D2"));
                }
            }
        }
	}
}
