/*
 * Draws the in-level HUD with immediate-mode GUI: collected stars, elapsed time coloured by medal
 * threshold, and during the countdown the countdown number with Boost and Brake hints. Layout
 * rectangles are computed once in Start from the screen size; only the countdown's x is recomputed
 * while drawing. After the countdown the hint labels slide down off the screen, driven by
 * counterButton, which OnGUI accumulates.
 */
using UnityEngine;

public class HUDBehaviour : MonoBehaviour {

	public Texture2D starImage;
	public Texture2D backgroundButton;
	public GUIStyle style;
	public GUIStyle styleButton;
	
	private GameController mGameController;
	private Rect starImageRect;
	private Rect starCountRect;
	private Rect countDownRect;
	
	private Rect boostTextRect;
	private Rect brakeTextRect;
	
	private Rect timeRect;
	
	private Color goldColor;
	private Color silverColor;
	private Color bronzeColor;
	private float counterButton;

	// Use this for initialization
		
	void Start () {
		mGameController = GameController.GetInstance();
		timeRect = new Rect(10, 10, 400, 128);
		starImageRect = new Rect(Screen.width-320, 00, 64, 64);
		starCountRect = new Rect(Screen.width-200, 10, 200, 128);
		countDownRect = new Rect(Screen.width/2 - 20, Screen.height/3, 400, 128);
		
		boostTextRect = new Rect(Screen.width - 200, Screen.height - 128, 200, 128);
		brakeTextRect = new Rect(00, Screen.height - 128, 400, 128);
		
		goldColor = new Color(1f, 0.73f, 0.19f);
		silverColor = new Color(0.67f, 0.67f, 0.67f);
		bronzeColor = new Color(0.82f, 0.26f, 0.19f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI() {
		int totalStars = mGameController.GetNumberOfStars();
		int collectedStarts = totalStars - mGameController.GetNumberOfLiveStars();
		GUI.Label(starImageRect, starImage);
		
		// The shared style's colour is swapped for the medal colour only while the star count and
		// timer are drawn. It is restored afterwards so the countdown uses the style's own colour.
		Color initialColor = style.normal.textColor;
		style.normal.textColor = getHudLabelColor();
		string s = string.Format("{0}/{1}", collectedStarts, totalStars);
		GUI.Label(starCountRect, s, style);

		float time = mGameController.GetLevelTime();
		// Elapsed seconds split into minutes, seconds and the milliseconds part; 75.05 gives
		// "01:15.050".
		s = string.Format("{0:D2}:{1:D2}.{2:D3}", 
		                  (int)(time / 60),
		                  (int)(time % 60),
		                  (int)(time * 1000 % 1000));
		GUI.Label(timeRect, s, style);
		style.normal.textColor = initialColor;
		if(mGameController.isCountDownActivy()) {
			// Shows the timer plus one, so a timer at 0 displays "1".
			s = string.Format("{0:D1}", (mGameController.getCountDownTimer() + 1));
			// Re-centres the label on each pass from its measured width; a 40px-wide "3" on a
			// 1280px screen gets x = 620.
			countDownRect.x = Screen.width/2 - style.CalcSize(new GUIContent(s)).x/2f;
			GUI.Label(countDownRect, s, style);
			
			styleButton.normal.textColor = Color.white;
			styleButton.alignment = TextAnchor.LowerRight;
			GUI.Label(boostTextRect, "Boost", styleButton);
			
			styleButton.alignment = TextAnchor.LowerLeft;
			GUI.Label(brakeTextRect, "Brake", styleButton);
			
			styleButton.alignment = TextAnchor.UpperLeft;
			// Resetting here makes the slide start from zero when the countdown ends.
			counterButton = 0;
		} else {
			styleButton.normal.textColor = Color.white;
			styleButton.alignment = TextAnchor.LowerRight;
			
			// Lerp clamps t at 1, so with counterButton/2 both labels move down by their full
			// 128px height over two seconds. They then stay at Screen.height, just below the
			// visible area.
			float newY = Mathf.Lerp(boostTextRect.y, boostTextRect.yMax, counterButton / 2);
			GUI.Label(new Rect(boostTextRect.x, newY, boostTextRect.width, boostTextRect.height), "Boost", styleButton);
			
			styleButton.alignment = TextAnchor.LowerLeft;
			GUI.Label(new Rect(brakeTextRect.x, newY, brakeTextRect.width, brakeTextRect.height), "Brake", styleButton);
			styleButton.alignment = TextAnchor.UpperLeft;
			
			counterButton += Time.deltaTime;
		}
		
	}
	
	/// <summary>
	/// Returns white on the victory screen or in extra challenges. Otherwise it checks the gold,
	/// silver and bronze limits in that order, so a time exactly at the gold limit is gold;
	/// anything slower than bronze is red.
	/// </summary>
	private Color getHudLabelColor() {
		float time = mGameController.GetLevelTime();
		if(mGameController.isShowVictoryScreen() || mGameController.isExtraChallenge()) {
			return Color.white;
		}
		Color l;
		if(time <= Util.getGoldTime(mGameController.getCurrentWorld(), mGameController.getCurrentLevel())) {
			l = goldColor;
		} else if(time <= Util.getSilverTime(mGameController.getCurrentWorld(), mGameController.getCurrentLevel())) {
			l = silverColor;
		} else if(time <= Util.getBronzeTime(mGameController.getCurrentWorld(), mGameController.getCurrentLevel())) {
			l = bronzeColor;
		} else {
			l = Color.red;
		}
		return l;
	}
}
