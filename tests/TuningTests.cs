/*
 * Xunit facts for scene 3, where part icons are dragged or double-clicked onto their slots and a
 * tray and decal strip slide within fixed ends. Scene3 builds a fresh Play and enters that scene,
 * and DragPart turns a slot's world position into a screen drag for Run. The asserts read part and
 * slot visibility, materials and positions, the static Body material and the decal script's state.
 */
using UnityEngine;
using Xunit;
using static Play;

public class TuningTests
{
	static Play Scene3()
	{
		Play p = new Play();
		p.Run("click Main_paint");
		return p;
	}

	/// <summary>Drags from the icon to the screen point of the part's slot, or by the given offset.</summary>
	static void DragPart(Play p, string number, string slot, float dx = 0, float dy = 0)
	{
		// Value throws if PointOf finds no screen point for the icon.
		Vector3 from = p.host.PointOf("img_" + number).Value;
		// The slot's world position is projected through the main camera so the drag ends over the
		// slot; with no slot, dx and dy are used.
		Vector3 to = slot == null ? from + new Vector3(dx, dy, 0) : Camera.main.WorldToScreenPoint(At(slot));
		p.Run("drag img_" + number + " " + (to.x - from.x) + " " + (to.y - from.y) + " 20");
	}

	[Fact]
	public void APartDraggedOntoItsSlotStaysAndOneDroppedElsewhereGoesBack()
	{
		Play p = Scene3();
		// A part dropped on its slot snaps to the slot position, shows its mesh and hides its
		// icon.
		DragPart(p, "013", "C_013_CarSurface");
		Assert.Equal(At("C_013_CarSurface"), At("V_013_CarSurface"));
		Assert.True(On("V_013_CarSurface_mesh"));
		Assert.False(On("img_013"));

		Vector3 icon = p.host.PointOf("img_015").Value;
		// Press, move and release are done by hand so the mid-drag state can be checked: the part
		// follows the pointer and the slot mesh shows with Car_Ref as a guide.
		p.Press("img_015");
		Input.mousePosition = icon + new Vector3(400, 150, 0);
		p.Frames(2);
		Assert.True(On("V_015_DoorA_mesh") && !On("img_015"));
		Assert.NotEqual(At("C_015_DoorA"), At("V_015_DoorA"));
		Assert.True(On("C_015_DoorA_mesh"));
		Assert.Equal("Car_Ref", Find("C_015_DoorA_mesh").renderer.material.name);
		p.Release();
		Assert.Equal(At("C_015_DoorA"), At("V_015_DoorA"));
		Assert.False(On("V_015_DoorA_mesh"));
		Assert.True(On("img_015"));
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void ADoubleClickPlacesAPartAndWheelSetsExcludeEachOther()
	{
		Play p = Scene3();
		// Dragging -2000 holds the tray at its left end, -148, as the tray test shows.
		p.Run("drag Re_back -2000 0");
		// Two clicks with no wait between count as a double click; below, a 0.5-second gap keeps
		// img_003 unplaced.
		p.Run("click img_001\nclick img_001");
		Assert.True(On("V_001_Wheel_A_mesh") && !On("img_001"));
		Assert.True(Script<ScenesSwitch>().music_s_4.isPlaying);
		// Placing wheel set B removes set A and brings back its icon.
		p.Run("click img_002\nclick img_002");
		Assert.True(On("V_002_Wheel_B_mesh") && !On("img_002"));
		Assert.False(On("V_001_Wheel_A_mesh"));
		Assert.True(On("img_001"));
		p.Run("click img_003\nwait 0.5\nclick img_003");
		Assert.True(On("img_003"));
	}

	[Fact]
	public void ShellPartsShowEveryPlacedPartSolidAndDrivetrainPartsShowTheShellAsItsSlot()
	{
		Play p = Scene3();
		p.Run("click img_013\nclick img_013");
		// With a drivetrain part placed, the shell hides and its slot shows in Car_TRAN; placing
		// door 015 shows every placed part solid again.
		p.Run("drag Re_back -1344 0\nclick img_006\nclick img_006");
		Assert.True(On("V_006_P_Fadongji_mesh"));
		Assert.False(On("V_013_CarSurface_mesh"));
		Assert.True(On("C_013_CarSurface_mesh"));
		Assert.Equal("Car_TRAN", Find("C_013_CarSurface_mesh").renderer.material.name);
		p.Run("drag Re_back 2000 0\nclick img_015\nclick img_015");
		Assert.True(On("V_006_P_Fadongji_mesh") && On("V_013_CarSurface_mesh") && On("V_015_DoorA_mesh"));
		Assert.False(On("C_013_CarSurface_mesh"));
	}

	[Fact]
	public void TheTraySlidesAndIsHeldBetweenItsEnds()
	{
		Play p = Scene3();
		p.Run("drag Re_back -200 0");
		// Pixels become tray units at 68*4/3/512, so -200 pixels move about 35.42, from 274 to
		// about 238.58.
		Assert.Equal(274 - 200 * 68 * 4 / 3f / 512, At("Re_back").x, 2);
		p.Run("drag Re_back 1000 0");
		Assert.Equal(274, At("Re_back").x, 2);
		p.Run("drag Re_back -3000 0");
		Assert.Equal(-148, At("Re_back").x, 2);
	}

	[Fact]
	public void TheDecalStripSlidesAndIsHeldBetweenItsEndsByX()
	{
		Play p = Scene3();
		Assert.Equal(0, At("Re_Flower").x);
		p.Run("click _Fl\ndrag Re_Flower -100 0");
		// Same scale as the tray: -100 pixels move about 17.71; the next drags are clamped at -60
		// and 60.
		Assert.Equal(-100 * 68 * 4 / 3f / 512, At("Re_Flower").x, 2);
		p.Run("drag Re_Flower -600 0");
		Assert.Equal(-60, At("Re_Flower").x, 2);
		p.Run("drag Re_Flower 1200 0");
		Assert.Equal(60, At("Re_Flower").x, 2);
	}

	[Fact]
	public void PickingADecalHighlightsItAndPutsItOnTheBody()
	{
		Play p = Scene3();
		Assert.Equal("clear", Body.mainTexture.name);
		p.Run("click _Fl\nclick Flower_02");
		// The highlight takes the decal's x and sits 0.01 nearer in z, and the body texture takes
		// the decal's name.
		Assert.Equal(At("Flower_02").x, At("HIG_F").x);
		Assert.Equal(At("Flower_02").z - 0.01f, At("HIG_F").z, 4);
		Assert.Equal("Flower_02", Body.mainTexture.name);
		Assert.Equal("rot", Orbit.state);
		p.Run("click FL_Arrow");
		Assert.True(Script<UI_Decal>().FL_Show);
		p.Run("click FL_Arrow");
		Assert.False(Script<UI_Decal>().FL_Show);
	}

	[Fact]
	public void DecalPanelSwatchesPaintTheBody()
	{
		Play p = Scene3();
		p.Run("click _Fl");
		string[][] paints = {
			new[] { "01", "RGBA(0.800, 0.800, 0.800, 0.000) RGBA(1.000, 1.000, 1.000, 0.000)" },
			new[] { "05", "RGBA(1.000, 0.329, 0.000, 0.000) RGBA(0.973, 0.906, 0.506, 0.000)" },
			new[] { "06", "RGBA(0.000, 0.350, 0.500, 0.000) RGBA(0.300, 0.600, 0.700, 0.000)" },
		};
		foreach (string[] paint in paints)
		{
			p.Run("click Re_color_" + paint[0]);
			Assert.Equal(paint[1], Body.GetColor("_MainTint") + " " + Body.GetColor("_SpecColor"));
		}
	}
}
