/*
 * Xunit facts that drive the showroom through a fresh Play each, feeding Run a newline-separated
 * script of commands such as click, drag, swipe, pinch, tap, wait, key and screen. After each step
 * they assert on static state rather than on the Play instance: Orbit's scene number, angles,
 * limits, target and distance; the colours and texture of the shared Body material; object
 * positions, visibility and texture names. The tests cover scene switching, trim and paint choice,
 * sliding menus, camera views, the part walkthrough, touch and mouse orbiting, the turntable
 * frames and info hotspots.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ShowroomTests
{
	/// <summary>
	/// Joins the two Body colours into one string so a single Assert.Equal checks both, using
	/// Color's RGBA text with three decimals.
	/// </summary>
	static string Tint() { return Body.GetColor("_MainTint") + " " + Body.GetColor("_SpecColor"); }

	[Fact]
	public void StartEntersHomeWithTrimAAndTheMainMenuReady()
	{
		// Constructing Play is enough to reach the home state; no Run call comes first.
		new Play();
		// Home is scene 0; the four main buttons lead to 1 to 4, and Sr_home leads to -1.
		Assert.Equal(0, Orbit.scences);
		Assert.Equal("Inif_000_car_a", Orbit.car_360);
		foreach (string b in new[] { "Main_car", "Main_enger", "Main_paint", "Main_more" }) Assert.True(Find(b).collider.enabled);
		Assert.True(On("mb_1"));
		Assert.False(On("mb_2"));
		Assert.Equal("play", Find("shoot_4").renderer.material.mainTexture.name);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void MainMenuEntersEachSceneAndHidesTheLastOne()
	{
		Play p = new Play();
		// Each Run line is one command, and click names its target object.
		p.Run("click Main_car");
		Assert.Equal(1, Orbit.scences);
		Assert.True(On("V_014_Chair_mesh") && On("Shader_a") && On("mb_2"));
		Assert.Equal(0, At("Mark").y);
		// This is the default paint pair for scene 1; Re_color_051 restores the same pair in the
		// paint test.
		Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000) RGBA(0.400, 0.400, 0.400, 0.250)", Tint());
		Assert.Equal(0, Orbit.x);
		Assert.Equal(0, Orbit.y);

		p.Run("click Main_enger");
		Assert.Equal(2, Orbit.scences);
		Assert.Equal(0, At("UI_Power").y);
		Assert.True(On("MDT1") && On("mb_3"));
		Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Find("V_FaDongji").renderer.materials[0].color.ToString());
		Assert.Equal("RGBA(0.000, 1.000, 0.000, 1.000)", Find("V_Biansuqi").renderer.materials[0].color.ToString());
		Assert.Equal("RGBA(0.000, 0.000, 1.000, 1.000)", Find("V_DianDongji").renderer.materials[0].color.ToString());
		// Entering scene 2 turns the orbit to y 90 and moves Mark from 0 up to 1000.
		Assert.Equal(90, Orbit.y);
		Assert.Equal(1000, At("Mark").y);

		p.Run("click Main_paint");
		Assert.Equal(3, Orbit.scences);
		Assert.Equal(0, At("UI_Clocks_").y);
		Assert.Equal(0, At("UI_rebuilt").y);
		Assert.Equal("开始", Text("startButton"));
		Assert.True(On("mb_4"));
		Assert.False(On("MDT1"));
		// UI_Power, shown at 0 in scene 2, is back at -350 once scene 3 is entered.
		Assert.Equal(-350, At("UI_Power").y);

		p.Run("click Main_more");
		Assert.Equal(4, Orbit.scences);
		Assert.True(On("Inif_000_c") && On("mb_5"));
		// Main_home leaves scene 4 for home and hides the Inif_000_c object that scene 4 showed.
		p.Run("click Main_home");
		Assert.Equal(0, Orbit.scences);
		Assert.False(On("Inif_000_c"));
		p.Run("click Sr_home");
		Assert.Equal(-1, Orbit.scences);
		Assert.Equal(250, At("Menu_SC0").y);
		// Sr_color_02 is the first pick after Sr_home here and the trim ends as a; in the trim
		// test the same button after Sr_color_01 yields c.
		p.Run("click Sr_color_02\nclick Main_sel");
		Assert.Equal(0, Orbit.scences);
		Assert.Equal("Inif_000_car_a", Orbit.car_360);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void AReleaseTenPixelsOrMoreFromThePressIsNoClick()
	{
		Play p = new Play();
		// The press and release are 12 pixels apart here and 8 below, on either side of the
		// 10-pixel limit, so only the second drag counts as a click.
		p.Run("drag Main_car 0 12 3");
		Assert.Equal(0, Orbit.scences);
		p.Run("drag Main_car 0 8 3");
		Assert.Equal(1, Orbit.scences);
	}

	[Fact]
	public void TrimButtonsShowTheirTrimAndPointTheTurntableAtIt()
	{
		Play p = new Play();
		// Each pair holds a Me_color suffix and the trim letter it should select; the order is not
		// alphabetical (01 gives b, 02 gives a).
		foreach (string[] c in new[] { new[] { "01", "b" }, new[] { "02", "a" }, new[] { "03", "c" } })
		{
			p.Run("click Me_color_" + c[0]);
			Assert.Equal("Inif_000_car_" + c[1], Orbit.car_360);
			// Only the trim object matching the pick may be visible.
			foreach (string t in new[] { "a", "b", "c" }) Assert.Equal(t == c[1], On("Inif_000_car_" + t));
		}
		// Sr_color buttons map differently: 01 gives b, and 02 after it gives c and hides b.
		p.Run("click Sr_home\nclick Sr_color_01");
		Assert.Equal("Inif_000_car_b", Orbit.car_360);
		p.Run("click Sr_color_02");
		Assert.Equal("Inif_000_car_c", Orbit.car_360);
		Assert.False(On("Inif_000_car_b"));
	}

	[Fact]
	public void PaintButtonsSetTheSharedBodyMaterial()
	{
		Play p = new Play();
		p.Run("click Main_car");
		// Seven scene-1 swatches with their expected tint and specular pair; all alphas are 0,
		// unlike the default's 1 and 0.25.
		string[][] paints = {
			new[] { "02", "RGBA(0.400, 0.400, 0.400, 0.000) RGBA(0.600, 0.600, 0.600, 0.000)" },
			new[] { "03", "RGBA(0.050, 0.050, 0.050, 0.000) RGBA(0.000, 0.000, 0.000, 0.000)" },
			new[] { "04", "RGBA(0.341, 0.031, 0.012, 0.000) RGBA(0.867, 0.404, 0.380, 0.000)" },
			new[] { "07", "RGBA(0.000, 0.300, 0.550, 0.000) RGBA(0.000, 0.550, 0.700, 0.000)" },
			new[] { "08", "RGBA(0.100, 0.150, 0.200, 0.000) RGBA(0.427, 0.588, 0.675, 0.000)" },
			new[] { "09", "RGBA(0.169, 0.000, 0.271, 0.000) RGBA(0.827, 0.690, 0.816, 0.000)" },
			new[] { "10", "RGBA(0.200, 0.010, 0.050, 0.000) RGBA(0.700, 0.600, 0.400, 0.000)" },
		};
		foreach (string[] paint in paints)
		{
			p.Run("click Re_color_" + paint[0]);
			Assert.Equal(paint[1], Tint());
		}
		// The three-digit swatches are pressed in scene 3; 011 and 061 give the same pairs as
		// decal swatches 05 and 06 in the tuning tests.
		p.Run("click Main_paint\nclick Re_color_011");
		Assert.Equal("RGBA(1.000, 0.329, 0.000, 0.000) RGBA(0.973, 0.906, 0.506, 0.000)", Tint());
		p.Run("click Re_color_061");
		Assert.Equal("RGBA(0.000, 0.350, 0.500, 0.000) RGBA(0.300, 0.600, 0.700, 0.000)", Tint());
		p.Run("click Re_color_051");
		Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000) RGBA(0.400, 0.400, 0.400, 0.250)", Tint());
	}

	[Fact]
	public void MenuTogglesOpenAndCloseTheirMenusOverTheNextFrames()
	{
		Play p = new Play();
		// Menu_main moves at once to y 100 and back to 0, and arr_0 flips the sign of its y scale
		// to show the direction.
		p.Run("click Menu_main_Toogle");
		Assert.Equal(100, At("Menu_main").y);
		Assert.Equal(9.013843f, Find("arr_0").transform.localScale.y);
		p.Run("click Menu_main_Toogle");
		Assert.Equal(0, At("Menu_main").y);
		Assert.Equal(-9.013843f, Find("arr_0").transform.localScale.y);

		p.Run("click Main_car\nclick Menu_SC1_Toogle");
		float y = At("Menu_SC1").y;
		// Right after the click Menu_SC1 is only part way down, strictly between 0 and -200; after
		// 30 frames it reaches -200 to one decimal.
		Assert.True(y < 0 && y > -200);
		p.Frames(30);
		Assert.Equal(-200, At("Menu_SC1").y, 1);
		Assert.Equal(-9.013843f, Find("arr_1").transform.localScale.y);
	}

	[Fact]
	public void OptionButtonsSlideOneStepEveryTwoHundredthsAndShiftOnWideScreens()
	{
		Play p = new Play();
		p.Run("click NewUI_Option_col");
		// The button jumps to -150 at once, while Me_color_info lags and arrives after 8 frames.
		Assert.Equal(-150, At("Me_color_01").x);
		Assert.NotEqual(-150, At("Me_color_info").x);
		p.Frames(8);
		Assert.Equal(-150, At("Me_color_info").x);
		p.Run("screen 1920 1080\nclick NewUI_Option_col\nwait 0.3");
		// On a 1920x1080 screen each expected x is a base value minus 17.415, compared to three
		// decimals.
		Assert.Equal(7.728803f - 17.415f, At("Me_color_01").x, 3);
		Assert.Equal(-92.31596f - 17.415f, At("Me_color_info").x, 3);

		// The screen goes back to 1024x768 so the wide-screen shift does not affect the checks
		// below.
		p.Run("screen 1024 768\nclick Main_car\nclick NewUI_Option_mark\nwait 0.3");
		Assert.Equal(-200, At("UI_toogel").x);
		// _Fl and _Re swap the two panels: 300 and -100 against -500 and 0.
		p.Run("click Main_paint\nclick _Fl");
		Assert.Equal(300, At("UI_Decal").y);
		Assert.Equal(-100, At("UI_rebuilt").y);
		p.Run("click _Re");
		Assert.Equal(-500, At("UI_Decal").y);
		Assert.Equal(0, At("UI_rebuilt").y);
	}

	[Fact]
	public void APressOnNoControlRunsNoEarlierPressAgain()
	{
		Play p = new Play();
		// With None's collider off, the later swipe lands on no control; op must not change, which
		// shows the earlier NewUI_Option_col press is not replayed.
		Find("None").collider.enabled = false;
		p.Run("click NewUI_Option_col");
		bool op = Script<ScenesSwitch>().op;
		p.Run("swipe 1000 20 0 0 0");
		Assert.Equal(op, Script<ScenesSwitch>().op);
	}

	[Fact]
	public void CameraViewsAndTheInteriorToggle()
	{
		Play p = new Play();
		// shoot_2 sets the orbit to 20 and 44, shoot_3 to y 90 and shoot_1 to y 0; the matching _b
		// object marks the chosen view.
		p.Run("click Main_car\nclick shoot_2");
		Assert.Equal(20, Orbit.x);
		Assert.Equal(44, Orbit.y);
		p.Run("click shoot_3");
		Assert.Equal(90, Orbit.y);
		Assert.True(On("shoot_3_b") && !On("shoot_2_b"));
		p.Run("click shoot_1");
		Assert.Equal(0, Orbit.y);
		Assert.True(On("shoot_1_b"));

		// The wait lets the switch knob finish moving: 0.2 for the interior view and -0.11 after
		// the second click.
		p.Run("click UI_toogel\nwait 0.2");
		Assert.Equal("Target2", Orbit.target.name);
		Assert.Equal(45, Camera.main.fieldOfView);
		Assert.Equal(0, Orbit.distance);
		Assert.Equal(-50, Orbit.minDistance);
		Assert.Equal(50, Orbit.maxDistance);
		Assert.Equal("内饰", Text("UI_toogle_text"));
		Assert.Equal(0.2f, Find("UI_toogle_M").transform.localPosition.x, 3);
		p.Run("click UI_toogel\nwait 0.2");
		Assert.Equal("Target", Orbit.target.name);
		Assert.Equal("外观", Text("UI_toogle_text"));
		Assert.Equal(-0.11f, Find("UI_toogle_M").transform.localPosition.x, 3);
	}

	[Fact]
	public void WalkthroughRevealsPartsOneByOneAndStops()
	{
		Play p = new Play();
		// shoot_4 in scene 3 starts the walkthrough; its texture turns to stop and the chair mesh
		// starts hidden.
		p.Run("click Main_paint\nclick shoot_4");
		Assert.Equal("stop", Find("shoot_4").renderer.material.mainTexture.name);
		Assert.False(On("V_014_Chair_mesh"));
		// After 1.1 seconds the car surface is shown, its icon is hidden, the music plays and the
		// orbit moves to x 32 with yMaxLimit widened to 180.
		p.Run("wait 1.1");
		Assert.True(On("V_013_CarSurface_mesh"));
		Assert.False(On("img_013"));
		Assert.True(Script<ScenesSwitch>().music_s_4.isPlaying);
		Assert.Equal(32, Orbit.x);
		Assert.Equal(180, Orbit.yMaxLimit);
		// A second shoot_4 click stops the walkthrough, so five more seconds still leave img_016
		// shown.
		p.Run("click shoot_4\nwait 5");
		Assert.Equal("play", Find("shoot_4").renderer.material.mainTexture.name);
		Assert.True(On("img_016"));
	}

	[Fact]
	public void WalkthroughEndsWithEveryPartShownAndTheOrbitLimitsBack()
	{
		Play p = new Play();
		// Fifty seconds let the walkthrough finish; only img_001 and img_002 among the Pic-tagged
		// icons stay rendered, and the y limits return to 0 and 90.
		p.Run("click Main_paint\nclick shoot_4\nwait 50");
		Assert.Equal("play", Find("shoot_4").renderer.material.mainTexture.name);
		foreach (GameObject icon in GameObject.FindGameObjectsWithTag("Pic"))
			Assert.Equal(icon.name == "img_001" || icon.name == "img_002", icon.renderer.enabled);
		Assert.Equal(0, Orbit.yMinLimit);
		Assert.Equal(90, Orbit.yMaxLimit);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void MoreLinksOpensTheSiteAndEscapeQuits()
	{
		Play p = new Play();
		// Run returns the host's output, and the link click writes an open line with the address.
		Assert.Contains("open http://www.carmaker.example/", p.Run("click Main_more\nclick More_Links"));
		// After Escape the only output is quit and the Main_car click does not change the scene;
		// removing \r makes the compare independent of line endings.
		Assert.Equal("quit\n", p.Run("key Escape\nclick Main_car").Replace("\r", ""));
		Assert.True(p.host.quit);
		Assert.Equal(4, Orbit.scences);
	}

	[Fact]
	public void OrbitTurnsZoomsAndTogglesTheMenuFromTouches()
	{
		Play p = new Play();
		p.Run("swipe 300 600 200 -100");
		Assert.True(Orbit.x > 0);
		Assert.True(Orbit.y > 0 && Orbit.y <= Orbit.yMaxLimit);
		// A pinch of 200 clamps distance to minDistance, and -80 clamps it to maxDistance.
		p.Run("pinch 200");
		Assert.Equal(Orbit.minDistance, Orbit.distance);
		p.Run("pinch -80");
		Assert.Equal(Orbit.maxDistance, Orbit.distance);
		bool menu = Orbit.MenuTog;
		// A swipe with no movement toggles MenuTog.
		p.Run("swipe 300 600 0 0 0");
		Assert.NotEqual(menu, Orbit.MenuTog);
	}

	[Fact]
	public void OrbitTurnsFromAMouseDragToo()
	{
		Play p = new Play();
		// A 600-pixel vertical drag overshoots, so y is clamped to exactly yMaxLimit.
		p.Run("drag None 60 -600");
		Assert.True(Orbit.x > 0);
		Assert.Equal(Orbit.yMaxLimit, Orbit.y);
	}

	[Fact]
	public void OrbitStaysWhileAControlHasThePointer()
	{
		Play p = new Play();
		p.Run("click Main_enger");
		float x = Orbit.x;
		// PointOf returns a nullable screen point; a swipe starting on UI_push leaves the orbit
		// still and the state at rot.
		Vector3 push = p.host.PointOf("UI_push").Value;
		p.Run("swipe " + push.x + " " + push.y + " 300 0");
		Assert.Equal(x, Orbit.x);
		Assert.Equal("rot", Orbit.state);
	}

	[Fact]
	public void TurntableFramesFollowTheDragAndTheTrim()
	{
		Play p = new Play();
		// The texture name ends in the trim letter and a two-digit frame number.
		Material roll = Resources.Load("Car_Rool") as Material;
		Assert.Equal("Inif_000_car_a01", roll.mainTexture.name);
		p.Run("swipe 300 600 300 0");
		Assert.Equal("Inif_000_car_a16", roll.mainTexture.name);
		// Going back 306 pixels from frame 16 lands on frame 35, so stepping backwards wraps
		// around.
		p.Run("swipe 300 600 -306 0 1");
		Assert.Equal("Inif_000_car_a35", roll.mainTexture.name);
		// Changing the trim keeps the frame, and going home resets it to 01.
		p.Run("click Me_color_03");
		Assert.Equal("Inif_000_car_c35", roll.mainTexture.name);
		p.Run("click Main_home");
		Assert.Equal("Inif_000_car_c01", roll.mainTexture.name);
	}

	[Fact]
	public void HotspotsShowTheirInfoAndTakeTheViewInsideAndOut()
	{
		Play p = new Play();
		// The hotspot opens its info, sets the state to Inif and raises Camera_Inif to depth 5; an
		// empty swipe closes it, back to rot and depth 0.
		p.Run("click Main_car\ntap Mark_001");
		Assert.True(On("Inif_001") && On("Inif_T_001") && On("Inif_mask"));
		Assert.Equal("Inif", Orbit.state);
		Assert.Equal(5, Find("Camera_Inif").camera.depth);
		p.Run("swipe 100 300 0 0 0");
		Assert.False(On("Inif_001") || On("Inif_mask"));
		Assert.Equal("rot", Orbit.state);
		Assert.Equal(0, Find("Camera_Inif").camera.depth);

		// Mark_Inside uses field of view 35 and distance 40, unlike the UI_toogel switch's 45 and
		// 0.
		p.Run("tap Mark_Inside");
		Assert.Equal("Target2", Orbit.target.name);
		Assert.Equal(35, Camera.main.fieldOfView);
		Assert.Equal(40, Orbit.distance);
		p.Run("wait 0.5\ntap Mark_Outside");
		Assert.Equal("Target", Orbit.target.name);
		Assert.Equal(45, Camera.main.fieldOfView);
		p.Run("click Cars_inside");
		Assert.Equal("Target2", Orbit.target.name);
		p.Run("click Cars_outside");
		Assert.Equal("Target", Orbit.target.name);
	}

	[Fact]
	public void InfoTextAndMarkersToggleAndTheTextScrollsWithinItsRange()
	{
		Play p = new Play();
		p.Run("click Main_car\nclick Cars_ToggleInfos");
		Assert.True(On("Inif_000_d"));
		// The text starts at 200; a 300-pixel drag moves it 60 units, and 1500 pixels would pass
		// 500, so it is held at 432.6.
		Assert.Equal(200, At("Inif_000_d").y);
		Assert.Equal(5, Find("Camera_Inif").camera.depth);
		p.Run("drag Cars_ToggleInfos 0 300");
		Assert.Equal(260, At("Inif_000_d").y, 3);
		p.Run("drag Cars_ToggleInfos 0 1500");
		Assert.Equal(432.6f, At("Inif_000_d").y, 3);
		p.Run("click Cars_ToggleInfos");
		Assert.False(On("Inif_000_d"));

		// Hiding the markers makes Find return null for Mark_001 until the second click.
		p.Run("click Cars_ToggleMarks");
		Assert.Null(Find("Mark_001"));
		p.Run("click Cars_ToggleMarks");
		Assert.NotNull(Find("Mark_001"));
	}
}
