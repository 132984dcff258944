using UnityEngine;

/// <summary>
/// Plays a level: the countdown, the level clock, the stars and the victory. Created on first use and
/// kept across scenes, like MenuController.
/// </summary>
public class GameController : MonoBehaviour {

	public static bool DEBUG_MODE = false;
	public static bool CHEAT_MODE = false;

	private static GameController mInstance;

	private int currentWorld;
	private int currentLevel;
	private bool extraChallenge;
	private bool fromRecords;

	private bool levelRunning;
	private GameObject[] stars = new GameObject[0];
	private float countDownTimer;
	private float levelTime;

	public static GameController GetInstance() {
		if(mInstance == null) {
			mInstance = new GameObject("MyGameController").AddComponent<GameController>();
		}
		return mInstance;
	}

	void Awake() {
		DontDestroyOnLoad(this);
	}

	// Update is called once per frame
	void Update () {
		// The countdown and the clock stand still while an overlay is up.
		if(!levelRunning || MenuIngamePopup.showPauseMenu || MenuIngamePopup.showVictoryScreen || MenuIngamePopup.showTryAgainScreen) {
			return;
		}
		if(isCountDownActivy()) {
			countDownTimer -= Time.deltaTime;
			return;
		}
		levelTime += Time.deltaTime;
		if(GetNumberOfLiveStars() == 0) {
			levelRunning = false;
			Util.saveLevelScore(Application.loadedLevelName, levelTime);
			MenuIngamePopup.showVictoryScreen = true;
		}
	}

	/// <summary>
	/// A level scene ("WorldNN-LevelNN" or "Extra-LevelNN") starts with its countdown; its stars are the
	/// active objects tagged "Star".
	/// </summary>
	void OnLevelWasLoaded(int level) {
		string scene = Application.loadedLevelName;
		levelRunning = scene.StartsWith("World") || scene.StartsWith("Extra-Level");
		if(levelRunning) {
			stars = GameObject.FindGameObjectsWithTag("Star");
			countDownTimer = Constants.INITIAL_COUNT_DOWN_TIME;
			levelTime = 0;
			MenuIngamePopup.showPauseMenu = false;
			MenuIngamePopup.showVictoryScreen = false;
			MenuIngamePopup.showTryAgainScreen = false;
		}
	}

	/// <summary>
	/// world and level may be padded ("01") or not ("1"); the level loads through the Loading screen.
	/// </summary>
	public void PlayLevel(string world, string level) {
		currentWorld = int.Parse(world);
		currentLevel = int.Parse(level);
		MenuController.GetInstance().LoadScene(string.Format("World{0:D2}-Level{1:D2}", currentWorld, currentLevel));
	}

	/// <summary>
	/// After the last level of a world comes the first of the next; a locked or missing level goes back to
	/// the current world's level map.
	/// </summary>
	public void PlayNextLevel() {
		int world = currentWorld;
		int level = currentLevel + 1;
		if(level > Constants.MAX_LEVEL_PER_WORLD) {
			world++;
			level = 1;
		}
		if(world <= Constants.MAX_WORLD && Util.isGalaxyUnlock(world) && Util.isLevelUnlock(world, level)) {
			PlayLevel(world.ToString(), level.ToString());
		} else {
			MenuController.GetInstance().LoadScene(string.Format("LevelMap{0:D2}", currentWorld));
		}
	}

	/// <summary>
	/// Loads the level's scene again, so the stars, the countdown and the clock start over.
	/// </summary>
	public void Reset() {
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void lostLevel() {
		levelRunning = false;
		MenuIngamePopup.showTryAgainScreen = false;
		MenuIngamePopup.showVictoryScreen = false;
	}

	public void setPauseGame(bool pause) {
		MenuIngamePopup.showPauseMenu = pause;
	}

	/// <summary>
	/// 3 within the gold time, 2 within silver, 1 within bronze, else 0.
	/// </summary>
	public int calculeMedal() {
		if(levelTime <= Util.getGoldTime(currentWorld, currentLevel)) {
			return 3;
		} else if(levelTime <= Util.getSilverTime(currentWorld, currentLevel)) {
			return 2;
		} else if(levelTime <= Util.getBronzeTime(currentWorld, currentLevel)) {
			return 1;
		}
		return 0;
	}

	public int GetNumberOfStars() {
		return stars.Length;
	}

	public int GetNumberOfLiveStars() {
		int live = 0;
		foreach(GameObject star in stars) {
			if(star != null && star.active) {
				live++;
			}
		}
		return live;
	}

	public bool isCountDownActivy() {
		return countDownTimer > 0;
	}

	/// <summary>
	/// Whole seconds left, so the HUD shows 3, 2, 1.
	/// </summary>
	public int getCountDownTimer() {
		return (int)countDownTimer;
	}

	public float GetLevelTime() {
		return levelTime;
	}

	public bool isShowVictoryScreen() {
		return MenuIngamePopup.showVictoryScreen;
	}

	public int getCurrentWorld() {
		return currentWorld;
	}

	public int getCurrentLevel() {
		return currentLevel;
	}

	public void setExtraChallenge(bool extra) {
		extraChallenge = extra;
	}

	public bool isExtraChallenge() {
		return extraChallenge;
	}

	public void setCameFromRecords(bool records) {
		fromRecords = records;
	}

	public bool cameFromRecords() {
		return fromRecords;
	}
}
