/*
 * Draws the main menu with the assigned GUISkin: five buttons in a group placed by screen
 * percentages, alternating left and right by buttonXOffset. A button acts only on a second click
 * in a row; the first click just selects it. The selected row gets a marker, with the left texture
 * for even indices and the right one for odd. The accelerometer reading is also printed as a
 * label.
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour {

    private string[] buttonTitles = { "Play", "Extra", "Teaser", "Options", "Credits" };
    public Texture2D leftSelector;
    public Texture2D rightSelector;
    private int currentSelection;
    
    public GUISkin skin;
    public float cow1Size;
    public float cow2Size;
    public float buttonGroupWidth;
    public float buttonGroupHeight;
    public float buttonGroupXPercent;
    public float buttonGroupYPercent;
    public float buttonYOffset;
	public float buttonXOffset;
    
    private MenuController menuController;

    // Use this for initialization
	void Start () {
        currentSelection = -1;
        menuController = MenuController.GetInstance();

	}
	
    void OnGUI()
    {
        GUI.skin = skin;
        DrawMenuOptions();

        GUI.Label(new Rect(100, 200, 400, 100), "(" + Input.acceleration.x + "," + Input.acceleration.y + "," + Input.acceleration.z + ")");
    }

    void DrawMenuOptions() {
        float buttonWidth = skin.button.fixedWidth;
        float buttonHeight = skin.button.fixedHeight;

        // The group's origin scales with the screen while its size and offsets are fixed pixels;
        // 50% on a 1280-wide screen puts it at x = 640.
        float buttonGroupX = Screen.width * buttonGroupXPercent / 100;
        float buttonGroupY = Screen.height * buttonGroupYPercent / 100;
        GUI.BeginGroup(new Rect(buttonGroupX, buttonGroupY, buttonGroupWidth, buttonGroupHeight));

        if (GUI.Button(new Rect(0, 0, buttonWidth, buttonHeight), buttonTitles[0]))
            if (SelectOption(0)) {
			// Play shows the first cutscene until it has been viewed once, or every time in cheat
			// mode, saving the viewed flag. After that it opens the level map.
			if(PlayerPrefs.GetInt (Constants.SAVE_CUTSCENE01_VIEWED) == Constants.FALSE || GameController.CHEAT_MODE) {
				Application.LoadLevel("CutScene1-1");
				PlayerPrefs.SetInt (Constants.SAVE_CUTSCENE01_VIEWED, Constants.TRUE);
				PlayerPrefs.Save();
			} else {
				Application.LoadLevel("LevelMap01");
			}
		}
        
		if (GUI.Button(new Rect(buttonXOffset, buttonYOffset, buttonWidth, buttonHeight), buttonTitles[1]))
            if(SelectOption(1))
                Application.LoadLevel("ExtraChallenges");

		if (GUI.Button(new Rect(0,2*buttonYOffset, buttonWidth, buttonHeight), buttonTitles[2]))
            if(SelectOption(2))
                Application.LoadLevel("MilkyWayTeaser");

        if (GUI.Button(new Rect(buttonXOffset, 3 * buttonYOffset, buttonWidth, buttonHeight), buttonTitles[3]))
            if(SelectOption(3))
                Application.LoadLevel("Options");
		
        if (GUI.Button(new Rect(0, 4 * buttonYOffset, buttonWidth, buttonHeight), buttonTitles[4]))
            if(SelectOption(4))                
                Application.LoadLevel("Credits");

        GUI.EndGroup();

        if (currentSelection >= 0)
        {
            // The marker's y steps by button height per index, so index 2 with 80px buttons sits
            // 160px below the group top.
            if ((currentSelection & 1) == 0)
				GUI.DrawTexture(new Rect(buttonGroupX - (cow1Size/2.0f) * 0.7f, currentSelection * buttonHeight + buttonGroupY, cow1Size*0.7f,cow1Size), leftSelector);
            else
				GUI.DrawTexture(new Rect(buttonGroupX + (buttonGroupWidth / 2.0f) + (cow2Size / 2.0f), currentSelection * buttonHeight + buttonGroupY, cow2Size, cow2Size*0.94f), rightSelector);
        }
    }

    /// <summary>
    /// Returns true only when index was already selected, then records it. The first click on a
    /// button selects it, a second click on the same one activates it, and clicking another moves
    /// the selection.
    /// </summary>
    bool SelectOption(int index) {
        bool ret = currentSelection == index;
        currentSelection = index;
        return ret;
    }
}
