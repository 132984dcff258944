/*
 * Draws a path of line segments between consecutive level-map star positions, from the first star
 * up to the highest level whose saved score passes for this galaxy. Each segment is created twice
 * as child LineRenderer objects with different widths. All lines are built once in Start and never
 * updated.
 */
using UnityEngine;
using System.Collections;

public class DrawLine : MonoBehaviour {
	public Shader shader;
	public int galaxy;
	float lineSizeLarge = 0.02f;
	float lineSizeSmall = 0.02f;
	Color lineColorLarge = new Color(0f, 0f, 0f, 0.5f);
	Color lineColorSmall = new Color(180f/255f, 255f/255f, 1f/255f, 0.1f);
	float speed = 100.0f;

	int canvasIndex;
	ArrayList points;
	GUIStyle labelStyle;
	GUIStyle linkStyle;
	void Start() {
		labelStyle = new GUIStyle();
		labelStyle.normal.textColor = Color.black;
		
		linkStyle = new GUIStyle();
		linkStyle.normal.textColor = Color.blue;
		
		points = new ArrayList();
		
		Vector3 lastPoint = Constants.LEVEL_MAP_STARS_POSITION[0];
		// This is zero when no level qualifies, and then the loop draws nothing.
		int loopTimes = getIndexOfLastUnlockLevel(); 
		for(int i = 1; i <= loopTimes; i++) {
			createLine(lastPoint, Constants.LEVEL_MAP_STARS_POSITION[i], lineSizeLarge, lineColorLarge);
			createLine(lastPoint, Constants.LEVEL_MAP_STARS_POSITION[i], lineSizeSmall, lineColorSmall);
			lastPoint = Constants.LEVEL_MAP_STARS_POSITION[i];
		}
	}
	
	void OnGUI() {
	}
	void Update() {
	
	}
	/// <summary>
	/// Lines use local space and are parented to this object, so they follow its transform.
	/// canvasIndex gives each child a distinct name, such as canvas0 and canvas1.
	/// </summary>
	private void createLine(Vector3 start, Vector3 end, float lineSize, Color c) {
		GameObject myLine = new GameObject("canvas" + canvasIndex);
		myLine.transform.parent = transform;
		myLine.transform.rotation = transform.rotation;
		LineRenderer lr = myLine.AddComponent<LineRenderer>();
		lr.material = new Material(shader);
		lr.material.color = Color.green;
		lr.useWorldSpace = false;			
		lr.SetWidth(lineSize, lineSize);
		lr.SetVertexCount(2);
		lr.SetPosition(0, start);
		lr.SetPosition(1, end);
		canvasIndex++;
	} 
	
	/// <summary>
	/// Scans from the highest level index down to 1 and returns the first i whose saved score is
	/// positive and within slot 2 of the time table. getNumberOfMedal treats slot 2 as the bronze
	/// bound.
	/// </summary>
	private int  getIndexOfLastUnlockLevel() {
		int ret = 0;
		for(int i = Constants.MAX_LEVEL_PER_WORLD -1; i >0; i--) {
			float score = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score",galaxy,  i));
			// galaxy and i are 1-based while the time table's indices are 0-based.
			if(score > 0 && score <= Constants.LEVELS_TIME[galaxy - 1,i - 1,2]) {
				ret = i;
				break;
			}
		}
		return ret;
	}
	
}
