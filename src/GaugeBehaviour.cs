/*
 * Each frame shows the gauge texture indexed by the current BGM or SFX global volume, so the array
 * needs one texture per volume step. IncrementGauge raises that volume by one.
 */
using UnityEngine;

public class GaugeBehaviour : MonoBehaviour {
	
	public Texture2D[] gaugeTextures;
	public bool isBGM = false;
	
	private SoundManager soundManager;
	
	
	// Use this for initialization
	void Start () {
		soundManager = SoundManager.GetInstance();
	}
	
	// Update is called once per frame
	void Update () {
		renderer.material.mainTexture = gaugeTextures[isBGM ? soundManager.GetBGMGlobalVolume() : soundManager.GetSfxGlobalVolume()];
		
	}

	public void IncrementGauge() {
		if(isBGM) {
			soundManager.SetBGMVolume(soundManager.GetBGMGlobalVolume() + 1);
		} else {
			soundManager.SetSfxVolume(soundManager.GetSfxGlobalVolume() + 1);
		}
	}
}
