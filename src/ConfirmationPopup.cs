using UnityEngine;

public class ConfirmationPopup : MonoBehaviour {

	private Vector3 originalPos;
	// Use this for initialization
	void Start () {
		originalPos = gameObject.transform.position;
		Hide();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Hides by moving 1000 units down instead of deactivating; a second Hide moves it further, and
	/// Show restores the position stored in Start.
	/// </summary>
	public void Hide() {
		gameObject.transform.Translate(0, -1000, 0);
	}
	
	public void Show() {
		gameObject.transform.position = originalPos;
	}
}
