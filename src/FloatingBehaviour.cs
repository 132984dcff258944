/*
 * Bobs an object up and down while steering it across the ground plane, either from device tilt or
 * from keyboard axes when tilt is turned off. Start records the starting tilt as a baseline and,
 * if no box is set, builds a default box around the start position. Update flips the vertical
 * direction at a fixed floor height and at a randomly scaled ceiling. It then drops any horizontal
 * step that would leave the box before translating.
 */
using UnityEngine;

public class FloatingBehaviour : MonoBehaviour {
	
	public float speed;
	public float maxDistance;
	private int direction;
	private float currentFactor;
	public Rect accelerometerBox;
	public bool useAccelerometer = true;
	public float accelerometerSpeedMultiplier = 1.0f;
	private bool simulateAccelerometer;
	private Vector3 initialAccelerometer;
	
	// Use this for initialization
	void Start () {
		direction = 1;
		simulateAccelerometer = !useAccelerometer;
		// Scales maxDistance, so each climb peaks somewhere between half and all of maxDistance.
		currentFactor = UnityEngine.Random.Range(0.5f, 1);
		initialAccelerometer = Input.acceleration;
		// Stored with y negated so that Update's formulas give tilt relative to the starting pose.
		initialAccelerometer.y = - initialAccelerometer.y;
		// An all-zero Rect counts as unset; it is replaced by a 20x20 x/z box centred on the start
		// position.
		if (Equals(accelerometerBox, new Rect(0,0,0,0))) {
			int boxSize = 20;
			accelerometerBox = new Rect(transform.position.x - boxSize/2, transform.position.z - boxSize/2, boxSize, boxSize);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.position.y < 216) 
		{
				direction = 1;
		}
		else if(transform.position.y > maxDistance * currentFactor)
		{
				direction = -1;
				currentFactor = UnityEngine.Random.Range(0.5f, 1);
		} 
		
		Vector3 move = Vector3.zero;
		
		if (simulateAccelerometer) {
			move.x = Input.GetAxis ("Horizontal");
			move.z = Input.GetAxis ("Vertical");
			
			// Holding Fire1 cancels horizontal movement.
			if (Input.GetButton ("Fire1")) {
				move = Vector3.zero;
			}
		}
		else {
			if (Input.acceleration.x > 0) { // landscape right
				move.x = -Input.acceleration.y - initialAccelerometer.y;
				move.z = Input.acceleration.x - initialAccelerometer.x;
			}
			else { // landscape left
				move.x = Input.acceleration.y + initialAccelerometer.y;
				move.z = -Input.acceleration.x + initialAccelerometer.x;
			}
			
			// Caps tilt input at unit length; for example, (0.8, 0, 0.9) has sqrMagnitude 1.45 and
			// is normalised.
			if (move.sqrMagnitude > 1) {
				move.Normalize();
			}
			
		}
		
		// Each axis is checked on its own, so sliding along one edge of the box still works.
		if(move.x < 0 && (move.x + transform.position.x < accelerometerBox.x)
			|| move.x > 0 && (move.x + transform.position.x > accelerometerBox.xMax)) {
			move.x = 0;
		}
		if(move.z < 0 && (move.z + transform.position.z < accelerometerBox.y)
			|| move.z > 0 && (move.z + transform.position.z > accelerometerBox.yMax)) {
			move.z = 0;
		}
		
		// Horizontal steps are per frame, while vertical motion is scaled by deltaTime.
		transform.Translate(move.x * accelerometerSpeedMultiplier, direction * speed * Time.deltaTime, move.z * accelerometerSpeedMultiplier);
	}
}
