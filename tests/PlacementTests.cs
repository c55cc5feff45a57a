/*
 * Plays the placement and showroom scenes through Play and the host, checking the scene buttons,
 * dragging an item onto its target, list scrolling, object turning and zoom, screen fitting, the
 * touch diagnostic, per-frame logging and texture scrolling. All but one test reload the scene
 * through a new Play.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PlacementTests
{
	static OnClick Click { get { return Script<OnClick>(); } }

	[Fact]
	public void DisplaySceneButtonsShowOneSceneAndTheCarOnlyForTheFirstThree()
	{
		Play p = new Play("placement");
		for (int b = 1; b <= 5; b++)
		{
			p.Run("click B" + b);
			Assert.Equal(b.ToString(), Click.Scene);
			for (int s = 1; s <= 5; s++) Assert.Equal(s == b, On("sc" + s));
			Assert.Equal(b <= 3, On("CarBody") && On("CarWheels"));
		}
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void AnItemIsPickedFromTheListAndDroppedOnItsTarget()
	{
		Play p = new Play("placement");
		Assert.Equal(5437, At("UI_Grp_Obj").x, 1);
		Vector3 sofa = p.host.PointOf("Sofa").Value;
		p.Press("Sofa");
		Assert.True(On("Sofa") && !On("Quad"));
		Assert.Equal("Waiting", Click.Create);
		// The world point (5000, 0, 0) is projected through the placement camera to put the
		// pointer over the stage, where the dragged copy is then expected at z = 50.
		Vector3 stage = Find("Obj_Camera").camera.WorldToScreenPoint(new Vector3(5000, 0, 0));
		Input.mousePosition = new Vector3(stage.x, stage.y, 0);
		p.Frames(2);
		Assert.Equal("Begin", Click.Create);
		Assert.True(On("_Sofa"));
		Assert.Equal(new Vector3(5000, 0, 50), At("_Sofa"));
		// Over Car_Sofa the copy hides and the placed sofa shows, and it stays shown after
		// release.
		Input.mousePosition = Find("Obj_Camera").camera.WorldToScreenPoint(At("Car_Sofa"));
		p.Frames(2);
		Assert.Equal("Car_Sofa", Click.tarObj.name);
		Assert.False(On("_Sofa"));
		Assert.True(On("Car_Sofa"));
		p.Release();
		Assert.Null(Click.tarObj);
		Assert.True(On("Car_Sofa"));
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void TheListScrollsEasedWithinItsLimits()
	{
		Play p = new Play("placement");
		// A 200-pixel drag moves the list only part way to -17; 60 more frames settle it there,
		// and a long drag the other way settles it at 360.
		p.Run("drag Lamp 0 -200 5");
		float y = At("ObjMove").y;
		Assert.True(y < 0 && y > -17);
		p.Frames(60);
		Assert.Equal(-17, At("ObjMove").y, 2);
		p.Run("drag Lamp 0 900 5\nwait 1");
		Assert.Equal(360, At("ObjMove").y, 2);
	}

	[Fact]
	public void TheObjectTurnsWithADragAndTheCameraZoomsWithinItsRange()
	{
		Play p = new Play("placement");
		Rotation_Obj orbit = Script<Rotation_Obj>();
		p.Run("drag Model 100 -50 10\nwait 1");
		Assert.True(orbit.x > 0 && orbit.y < 0);
		Assert.NotEqual(0, Find("Model").transform.eulerAngles.y);
		p.Run("wheel 5");
		// Wheel 5 is expected to give -10 - 5/60 × 500 ≈ -51.67; far more wheel stops the camera
		// at z = -800, and a long pinch stops distance at 0.
		Assert.Equal(-10 - 5 / 60f * 500, orbit.distance, 2);
		Assert.True(Camera.main.transform.position.z < -10);
		p.Run("wheel 100\nwait 5");
		Assert.Equal(-800, Camera.main.transform.position.z, 0);
		p.Run("pinch 100\nwait 5");
		Assert.Equal(0, orbit.distance);
		Assert.Equal(0, Camera.main.transform.position.z, 2);
		Assert.True(Camera.main.transform.position.x == 0 && Camera.main.transform.position.y == 0);
	}

	[Fact]
	public void TheUIGroupFitsTheScreenAndButtonsKeepTheirAspect()
	{
		new Play("placement", 1280, 720);
		// At 1280×720 the width factor is 384 × 1.778 / 512 ≈ 1.333, so B1 scales to 80 / 1.333 =
		// 60 and sits at x = -450 × 1.333 = -600.
		float wide = 384 * 1280 / 720f / 512;
		Assert.Equal(wide, Find("UI_Grp").transform.localScale.x, 3);
		Assert.Equal(1, Find("UI_Grp").transform.localScale.y, 3);
		Assert.Equal(80 / wide, Find("B1").transform.localScale.x, 2);
		Assert.Equal(-450 * wide, At("B1").x, 2);
	}

	[Fact]
	public void TheTouchDiagnosticTracesPhasesAndTwoFingersClearIt()
	{
		Play p = new Play("placement");
		p.Run("swipe 150 700 30 0 3");
		// The swipe is expected to leave this phase trace, also shown in the GUI label; a
		// two-finger pinch empties it.
		Assert.Equal("---abbbc", Script<test>().te);
		Assert.Equal("end", Script<test>().tes);
		Assert.Contains("gui: deltaTime:---abbbc", p.Run("gui"));
		p.Run("pinch 20 2");
		Assert.Equal("", Script<test>().te);
	}

	[Fact]
	public void NewBehaviourScriptLogsCase1EveryFrame()
	{
		Play p = new Play("placement");
		StringWriter log = new StringWriter();
		Engine.log = log;
		p.Frames(5);
		Assert.Equal(5, log.ToString().Split('\n').Count(l => l.Trim() == "Case 1"));
	}

	[Fact]
	public void ShowroomUIWidensWithTheScreenAndPinsToTheCorner()
	{
		Play p = new Play();
		// At 1024×768 this is 180 × 1.333 / 1.702 ≈ 141; at 1920×1080 it is 188, matching the
		// printed scale, and Logo_M's x is 68 times the aspect.
		Assert.Equal(180 * (1024 / 768f) / (1280 / 752f), Find("Bar_S").transform.localScale.x, 2);
		Assert.Equal(new Vector3(68 * 1024 / 768f, -68, 0), At("Logo_M"));
		p.Run("screen 1920 1080");
		Assert.Equal(180 * (1920 / 1080f) / (1280 / 752f), Find("Bar_S").transform.localScale.x, 2);
		Assert.Contains("scale=(188.0, 4.0, 1.0)", p.Run("show Bar_S"));
		Assert.Equal(new Vector3(68 * 1920 / 1080f, -68, 0), At("Logo_M"));
	}

	[Fact]
	public void EveryTaggedObjectWidensHoweverManyTheSceneHolds()
	{
		Engine.Reset();
		Engine.log = TextWriter.Null;
		Scenes.Build("showroom");
		for (int i = 0; i < 11; i++) new GameObject("Bar_" + i).tag = "UI_S";
		Engine.Frame();
		Assert.Equal(0, Engine.exceptions);
		// Each of the eleven added objects widens by the aspect over 1280/752, about 0.78.
		Assert.Equal(1024 / 768f / (1280 / 752f), Find("Bar_10").transform.localScale.x, 2);
	}

	[Fact]
	public void FlowTexturesScrollBySpeedEveryFrame()
	{
		Play p = new Play();
		Material[] flows = { Resources.Load("Flash_001") as Material, Resources.Load("Flash_002") as Material, Resources.Load("Flash_003") as Material };
		float x = flows[0].GetTextureOffset("_MainTex").x;
		p.Frames(10);
		// Ten frames shift every offset by -0.1, so 0.01 a frame.
		foreach (Material m in flows) Assert.Equal(x - 0.1f, m.GetTextureOffset("_MainTex").x, 4);
	}
}
