/*
 * Checks the orbit camera script on a bare scene of a target and a tagged main camera, driving it
 * with the host's swipe command and stepping frames by hand.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EngineTests
{
	static CameraRotation Orbit()
	{
		Engine.Reset();
		Engine.log = TextWriter.Null;
		GameObject target = new GameObject("Target");
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -500);
		CameraRotation orbit = cam.AddComponent<CameraRotation>();
		orbit.target = target.transform;
		// One frame runs Start, so the script is live before any drag.
		Engine.Frame();
		return orbit;
	}

	/// <summary>The player's one-finger swipe from (500, 300), on the scene built here.</summary>
	static void Drag(float dx, float dy) { new Host(TextWriter.Null).Execute(FormattableString.Invariant($"swipe 500 300 {dx} {dy}")); }

	[Fact]
	public void OneFingerDragOrbitsWithinPitchLimitsOnlyInRotState()
	{
		CameraRotation orbit = Orbit();
		orbit.distance = 300;
		Drag(60, -600);
		Assert.True(orbit.x > 0);
		// The 600-pixel vertical swipe overshoots, so pitch is expected to sit clamped at the
		// upper limit.
		Assert.Equal(orbit.yMaxLimit, orbit.y);
		for (int i = 0; i < 300; i++) Engine.Frame();
		Assert.Equal(300, Vector3.Distance(orbit.transform.position, orbit.target.position), 0);

		float x = orbit.x, y = orbit.y;
		orbit.state = "UI";
		Drag(60, 200);
		Assert.Equal(x, orbit.x);
		Assert.Equal(y, orbit.y);
	}
}
