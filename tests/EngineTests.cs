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
		Engine.Frame();
		return orbit;
	}

	static void Drag(float dx, float dy)
	{
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(500, 300) } };
		Engine.Frame();
		for (int i = 1; i <= 10; i++)
		{
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(500 + dx * i / 10, 300 + dy * i / 10) } };
			Engine.Frame();
		}
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(500 + dx, 300 + dy) } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	[Fact]
	public void OneFingerDragOrbitsWithinPitchLimitsOnlyInRotState()
	{
		CameraRotation orbit = Orbit();
		orbit.distance = 300;
		Drag(60, -600);
		Assert.True(orbit.x > 0);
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
