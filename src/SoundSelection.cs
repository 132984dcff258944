using UnityEngine;

public class SoundSelection : MonoBehaviour {

	/// <summary>
	/// The music the menu plays.
	/// </summary>
	public static int bgmId = 0;
}
