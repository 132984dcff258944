/*
 * On left mouse release over this collider, with a ray length of 1200, swaps in the selected
 * texture. It then hides the popup tagged ConfirmationPopup or loads previousScene, depending on
 * confirmationButton.
 */
using UnityEngine;

public class MenuBackBehaviour : MonoBehaviour {
	public Texture2D selectedTexture;
	public string previousScene;
	
	public bool confirmationButton;
	// Use this for initialization
	void Start () {
		TextMesh txt = GetComponentInChildren<TextMesh>();
		txt.font.material.color = Color.black;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(collider.Raycast(ray, out hit, 1200)) {
				renderer.material.mainTexture = selectedTexture;
				if(confirmationButton) {
					GameObject.FindGameObjectWithTag("ConfirmationPopup").GetComponent<ConfirmationPopup>().Hide();
				} else {
					Application.LoadLevel(previousScene);
				}
			}
		}
	}
}
