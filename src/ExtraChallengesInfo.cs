/*
 * Shows the saved best score for extra level phaseLevel as seconds and milliseconds, so 12.3456
 * shows as "12.345".
 */
using UnityEngine;

public class ExtraChallengesInfo : MonoBehaviour {

	public int phaseLevel;
	public TextMesh playerRecord;
	public TextMesh record;

	void Start () {
		float score = Util.getLevelScore(string.Format("Extra-Level{0:D2}",phaseLevel));
		playerRecord.text = string.Format("{0:D2}.{1:D3}", (int)score, (int)(score*1000%1000));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
