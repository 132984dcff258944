// Stand-in for the sepia image effect (outside code, not here): a plain behaviour, no image is filtered.
using UnityEngine;

public class SepiaToneEffect : MonoBehaviour {
}
