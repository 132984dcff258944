/*
 * On left mouse release, casts a ray from the main camera against this object's collider, up to
 * 1000 units. On a hit it changes the BGM or SFX global volume by +1 or -1, chosen by
 * increaseValue.
 */
using UnityEngine;

public class GaugeButtonBehaviour : MonoBehaviour {

	
	public bool increaseValue;
	public bool isBGM = false;
	
	private SoundManager soundManager;
	
	// Use this for initialization
	void Start () {
		soundManager = SoundManager.GetInstance();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(collider.Raycast(ray, out hit, 1000)) {
				int delta = increaseValue ? 1 : -1;
				if(isBGM) {
					soundManager.SetBGMVolume(soundManager.GetBGMGlobalVolume() + delta);
				} else {
					soundManager.SetSfxVolume(soundManager.GetSfxGlobalVolume() + delta);
				}
			}
		}
	}
}
