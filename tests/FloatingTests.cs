/*
 * Steps one floating object through 0.1 s frames and checks how the axes, Fire1 and the 90..110
 * box move it, while y climbs regardless.
 */
using Xunit;
using UnityEngine;

public class FloatingTests {
	[Fact]
	public void AxesMoveTheObjectWithoutTheTiltAndFire1HoldsIt() {
		Game.Start();
		FloatingBehaviour floating = new GameObject("cow").AddComponent<FloatingBehaviour>();
		floating.transform.position = new Vector3(100, 0, 100);
		floating.useAccelerometer = false;
		floating.speed = 50;
		// The tilt is set but useAccelerometer is off, so it moves nothing; y rises by speed times
		// frame, 50 × 0.1 = 5, and the horizontal axis adds 1 to x.
		Input.acceleration = new Vector3(1, 1, 0);
		Input.axes["Horizontal"] = 1;
		EngineHost.Frame(0.1f);
		Assert.Equal(new Vector3(101, 5, 100), floating.transform.position);
		Input.buttons.Add("Fire1");
		// With Fire1 held, the horizontal axis leaves x at 101, yet y still rises by 5.
		EngineHost.Frame(0.1f);
		Assert.Equal(new Vector3(101, 10, 100), floating.transform.position);
		// The box is 90..110 on x and z: a move out of it is held, a move back into it goes.
		Input.buttons.Remove("Fire1");
		Input.axes["Vertical"] = 1;
		floating.transform.position = new Vector3(110, 10, 110);
		EngineHost.Frame(0.1f);
		Assert.Equal(new Vector3(110, 15, 110), floating.transform.position);
		Input.axes["Vertical"] = -1;
		floating.transform.position = new Vector3(80, 10, 100);
		EngineHost.Frame(0.1f);
		Assert.Equal(new Vector3(81, 15, 99), floating.transform.position);
	}
}
