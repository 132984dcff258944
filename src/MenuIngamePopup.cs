/*
 * Draws three in-game popups: a try-again screen, a victory screen and a pause menu, picked on
 * each OnGUI call from three static flags that other code sets. Start works out per-screen scale
 * factors, button sizes and text rectangles once, and the draw methods reuse them every frame.
 * Button presses act on the shared GameController and MenuController singletons to reset, resume,
 * advance or leave the level, and some choices are logged through FlurryAndroid. The draw methods
 * briefly recolour the shared textStyle for a single label and then restore it.
 */
using UnityEngine;

public class MenuIngamePopup : MonoBehaviour {

    public Texture backMenuVictoryTexture;
    public Texture backgroundTryAgainTexture;
    public Texture backgroundPauseTexture;
    public Texture2D buttonNextTexture;
    public Texture2D buttonNextSelectedTexture;

    public Texture2D starTextureGold;
    public Texture2D starTextureSilver;
    public Texture2D starTextureBronze;

    public GameObject buttonNextGameObject;
    MenuSelection button;
    SepiaToneEffect pauseFilter;

    public GUIStyle buttonStyle, buttonFlippedStyle, textStyle, textBigStyle;
    /// <summary>
    /// These flags are static so game code can open a screen without a reference to this component.
    /// </summary>
    public static bool showVictoryScreen = false;
    public static bool showTryAgainScreen = false;
    public static bool showPauseMenu=false;
    GameController gameController;

    float xAspectRatio, yAspectRatio, buttonWidth, buttonHeight;
    Rect tryAgainMainTextRect, tryAgainRecordTextRect, victoryYourRecordRect, victoryRecordRect;
    int screenType;

    // Use this for initialization
    void Start() {
        button = new MenuSelection();
        button.nextScene = string.Empty;
        button.selectedTexture = buttonNextSelectedTexture;
        button.normalTexture = buttonNextTexture;
        pauseFilter = Camera.main.GetComponent<SepiaToneEffect>();
        pauseFilter.enabled = false;
        gameController = GameController.GetInstance();

        // These ratios are measured against the iPad reference size. Each Android resolution
        // listed below except 480x320 replaces them with a fixed factor, so 480x320 and unlisted
        // sizes keep these ratios.
        xAspectRatio = (float)Screen.width / Constants.DEFAULT_IPAD_SCREEN_WIDTH;
        yAspectRatio = (float)Screen.height / Constants.DEFAULT_IPAD_SCREEN_HEIGHT;

        //doing tests to define which aspect ratio to use
        if (Screen.width == Constants.ANDROID_SCREEN_480x320_WIDTH && Screen.height == Constants.ANDROID_SCREEN_480x320_HEIGHT) {
            screenType = Constants.ANDROID_SCREEN_480x320;
        } else if (Screen.width == 800 && Screen.height == 480) {
            screenType = Constants.ANDROID_SCREEN_800x480;
			xAspectRatio = 0.74f;
			yAspectRatio = 0.74f;
        } else if (Screen.width == 854 && Screen.height == 480) {
            screenType = Constants.ANDROID_SCREEN_854x480;
            xAspectRatio = 0.74f;
            yAspectRatio = 0.74f;
        } else if (Screen.width == 1024 && Screen.height == 600) {
            screenType = Constants.ANDROID_SCREEN_1024x600;
            xAspectRatio = 0.84f;
            yAspectRatio = 0.84f;
        } else if (Screen.width == 1280 && Screen.height == 800) {
            screenType = Constants.ANDROID_SCREEN_1280x800;
            xAspectRatio = 1.0f;
            yAspectRatio = 1.0f;
        } else {
            screenType = Constants.ANDROID_SCREEN_NOT_DEFINED;
        }

        // Buttons only shrink. A factor of 1 or more keeps the constant size, while 0.74 gives 74
        // percent of IGM_BUTTON_WIDTH and IGM_BUTTON_HEIGHT.
        buttonWidth = (xAspectRatio >= 1.0f) ? Constants.IGM_BUTTON_WIDTH : Constants.IGM_BUTTON_WIDTH * xAspectRatio;
        buttonHeight = (yAspectRatio >= 1.0f) ? Constants.IGM_BUTTON_HEIGHT : Constants.IGM_BUTTON_HEIGHT * yAspectRatio;
        tryAgainMainTextRect = new Rect(0, 115f * yAspectRatio, Screen.width, 80f * yAspectRatio);
        tryAgainRecordTextRect = new Rect(200f * xAspectRatio,
            230f * yAspectRatio,
            400f * xAspectRatio,
            40f * yAspectRatio);

        //special cases that deals with device with texture width bigger than the current screen supported
        if (screenType == Constants.ANDROID_SCREEN_1024x600) {
            // On 1024x600 and 1280x800 the victory texts sit at unscaled y positions of 215 and
            // 285, and DrawVictory moves the medal down 80 for the same two cases. On 1280x800 x
            // is also 1.3 times the base position.
            victoryRecordRect = new Rect(Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X,
                215f,
                400f,
                40f);

            victoryYourRecordRect = new Rect(Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X,
                285f,
                400f,
                40f);

        } else if (screenType == Constants.ANDROID_SCREEN_1280x800) {
            victoryRecordRect = new Rect((1.3f)*Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X,
                215f,
                400f,
                40f);

            victoryYourRecordRect = new Rect((1.3f) * Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X,
                285f,
                400f,
                40f);

        } else {
            // Every other screen type scales both position and size by the factors and lifts both
            // texts by 15 pixels.
            victoryRecordRect = new Rect(Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X * xAspectRatio,
                230f * yAspectRatio - 15,
                400f * xAspectRatio,
                40f * yAspectRatio);

            victoryYourRecordRect = new Rect(Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X * xAspectRatio,
                300f * yAspectRatio - 15,
                400f * xAspectRatio,
                40f * yAspectRatio);
        }

        //font are realy small when scalling 480x320 and 800x480 screen 
        if (xAspectRatio <= 1 && yAspectRatio <= 1) {
            // This runs only when neither factor is above 1, so the font never grows. At 0.74 a
            // size of 20 becomes 14 after truncation. It changes textStyle in place, which affects
            // every label drawn with it.
            textStyle.fontSize = (int)(textStyle.fontSize * Mathf.Min(xAspectRatio, yAspectRatio));
        }

    }

    // Update is called once per frame
    void Update() {
    }

    void DrawTryAgain() {

        // The try-again buttons are stacked, with Retry at buttonY and Home one button height
        // below. Both end at the horizontal centre, because buttonX is half the screen width minus
        // one button width.
        float buttonY = Constants.IGM_TRYAGAIN_BUTTON_INITIAL_POSITION_Y * yAspectRatio;
        float buttonX = Screen.width / 2 - buttonWidth;
        tryAgainRecordTextRect.x = buttonX;

        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), backgroundTryAgainTexture);

        // Because of the else-if, at most one button acts per GUI event. Retry resets and resumes
        // the level; Home marks it lost before loading MenuScene.
        if (GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), string.Empty, buttonStyle)) {
            gameController.Reset();
            gameController.setPauseGame(false);
            showTryAgainScreen = false;
            FlurryAndroid.logEvent("IGM - Retry - scene:" + Application.loadedLevelName, false);

        } else if (GUI.Button(new Rect(buttonX, buttonY + buttonHeight, buttonWidth, buttonHeight), string.Empty, buttonStyle)) {
            gameController.lostLevel();
            gameController.setPauseGame(false);
            MenuController.GetInstance().LoadScene("MenuScene");
            FlurryAndroid.logEvent("IGM - desistiu do level - scene:" + Application.loadedLevelName, false);
        }


        GUI.Label(tryAgainMainTextRect, "Try Again", textBigStyle);
        // textStyle is shared by every label, so its colour is saved, set to red for the record
        // line, then restored.
        Color originalColor = textStyle.normal.textColor;
        textStyle.normal.textColor = Color.red;

        // The record shown here is the level's gold time from Util, not a time the player
        // achieved.
        float score = Util.getGoldTime(gameController.getCurrentWorld(), gameController.getCurrentLevel());
        // Whole seconds plus thousandths, padded to three digits. 7.05 shows as "7.050".
        GUI.Label(tryAgainRecordTextRect, "Record = " + ((int)score) + "." + ((int)(score * 1000) % 1000).ToString("D3"), textStyle);
        textStyle.normal.textColor = originalColor;

        // Each caption sits about four sevenths of the way down its button, nudged left and up.
        // The Home caption is offset by one button height, the same as its button.
        GUI.Label(new Rect(buttonX + (0.4f) * buttonWidth - 5f, buttonY + 4f * buttonHeight / 7f - 10, buttonWidth, buttonHeight), "Retry", textStyle);
        GUI.Label(new Rect(buttonX + (0.4f) * buttonWidth - 5f, buttonY + 4f * buttonHeight / 7f + buttonHeight - 10, buttonWidth, buttonHeight), "Home", textStyle);
    }

    void DrawVictory() {
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), backMenuVictoryTexture);

        // y is scaled by at most 1, so on large screens the button stays at its reference
        // position.
        float buttonX = Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X * xAspectRatio;
        float buttonY = Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_Y*Mathf.Min(yAspectRatio,1);
        float extraOffset = (screenType == Constants.ANDROID_SCREEN_1280x800 || screenType == Constants.ANDROID_SCREEN_1024x600) ? 80 : 0;

        // The button goes to the extra-challenges menu, else back to the current world's records
        // scene (world 3 gives "Records-World03"), else to the next level, in that order. The
        // caption below uses the same test to read Home or Next.
        if (GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), string.Empty, buttonStyle)) {
            if (gameController.isExtraChallenge()) {
                MenuController.GetInstance().LoadScene("ExtraChallenges");
            } else if(gameController.cameFromRecords()){
                MenuController.GetInstance().LoadScene("Records-World"+gameController.getCurrentWorld().ToString("D2"));
            } else {
                gameController.PlayNextLevel();
            }
            showVictoryScreen = false;
        }

        string buttonName= (gameController.isExtraChallenge() || gameController.cameFromRecords()) ? "Home" : "Next";
        GUI.Label(new Rect(buttonX + (0.4f) * buttonWidth, buttonY + 4f * buttonHeight / 7f - 7, buttonWidth, buttonHeight), buttonName, textStyle);
        Color originalColor = textStyle.normal.textColor;
        textStyle.normal.textColor = Color.red;

        // The record is read from PlayerPrefs under the scene name plus "-score". With no saved
        // value GetFloat returns 0, shown as "0.000". A stored 12.3456 is truncated, not rounded,
        // to "12.345".
        float score = PlayerPrefs.GetFloat(MenuController.GetInstance().GetSceneToLoad() + "-score");
        GUI.Label(victoryRecordRect, "Record = " + ((int)score) + "." + ((int)(score * 1000) % 1000).ToString("D3"), textStyle);
        textStyle.normal.textColor = originalColor;

        originalColor = textStyle.normal.textColor;
        textStyle.normal.textColor = Color.white;


        float yourscore = gameController.GetLevelTime();
        GUI.Label(victoryYourRecordRect, "Your Time = " + ((int)yourscore) + "." + ((int)(yourscore * 1000) % 1000).ToString("D3"), textStyle);
        textStyle.normal.textColor = originalColor;

        GUI.Label(new Rect(0, 85, Screen.width, 80), "Victory", textBigStyle);

        // A calculeMedal value of 3 picks gold and 2 picks silver; any other value falls back to
        // bronze. Extra challenges show no medal at all.
        int medal = gameController.calculeMedal();

        // Every medal texture is sized from the gold one, shrunk on small screens but never
        // enlarged.
        int medalWidth = (int)(starTextureGold.width * Mathf.Min(xAspectRatio, 1));
        int medalHeight = (int)(starTextureGold.height * Mathf.Min(yAspectRatio, 1));

        if (!gameController.isExtraChallenge()) {
            Texture2D medalsStar;
            if (medal == 3) {
                medalsStar = starTextureGold;
            } else if (medal == 2) {
                medalsStar = starTextureSilver;
            } else {
                medalsStar = starTextureBronze;
            }
            // The medal is placed one medal width to the right of the victory column. extraOffset
            // moves it down on the two resolutions whose text rectangles were left unscaled.
            GUI.Label(new Rect((Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X) * xAspectRatio + 1 * medalWidth, 350f * yAspectRatio - 20 + extraOffset, medalWidth, medalHeight), medalsStar);
        }
    }

    public void DrawPauseMenu() {
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), backgroundPauseTexture);

        // The pause buttons sit right of centre, and their captions start a further fifth of a
        // button width in.
        float buttonX = Screen.width / 2 + buttonWidth / 4f;
        float texturePosX = buttonX + buttonWidth / 5f;

        // The buttons are one height apart around the vertical middle: resume at middle minus one
        // height, restart at the middle, and home at middle minus -1 heights, which is one height
        // below. Each caption starts half a height into its button.
        if (GUI.Button(new Rect(buttonX, Screen.height / 2 - 1 * buttonHeight, buttonWidth, buttonHeight), string.Empty, buttonFlippedStyle)) {
            // Resume only clears the pause. Restart also resets the level, and home marks the
            // level lost before loading MenuScene.
            gameController.setPauseGame(false);
        } else if (GUI.Button(new Rect(buttonX, Screen.height / 2 - 0 * buttonHeight, buttonWidth, buttonHeight), string.Empty, buttonFlippedStyle)) {
            gameController.Reset();
            gameController.setPauseGame(false);
            FlurryAndroid.logEvent("Reset - scene:" + Application.loadedLevelName, false);
        } else if (GUI.Button(new Rect(buttonX, Screen.height / 2 -  -1 * buttonHeight, buttonWidth, buttonHeight), string.Empty, buttonFlippedStyle)) {
            gameController.lostLevel();
            gameController.setPauseGame(false);
            MenuController.GetInstance().LoadScene("MenuScene");
            FlurryAndroid.logEvent("IGM - To:MainMenu From scene:" + Application.loadedLevelName, false);
        }


        GUI.Label(new Rect(texturePosX, Screen.height / 2 - 0.5f * buttonHeight, buttonWidth, buttonHeight), "resume", textStyle);
        GUI.Label(new Rect(texturePosX, Screen.height / 2 - -0.5f * buttonHeight, buttonWidth, buttonHeight), "restart", textStyle);
        GUI.Label(new Rect(texturePosX, Screen.height / 2 - -1.5f * buttonHeight, buttonWidth, buttonHeight), "home", textStyle);


        // This is the vertical nudge for the Paused heading: -30 by default, -20 on 1024x600 and
        // -5 on 1280x800.
        float extraYOffset=-30;
        if(screenType == Constants.ANDROID_SCREEN_1024x600){
            extraYOffset = -20;
        }else if(screenType == Constants.ANDROID_SCREEN_1280x800){
            extraYOffset = -5;
        }
        GUI.Label(new Rect(Screen.width / 2 - 220 * Mathf.Min(xAspectRatio, 1) - 10, 200*Mathf.Min(yAspectRatio,1)+ extraYOffset, buttonWidth, buttonHeight), "Paused", textStyle);
    }

    /// <summary>
    /// Only one screen is drawn per call even if several flags are set. Try-again wins over
    /// victory, and victory wins over pause.
    /// </summary>
    void OnGUI() {
        if (showTryAgainScreen) {
            DrawTryAgain();
        } else if (showVictoryScreen) {
            DrawVictory();
        } else if (showPauseMenu) {
            DrawPauseMenu();
        }

        // In debug mode, while any popup is open, the detected screenType code is printed in the
        // bottom-right corner.
        if (GameController.DEBUG_MODE) {
            if (showTryAgainScreen ||showVictoryScreen || showPauseMenu) {
                GUI.Label(new Rect(Screen.width-300, Screen.height-100,300,100), "screenType:"+screenType);
            }
        }
    }
}
