/*
 * Shows a help screen of text lines that scroll vertically under a swipe controller, with a Back
 * button that loads the menu scene and a "Help" title. Awake splits the text asset into lines,
 * sizes the text box and button, and sets the swipe controller's spacing, value range and active
 * area before calling its Setup. OnGUI rebuilds the GUI matrix only when the position or angle
 * changes, and passes the same matrix to the swipe controller. It then draws everything in matrix
 * space, whose origin is the screen center when centering is on and the position starts at zero.
 */
using UnityEngine;

public class MenuHelp : MonoBehaviour {
	public SwipeControlXY swipeCtrl;
	public bool centerMatrixOnScreen = true;
	
	/***** START Matrix params *****/
	public Vector3 matrixPosition = Vector3.zero;
	private Vector3 prevMatrixPosition;
	public float matrixAngle = 0f;
	private float previousAngle = 0f;
	private Quaternion quat = Quaternion.identity;
	private Matrix4x4 matrix = Matrix4x4.identity;
	/***** END Matrix params *****/
	
	/***** Start help text params *****/
	public bool displayAll = false;
	
	public bool expandInputAreaToFullHeight = true;
	
	public bool debug = false;
	public GUIStyle debugBoxStyle;
	public Texture2D backgroundHelp;
	
	/***** START Custom button params *****/
	public GUIStyle buttonTextStyle;
	public GUIStyle buttonFlippedStyle;
	private Rect buttonFlippedRect;
	/***** END Custom button params *****/
	
	/***** START Text to be displayed *****/
	public TextAsset helpTexts;
	public GUIStyle helpTextStyle;
	private string[] helpStr;
	public Rect helpTextRect; //this rect is in newly matrix coordinates
	public int helpBoxWidth = 400;
	public int helpBoxHeight = 200;
	private int helpFontHeight = 30; //px
	private float xAspectRatio, yAspectRatio;
	
	private float buttonWidth;
	private float buttonHeight;
	
	private int maxLinesDisplayed;
	
	private Color normalColor;
	/***** END Text to be displayed *****/
	
	void Awake () {
		if(!swipeCtrl)
			swipeCtrl = gameObject.GetComponent<SwipeControlXY>();
			
		// Coordinates are relative to the matrix origin; with the defaults (400x200 box, 30px
		// font) this gives x = -100 and y = -70.
		helpTextRect = new Rect(-helpBoxWidth*0.25f, -helpBoxHeight*0.5f+helpFontHeight, helpBoxWidth, helpBoxHeight);
		
		// Integer division: 200/30 gives 6 lines.
		maxLinesDisplayed = helpBoxHeight/helpFontHeight;
		
		// Each line of the asset is one scroll step; a trailing newline leaves an empty last entry
		// that still counts in the range.
		helpStr = helpTexts.text.Split('\n');
		
		xAspectRatio = (float)Screen.width / Constants.DEFAULT_IPAD_SCREEN_WIDTH;
		yAspectRatio = (float)Screen.height / Constants.DEFAULT_IPAD_SCREEN_HEIGHT;
		// These overwrite the screen-based ratios just computed, so the button is always the IGM
		// constants scaled by 0.74, since the ratio is below 1.
		xAspectRatio = 0.74f; //this is because the virtual screen (for the matrix) is bigger in x compared to y
		yAspectRatio = 0.74f;
		buttonWidth = (xAspectRatio >= 1f)? Constants.IGM_BUTTON_WIDTH : Constants.IGM_BUTTON_WIDTH*xAspectRatio;
		buttonHeight = (yAspectRatio >= 1f)? Constants.IGM_BUTTON_HEIGHT : Constants.IGM_BUTTON_HEIGHT*yAspectRatio;
		
		// The button starts two button widths left of the origin, and its bottom edge sits half a
		// screen height below the origin, which is the screen bottom when centered.
		buttonFlippedRect = new Rect(-buttonWidth*2f,
									Screen.height/2-buttonHeight,
									buttonWidth,
									buttonHeight);
		
		// One value step per box width or height of swipe; the x range of 0 allows only vertical
		// scrolling, and y runs from 0 to the last line index.
		swipeCtrl.pxDistBetweenValues.x = helpBoxWidth;
		swipeCtrl.pxDistBetweenValues.y = helpBoxHeight;
		swipeCtrl.maxValue.x = 0f;
		swipeCtrl.maxValue.y = helpStr.GetLength(0)-1;
		
		if(expandInputAreaToFullHeight)
			swipeCtrl.SetActiveArea(new Rect(helpTextRect.x, -Screen.height*0.5f, helpTextRect.width, Screen.height));
		else
			swipeCtrl.SetActiveArea(helpTextRect);
		
		swipeCtrl.CalculateEdgeRectsFromActiveArea(helpTextRect);
		
		swipeCtrl.Setup();
		
		// This adds to the inspector value, so a nonzero matrixPosition becomes an offset from the
		// screen center, rounded to whole pixels.
		if (centerMatrixOnScreen) {
			matrixPosition.x += Mathf.Round (Screen.width * 0.5f);
			matrixPosition.y += Mathf.Round (Screen.height * 0.5f);
		}

		
	}
	
	void OnGUI () {
		GUI.DrawTexture (new Rect (0f, 0f, Screen.width, Screen.height), backgroundHelp);
		
		// The matrix is rebuilt only on change, and the swipe controller gets the same matrix so
		// its input mapping matches what is drawn.
		if(matrixAngle != previousAngle || matrixPosition != prevMatrixPosition) {
			quat.eulerAngles = new Vector3(0f, 0f, matrixAngle);
			previousAngle = matrixAngle;
			matrix = Matrix4x4.TRS(matrixPosition, quat, Vector3.one);
			
			prevMatrixPosition = matrixPosition;
			
			swipeCtrl.matrix = matrix;
		}
		
		GUI.matrix = matrix;
		
		if(displayAll) {
			normalColor = helpTextStyle.normal.textColor;
			helpTextStyle.normal.textColor = Color.white;
			for(int i = 0; i < helpStr.Length; i++) {
				float yPos = helpTextRect.y + helpFontHeight*i - swipeCtrl.smoothValue.y*helpFontHeight;
				if(yPos >= helpTextRect.y && yPos <= helpTextRect.y + helpTextRect.height)
					GUI.Label(new Rect(helpTextRect.x, yPos, helpTextRect.width, helpFontHeight), helpStr[i], helpTextStyle);
			}
			helpTextStyle.normal.textColor = normalColor;
		} else {
			// decimalPart lies in [-0.5, 0.5]; for smoothValue.y = 3.3 it is 0.3, the current
			// lines get alpha 0.7, the line below fades in at 0.3, the line above gets alpha -0.3
			// and is skipped, and initialY = y - 9.
			float decimalPart = swipeCtrl.smoothValue.y-Mathf.Round(swipeCtrl.smoothValue.y);
			float initialY = helpTextRect.y - decimalPart*helpFontHeight;
			
			//normal string
			if(Mathf.Round(swipeCtrl.smoothValue.y) >= 0 && Mathf.Round(swipeCtrl.smoothValue.y) < helpStr.GetLength(0)) {
				GUI.color = new Color(1f, 1f, 1f, 1f-Mathf.Abs(decimalPart));
				
				//display all other lines, keep in mind first line might not start at str[0]
				//you need to check from the initial line to the total number of lines
				int initialLine = (int)Mathf.Round(swipeCtrl.smoothValue.y);
				
				print("[gfsf] initialLine:"+initialLine);
				
				normalColor = helpTextStyle.normal.textColor;
				helpTextStyle.normal.textColor = Color.white;
				// At most maxLinesDisplayed - 2 lines are drawn (4 with the defaults), placed with
				// the unrounded value so they move smoothly.
				for(int i = initialLine; i < initialLine+maxLinesDisplayed-2 && i < helpStr.Length; i++) {
					GUI.Label(new Rect(helpTextRect.x, helpTextRect.y + helpFontHeight*(i)-swipeCtrl.smoothValue.y*helpFontHeight, helpTextRect.width, helpFontHeight), helpStr[i], helpTextStyle);
					
				}
				helpTextStyle.normal.textColor = normalColor;
				
			}
			
			//string on top, come from above
			GUI.color = new Color(1f, 1f, 1f, -decimalPart);
			// The upper neighbor appears only while decimalPart is negative and its index is
			// valid.
			if(GUI.color.a > 0 && (Mathf.Round(swipeCtrl.smoothValue.y)-1) >= 0 && (Mathf.Round(swipeCtrl.smoothValue.y) -1) <  helpStr.GetLength(0))
				GUI.Label(new Rect(helpTextRect.x, initialY-helpFontHeight, helpTextRect.width, helpFontHeight), helpStr[(int)Mathf.Round(swipeCtrl.smoothValue.y)-1], helpTextStyle);
			
			//string bottom, come from below
			GUI.color = new Color(1f, 1f, 1f, decimalPart);
			if(GUI.color.a > 0 && (Mathf.Round(swipeCtrl.smoothValue.y)+1) < helpStr.GetLength(0) && (Mathf.Round(swipeCtrl.smoothValue.y)+1) >= 0)
				GUI.Label(new Rect(helpTextRect.x, initialY+helpFontHeight, helpTextRect.width, helpFontHeight), helpStr[(int)Mathf.Round(swipeCtrl.smoothValue.y)+1], helpTextStyle);
			
			// Resets the tint so the button and title draw opaque.
			GUI.color = new Color(1f, 1f, 1f, 1f);
		}
		
		if (GUI.Button (buttonFlippedRect, string.Empty, buttonFlippedStyle)) {
			Application.LoadLevel ("MenuScene");
		}
		
		GUI.Label (new Rect(buttonFlippedRect.x + buttonFlippedRect.width/4f,
							buttonFlippedRect.y + buttonFlippedRect.height/2f,
							buttonFlippedRect.width,
							buttonFlippedRect.height),
							"Back",
							buttonTextStyle);
						
		// The style object persists across frames, so its color and alignment are restored after
		// the title; otherwise the next frame's Back label would inherit white centered text.
		normalColor = buttonTextStyle.normal.textColor;
		buttonTextStyle.normal.textColor = Color.white;
		TextAnchor buttonAlignment = buttonTextStyle.alignment;
		buttonTextStyle.alignment = TextAnchor.MiddleCenter;
		
		GUI.Label(new Rect(-Screen.width/2, -Screen.height/2 + helpFontHeight, Screen.width, helpFontHeight), "Help", buttonTextStyle);
		
		buttonTextStyle.normal.textColor = normalColor;
		buttonTextStyle.alignment = buttonAlignment;
		
		if(debug) {
			GUI.Box(new Rect(-2f, -2f, 4f, 4f), GUIContent.none, debugBoxStyle);
			GUI.Box(helpTextRect, "imgRect with matrix", debugBoxStyle);
			GUI.Box(swipeCtrl.activeArea, "activeArea", debugBoxStyle);
			
			// Resets the matrix so the mouse readouts are placed in raw screen space;
			// Input.mousePosition has y up, while GUI has y down, hence the flip.
			GUI.matrix = Matrix4x4.identity;
			GUI.Label(new Rect(Input.mousePosition.x + 15f, Screen.height -Input.mousePosition.y -15f, 200, 100), "screen-mouse: "+Input.mousePosition.x +", "+Input.mousePosition.y+"\n" +
																												"screen-touch + gui: " + Input.mousePosition.x +", "+(Screen.height - Input.mousePosition.y));
			
			Vector3 centeredTouch = new Vector3(Input.mousePosition.x-Screen.width*0.5f, Input.mousePosition.y-Screen.height*0.5f, 0f);
			
			// The centered mouse point is passed through the swipe matrix, and half the screen is
			// then subtracted again for the readout.
			Vector3 resultS = swipeCtrl.matrix.MultiplyPoint3x4(centeredTouch);
			
			Vector2 resultTouch = new Vector2(resultS.x-Screen.width*0.5f, resultS.y-Screen.height*0.5f);
			Vector2 resultGUI = new Vector2(resultS.x-Screen.width*0.5f, Screen.height-resultS.y-Screen.height*0.5f);
			
			GUI.Label(new Rect(Input.mousePosition.x + 15f, Screen.height -Input.mousePosition.y+15f, 200, 100), "matrix-mouse: "+Mathf.Round(resultTouch.x) +", "+Mathf.Round(resultTouch.y)+"\n" +
																												"matrix-touch + gui: " + Mathf.Round(resultGUI.x) +", "+Mathf.Round(resultGUI.y));
		}
	}
}
