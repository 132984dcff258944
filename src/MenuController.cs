/*
 * A singleton created on first request on its own GameObject, which Awake keeps across scene
 * loads. It records the target scene for the loading scene, rates saved level times as medals,
 * exposes the sound toggle and clears saved data.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	
	private static MenuController mInstance;
	SoundManager soundManager;
	string sceneToLoad;
	
	private bool isVideoPlayed;
	// Use this for initialization
	
	public static MenuController GetInstance() {
		// Adding the component runs Awake, which marks it DontDestroyOnLoad so later scenes keep
		// using this instance.
		if(mInstance == null) {
			mInstance = new GameObject("MyMenuController").AddComponent<MenuController>();
		}
		return mInstance;
	}

	public string GetSceneToLoad(){
		return sceneToLoad;
	}
	void Start () {
		soundManager = SoundManager.GetInstance();
		isVideoPlayed = true;

		SoundManager.GetInstance().StopBGM();
		SoundManager.GetInstance().PlayBGM(SoundSelection.bgmId, true);
	}
	
	void Awake() {
		isVideoPlayed = false;
		DontDestroyOnLoad(this);
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	public bool IsSoundEnabled() {
		return soundManager.SoundEnabled;
	}
	
	public void EnableSound(bool soundEnabled) {
		soundManager.SoundEnabled = soundEnabled;
	}
	
	public void clearData() {
		Debug.Log("Cleared all data");
		PlayerPrefs.DeleteAll();
	}
	
	/// <summary>
	/// Returns 3, 2 or 1 when the saved time is strictly below slot 0, 1 or 2 of the level's
	/// limits, and 0 when there is no score or the time is at or above slot 2. world and level are
	/// 1-based, so world 1 level 3 reads LEVELS_TIME[0,2,...].
	/// </summary>
	public int getNumberOfMedal(int world, int level) {
		float time = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score", world, level));
		int ret = 0;
		if(time <= 0) {
			ret = 0;
		} else if(time < Constants.LEVELS_TIME[world - 1, level - 1, 0]){
			ret = 3;
		} else if(time < Constants.LEVELS_TIME[world - 1, level - 1, 1]){
			ret = 2;
		} else if(time < Constants.LEVELS_TIME[world - 1, level - 1, 2]){
			ret = 1;
		}
		return ret;
	}

	/// <summary>
	/// The loading scene's LoadingBehaviour reads sceneToLoad back through GetSceneToLoad.
	/// </summary>
	public void LoadScene(string sceneName) {
		sceneToLoad = sceneName;
		Application.LoadLevel("Loading");
	}
	
	void OnLevelWasLoaded(int level) {
		FlurryAndroid.logEvent(string.Format("MC - scene:{0}",Application.loadedLevelName), false);
	}
	
	public void playVideoIntro() {
		iPhoneUtils.PlayMovie("LOGO_INTRO.mp4", Color.black, iPhoneMovieControlMode.CancelOnTouch);
	}
	
	void OnGUI() {
		if (GameController.DEBUG_MODE) {
		}
	}
}
