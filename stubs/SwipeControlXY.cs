// Stand-in for the SwipeControlXY swipe-input asset (outside code, not here), written from its caller MenuHelp.
// Points are GUI coordinates through matrix. A vertical drag that starts inside activeArea moves value.y one
// step per pxDistBetweenValues.y, held within 0..maxValue.y; a tap on the edge rects (the active area above
// and below the rect given) steps back or on; smoothValue eases toward the value each frame.
using UnityEngine;

public class SwipeControlXY : MonoBehaviour {
	public Vector2 pxDistBetweenValues;
	public Vector2 maxValue;
	public Vector2 value;
	public Vector2 smoothValue;
	public Matrix4x4 matrix = Matrix4x4.identity;
	public Rect activeArea;

	private Rect topEdgeRect, bottomEdgeRect;
	private bool dragging;
	private float dragStartY, valueAtDragStart;

	public void SetActiveArea(Rect area) {
		activeArea = area;
	}

	public void CalculateEdgeRectsFromActiveArea(Rect inner) {
		topEdgeRect = new Rect(activeArea.x, activeArea.y, activeArea.width, inner.y - activeArea.y);
		bottomEdgeRect = new Rect(activeArea.x, inner.yMax, activeArea.width, activeArea.yMax - inner.yMax);
	}

	public void Setup() {
		value = smoothValue = Vector2.zero;
		dragging = false;
	}

	void Update () {
		Vector3 p = matrix.inverse.MultiplyPoint3x4(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		Vector2 touch = new Vector2(p.x, p.y);
		if(Input.GetMouseButtonDown(0) && activeArea.Contains(touch)) {
			dragging = true;
			dragStartY = p.y;
			valueAtDragStart = value.y;
		}
		if(dragging) {
			float steps = Mathf.Round((dragStartY - p.y) / pxDistBetweenValues.y);
			if(Input.GetMouseButtonUp(0)) {
				dragging = false;
				if(steps == 0 && topEdgeRect.Contains(touch)) {
					steps = -1;
				} else if(steps == 0 && bottomEdgeRect.Contains(touch)) {
					steps = 1;
				}
			}
			value.y = Mathf.Clamp(valueAtDragStart + steps, 0, maxValue.y);
		}
		smoothValue.y = Mathf.Lerp(smoothValue.y, value.y, Time.deltaTime * 10f);
	}
}
