// Stand-in for the Flurry analytics plug-in (outside code, not here): each event is logged with Debug.Log.
using UnityEngine;

public class FlurryAndroid {
	public static void onEndSession() {
		Debug.Log("Flurry: end of session");
	}

	public static void logEvent(string eventName, bool timed) {
		Debug.Log("Flurry: " + eventName);
	}
}
