/*
 * Builds the showroom or placement scene from rows of text, each naming an object, its parent,
 * tag, component letters, world position and world scale. Build lists the rows, and for the
 * showroom it adds generated rows for every entry of Parts. Make turns the rows into objects in
 * list order, looking each parent up by name, so a parent's row has to come before its children's.
 * After the objects exist, the cameras are tuned, assets are loaded from Resources, and Attach
 * adds the scripts named in the script tables. Only then are script fields wired through Get,
 * which throws if no object carries the type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes as a scene file would hold them. A row: name, parent, tag, kind, then world
/// position and world scale (missing numbers are 0 and 1). Kind letters: r renderer, c box
/// collider, h renderer off at start, t TextMesh, k camera, b a UI button (renderer, collider, tag UI, 12 by 10).
/// </summary>
public static class Scenes
{
	// The UI sits around the origin, seen by Camera_UI (orthographic, 68 high each way), in front
	// of "None", the backdrop that takes presses on no control; the car stands around Target, 1900
	// below, seen by the main camera. Positions are the shown ones.
	static readonly string[] Showroom = {
		"Scenes", "None - - c 0 0 50 400 200", "Target - - - 0 -1900 0", "Target2 - - - 0 -1880 0",
		"Main_Camera - MainCamera k 0 -1900 -500", "Camera_UI - - k 0 0 -100", "Camera_Inif - - k 5000 0 -100",
		"Menu_main", "Main_home Menu_main - b -60 58", "Main_car Menu_main - b -40 58", "Main_enger Menu_main - b -20 58",
		"Main_paint Menu_main - b 0 58", "Main_more Menu_main - b 20 58", "Sr_home Menu_main - b 40 58",
		"mb_1 Menu_main - r -60 58 1", "mb_2 Menu_main - r -40 58 1", "mb_3 Menu_main - r -20 58 1", "mb_4 Menu_main - r 0 58 1", "mb_5 Menu_main - r 20 58 1",
		"Menu_main_Toogle - - b 75 0", "arr_0 Menu_main_Toogle - r 75 0 1", "Menu_SC0",
		"AllMainBack", "Sr_color_01 AllMainBack - b -40 0", "Sr_color_02 AllMainBack - b -10 0", "Main_sel AllMainBack - b 20 0",
		"Me_color", "Me_color_02 Me_color - b -61.33938 -55", "Me_color_03 Me_color - b -26.73705 -55", "Me_color_01 Me_color - b 7.728803 -55",
		"Me_color_info Me_color - r -92.31596 -55", "NewUI_Option_col Me_color - b 40 -55",
		"Inif_000_car_a - - r 0 10 5 60 40", "Inif_000_car_b - - r 0 10 5 60 40", "Inif_000_car_c - - r 0 10 5 60 40",
		"Inif_000_a - - r 0 30 5", "Inif_000_b - - r 0 30 5", "Inif_000_bb - - r 0 30 5", "Inif_000_c - - r 0 30 5",
		"Menu_SC1", "Menu_SC1_Toogle - - b -82 0", "arr_1 Menu_SC1_Toogle - r -82 0 1",
		"UI_toogel Menu_SC1 - b -83.31476 -55", "UI_toogle_M UI_toogel - r -83.31476 -55 -1", "UI_toogle_text UI_toogel - t -83.31476 -55 -1",
		"Cars_ToggleInfos Menu_SC1 - b -52.68507 -55", "Cars_ToggleMarks Menu_SC1 - b -3.108562 -55", "NewUI_Option_mark Menu_SC1 - b 30 -55",
		"shoot_1 Menu_SC1 - b 50 -55", "shoot_2 Menu_SC1 - b 65 -55", "shoot_3 Menu_SC1 - b 80 -55",
		"shoot_1_b Menu_SC1 - rh 50 -55 1", "shoot_2_b Menu_SC1 - r 65 -55 1", "shoot_3_b Menu_SC1 - rh 80 -55 1",
		"Re_color_02 Menu_SC1 - b -80 -40", "Re_color_03 Menu_SC1 - b -65 -40", "Re_color_04 Menu_SC1 - b -50 -40", "Re_color_07 Menu_SC1 - b -35 -40",
		"Re_color_08 Menu_SC1 - b -20 -40", "Re_color_09 Menu_SC1 - b -5 -40", "Re_color_10 Menu_SC1 - b 10 -40",
		"Cars_outside Menu_SC1 - b 30 -40", "Cars_inside Menu_SC1 - b 50 -40",
		"Menu_SC2", "Menu_SC2_Toogle - - b -82 0", "arr_2 Menu_SC2_Toogle - r -82 0 1",
		"UI_Power", "UI_push UI_Power UI b -80 -55", "UI_brake UI_Power UI b -65 -55", "UI_H UI_Power UI b -50 -55", "UI_EV UI_Power UI b -35 -55",
		"UI_HEV UI_Power UI b -20 -55", "UI_Switch UI_Power UI b -5 -55", "UI_pps_1 UI_Power UI b 10 -55", "UI_pps_2 UI_Power UI b 25 -55", "BLBL UI_Power UI b 40 -55",
		"UI_push_hi UI_Power - rh -80 -55 1", "UI_brake_hi UI_Power - rh -65 -55 1", "UI_H_no UI_Power - r -50 -55 1",
		"UI_ECO UI_Power - r -5 -55 1", "UI_SP UI_Power - r -5 -55 1", "BLBL_b UI_Power - rh 40 -55 1", "BLBL_c UI_Power - rh 40 -55 1",
		"W1 UI_Power - t -60 35", "W2 UI_Power - t -20 35", "W3 UI_Power - t 20 35",
		"watchPoint_1 UI_Power - r -60 25", "watchPoint_2 UI_Power - r -20 25", "watchPoint_3 UI_Power - r 20 25",
		"PowerType UI_Power - t 0 10", "mmdd UI_Power - t 60 40", "mmddd UI_Power - t 60 30", "TimeValue UI_Power - t 60 20",
		"wheel_a UI_Power - r 40 -20", "wheel_b UI_Power - r 60 -20",
		"SOD_a1 UI_Power - r -40 0", "SOD_a2 UI_Power - r -30 0", "SOD_b1 UI_Power - r -20 0", "SOD_b2 UI_Power - r -10 0",
		"SOD_c1 UI_Power - r 0 0", "SOD_c2 UI_Power - r 10 0", "SOD_d1 UI_Power - r 20 0", "SOD_d2 UI_Power - r 30 0",
		"Menu_SC3", "Menu_SC3_Toogle - - b -82 0", "arr_3 Menu_SC3_Toogle - r -82 0 1",
		"shoot_4 Menu_SC3 - b -80 45", "NewUI_Option_rebulit Menu_SC3 - b -60 45", "_Re Menu_SC3 - b -40 45", "_Fl Menu_SC3 - b -20 45",
		"UI_Clocks_", "UI_Clocks UI_Clocks_ - r 20 45", "startButton UI_Clocks_ - t 40 45",
		"UI_rebuilt", "Re_back UI_rebuilt - c 274 -45 0 1000 16", "img_hig UI_rebuilt - r 0 -45 -0.5",
		"Re_color_051 UI_rebuilt - b -89.98257 -25", "Re_color_061 UI_rebuilt - b -63.6706 -25", "Re_color_011 UI_rebuilt - b -36.49075 -25",
		"UI_Decal - - - 0 300", "Re_Flower UI_Decal - c 0 -45 0 300 16", "HIG_F UI_Decal - r 0 -45 -0.5",
		"Flower_01 Re_Flower Flower rc -40 -45 -1 12 10", "Flower_02 Re_Flower Flower rc 0 -45 -1 12 10", "Flower_03 Re_Flower Flower rc 40 -45 -1 12 10",
		"FL_Arrow UI_Decal - b -80 -25", "Re_color_01 UI_Decal - b -60 -25", "Re_color_05 UI_Decal - b -45 -25", "Re_color_06 UI_Decal - b -30 -25",
		"Menu_SC4", "Menu_SC4_Toogle - - b -82 0", "arr_4 Menu_SC4_Toogle - r -82 0 1", "More_Links Menu_SC4 - b 0 -55",
		"UI_Score", "UI_Rebuilt_INDEX", "Light_On", "CheckTimes - - r", "Shader_a - - r", "lists - - r",
		"Bar_S - UI_S r 0 -64 2 180 4", "Logo_M - UI_M r",
		"Mark", "Mark_Inside Mark Mark rc -100 -1850 -100 20 20 20", "Mark_Outside Mark Mark rc 30 -1870 60 10 10 10",
		"Mark_001 Mark Mark rc 0 -1800 -100 20 20 20",
		"Inif_001 - Inif rh 5000", "Inif_T_001 - Inif rh 5000", "Inif_mask - Inif rh 5000 0 1", "Inif_T_mask - Inif rh 5000 0 1",
		"Inif_T_all - Inif rh 5000", "Inif_000_d - - rh 400 200",
		"V_FaDongji - - r -40 -1950", "V_Biansuqi - - r 0 -1950", "V_DianDongji - - r 40 -1950",
		"V_DianjiCtrl - - r -40 -1950 40", "V_Dianchi - - r 0 -1950 40", "V_DianchiCtrl - - r 40 -1950 40",
		"MDT1 - - r -40 -1920", "MDT2 - - r 0 -1920", "MDT4 - - r 40 -1920", "MDT5 - - r -40 -1920 40", "MDT6 - - r 0 -1920 40", "MDT7 - - r 40 -1920 40",
		"Wheel_for_rotation", "FX", "FX_line1 FX - r 0 -1950", "FX_line2 FX - r 0 -1950",
		"Car_Wheel_Front", "Car_Wheel_Back", "road", "Globle", "GlobleBack",
	};

	// Part numbers and names; the order on the tray follows the walkthrough.
	static readonly string[] Parts = {
		"013_CarSurface", "015_DoorA", "016_DoorB", "017_DoorC", "018_DoorD", "023_CarFront", "024_CarBack", "025_BackChongdian", "012_CarInside",
		"006_P_Fadongji", "007_P_Biansuqi", "008_P_Diandongji", "004_RoolFront", "005_RoolBack", "003_Wheel_C", "001_Wheel_A", "002_Wheel_B",
		"009_P_DianjiCtrl", "021_LightC", "022_LightD", "014_Chair", "010_P_Dianchi", "011_P_DianchiCtrl", "019_LightA", "020_LightB",
	};

	// UI_Camera sees the buttons around the origin; Obj_Camera sees the object list and the stage,
	// 5000 to the right, so that each camera's rays meet only its own objects.
	static readonly string[] Placement = {
		"Main_Camera - MainCamera k 0 0 -10", "UI_Camera - - k 0 0 -100", "Obj_Camera - - k 5000 0 -100", "Target - - - 5000 0 50",
		"UI_Grp", "B1 UI_Grp UI rc -450 200 0 80 60", "B2 UI_Grp UI rc -450 100 0 80 60", "B3 UI_Grp UI rc -450 0 0 80 60",
		"B4 UI_Grp UI rc -450 -100 0 80 60", "B5 UI_Grp UI rc -450 -200 0 80 60",
		"sc1 - - r 0 0 200 600 600", "sc2 - - rh 0 0 200 600 600", "sc3 - - rh 0 0 200 600 600", "sc4 - - rh 0 0 200 600 600", "sc5 - - rh 0 0 200 600 600",
		"Stage - - c 5000 50 150 400 400", "CarBody - Car r 4900 -250 100", "CarWheels - Car r 5100 -250 100",
		"Obj_Size - - - 5437 0 0 150 600", "UI_Grp_Obj - - - 5437", "ObjMove UI_Grp_Obj - - 5437", "ObjBack ObjMove ObjBack c 5437 0 0 150 600",
		"Sofa ObjMove Obj rc 5437 150 -1 100 80", "Lamp ObjMove Obj rc 5437 50 -1 100 80", "Quad ObjMove Obj rc 5437 -50 -1 100 80",
		"_Sofa - - rh 5000 0 0 60 60", "_Lamp - - rh 5000 0 0 60 60", "_Quad - - rh 5000 0 0 60 60",
		"Car_Sofa - - rhc 4850 150 90 80 80", "Car_Lamp - - rhc 5000 150 90 80 80", "Car_Quad - - rhc 5150 150 90 80 80",
		"Pedestal - - - 0 -300 300", "Model Pedestal - rc 0 -300 300 40 40 40", "Diagnostics",
	};

	// The scripts of each object, in the order the engine runs them.
	static readonly string[][] ShowroomScripts = {
		new[] { "Scenes", "ScenesSwitch", "UI_Power", "UI_Rebulit_2", "UI_Decal", "HigScore" },
		new[] { "Main_Camera", "CameraRotation", "HeiLy", "Mark", "CarRool" },
		new[] { "Camera_UI", "UI_Size" }, new[] { "FX", "PowerRun" },
	};
	/// <summary>
	/// Each object named first must exist and be active when Attach runs, because it is looked up
	/// with GameObject.Find.
	/// </summary>
	static readonly string[][] PlacementScripts = {
		new[] { "UI_Camera", "OnClick", "UI_SCALE" }, new[] { "Obj_Camera", "CameraHitCar", "CameraHitObj", "UI_UpdateObj" },
		new[] { "Model", "Rotation_Obj" }, new[] { "Diagnostics", "test", "NewBehaviourScript" },
	};

	public static void Build(string scene)
	{
		// Only "showroom" and "placement" are known; any other name throws, and neither Host.Load
		// nor Main catches it.
		if (scene == "placement") { Placed(); return; }
		if (scene != "showroom") throw new ArgumentException("no scene " + scene + " (showroom or placement)");
		// A copy, so the per-part rows can be appended without changing the static table.
		List<string> rows = new List<string>(Showroom);
		for (int i = 0; i < Parts.Length; i++)
		{
			// n is the three-digit part number, e.g. 013. Parts lie on a 5-wide grid at y -1900
			// around Target: x = -80 + 40·(i % 5), z = -40 + 40·(i / 5), so i=0 is (-80, -1900,
			// -40), i=7 is (0, -1900, 0) and i=24 is (80, -1900, 120).
			string n = Parts[i].Substring(0, 3), at = (-80 + 40 * (i % 5)) + " -1900 " + (-40 + 40 * (i / 5));
			// Tray x in three groups (0–8, 9–16, 17–24), 20 apart within a group, with a larger
			// gap before each new group: i=0 gives -86, i=8 gives 74, i=9 jumps to 174, i=16 is
			// 314, i=17 is 354 and i=24 is 494.
			float tray = 274 + (i < 9 ? -360 + 20 * i : i < 17 ? -280 + 20 * i : -260 + 20 * i);
			foreach (string side in new[] { "V", "C" })
			{
				string root = side + "_" + Parts[i];
				// Each part gets two roots, V_ tagged Car and C_ tagged CarCollider, each a
				// 30-unit collider box at the grid point.
				rows.Add(root + " - " + (side == "V" ? "Car" : "CarCollider") + " c " + at + " 30 30 30");
				// The _mesh child carries the renderer at the same place; Make divides out the
				// root's scale of 30, so the child's world scale is 30 as well.
				rows.Add(root + "_mesh " + root + " - r " + at + " 30 30 30");
			}
			// Formatted with invariant culture because Make parses the numbers back with it; the
			// image is a 12 by 10 clickable button tagged Pic under Re_back.
			rows.Add("img_" + n + " Re_back Pic rc " + tray.ToString(CultureInfo.InvariantCulture) + " -45 -1 12 10");
		}
		// Re_back comes from the Showroom table, ahead of the appended img rows that name it as
		// parent.
		Make(rows);
		Camera ui = GameObject.Find("Camera_UI").camera, inif = GameObject.Find("Camera_Inif").camera;
		// 68 units above and below the centre: at the default 768 pixels of height, one unit is
		// about 5.65 pixels.
		ui.orthographic = inif.orthographic = true;
		ui.orthographicSize = inif.orthographicSize = 68;
		// The UI camera outranks the main and Inif cameras, which stay at depth 0, so Host tries
		// it first when aiming presses.
		ui.depth = 1;
		GameObject.Find("Main_Camera").camera.fieldOfView = 45;
		// Resources.Load returns the cached object for a name already loaded, so all three
		// renderers share one Material.
		foreach (string car in new[] { "a", "b", "c" }) GameObject.Find("Inif_000_car_" + car).renderer.material = Resources.Load("Car_Rool") as Material;
		// Each Flower-tagged object gets the texture of its own name, e.g. Flower_01 loads
		// "Flower_01"; a missing file leaves the texture null.
		foreach (GameObject f in GameObject.FindGameObjectsWithTag("Flower")) f.renderer.material.mainTexture = Resources.Load(f.name) as Texture;
		GameObject.Find("V_013_CarSurface_mesh").renderer.material = Resources.Load("Car_Body") as Material;
		// Moves UI_Decal from y 300 to -500; its children keep their local values and so move 800
		// down with it, e.g. Re_Flower from y -45 to -845.
		GameObject.Find("UI_Decal").transform.position = new Vector3(0, -500, 0);

		// Added before the scripts so that it can be handed to ScenesSwitch below.
		AudioSource music = GameObject.Find("Scenes").AddComponent<AudioSource>();
		// The scripts must be attached before Get can find them; all wiring happens before
		// Host.Load's first frame.
		Attach(ShowroomScripts);
		Get<CameraRotation>().target = GameObject.Find("Target").transform;
		Get<HeiLy>().UIP = Get<UI_Power>();
		Get<ScenesSwitch>().music_s_6 = music;
		Get<CarRool>().SpeedX = 10;
		// Both start points match Re_back's x 274, the base the tray images were laid out from.
		Get<UI_Rebulit_2>().Pos_St = new Vector3(274, -45, 0);
		Get<UI_Rebulit_2>().Pos_Ed = new Vector3(-148, -45, 0);
		Get<UI_Decal>().Pos_St = new Vector3(60, -45, 0);
		Get<UI_Decal>().Pos_Ed = new Vector3(-60, -45, 0);
	}

	static void Placed()
	{
		Make(Placement);
		foreach (string name in new[] { "UI_Camera", "Obj_Camera" })
		{
			Camera cam = GameObject.Find(name).camera;
			cam.orthographic = true;
			// Half-height 384: at the default 768-pixel screen, one world unit is one pixel.
			cam.orthographicSize = 384;
			// Both cameras rank ahead of Main_Camera, which stays at depth 0.
			cam.depth = 1;
		}
		Attach(PlacementScripts);
	}

	/// <summary>The scene's first script of the type.</summary>
	public static T Get<T>() where T : Component { return Engine.objects.Select(g => g.GetComponent<T>()).First(c => c != null); }

	static void Attach(string[][] scripts)
	{
		foreach (string[] row in scripts)
		{
			// Find returns null for a missing or inactive object; a script name not found in the
			// assembly makes GetType return null and MakeGenericMethod throw.
			GameObject g = GameObject.Find(row[0]);
			foreach (string script in row.Skip(1))
				typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(ScenesSwitch).Assembly.GetType(script)).Invoke(g, null);
		}
	}

	static void Make(IEnumerable<string> rows)
	{
		foreach (string row in rows)
		{
			string[] w = row.Split(' ');
			// Rows of one word, like "Scenes", give an empty object with no parent, tag or
			// components.
			string kind = w.Length > 3 ? w[3] : "-";
			float[] n = new float[6] { 0, 0, 0, 1, 1, 1 };
			// A b row gets renderer and collider added and a default 12 by 10 scale.
			if (kind.Contains("b")) { kind += "rc"; n[3] = 12; n[4] = 10; }
			// Numbers fill position, then scale, in order; numbers left out keep the defaults, so
			// "Re_back … c 274 -45 0 1000 16" keeps a z scale of 1.
			for (int i = 4; i < w.Length; i++) n[i - 4] = float.Parse(w[i], CultureInfo.InvariantCulture);
			GameObject g = new GameObject(w[0]);
			// An explicit tag wins, and a b row with tag "-" becomes UI: "Main_home Menu_main - b
			// -60 58" gives tag UI, kind brc, position (-60, 58, 0), scale (12, 10, 1).
			if (w.Length > 2 && w[2] != "-") g.tag = w[2];
			else if (kind.Contains("b")) g.tag = "UI";
			Vector3 scale = new Vector3(n[3], n[4], n[5]);
			if (w.Length > 1 && w[1] != "-")
			{
				// Make takes world scale, so each ancestor's localScale is divided out (Make never
				// sets a rotation): Flower_01's 12, 10, 1 under Re_Flower (300, 16, 1) becomes
				// 0.04, 0.625, 1.
				g.transform.parent = GameObject.Find(w[1]).transform;
				for (Transform p = g.transform.parent; p != null; p = p.parent)
					scale = new Vector3(scale.x / p.localScale.x, scale.y / p.localScale.y, scale.z / p.localScale.z);
			}
			// The parent is set first, so this setter converts the world position through the
			// parent into local values.
			g.transform.position = new Vector3(n[0], n[1], n[2]);
			g.transform.localScale = scale;
			// Each renderer gets its own Material named after the object, so a texture or colour
			// set on one does not reach another.
			if (kind.Contains("r")) g.AddComponent<Renderer>().material = new Material(w[0]);
			// h only disables the renderer that r added; a row with h but no r finds no renderer.
			if (kind.Contains("h")) g.renderer.enabled = false;
			if (kind.Contains("c")) g.AddComponent<Collider>();
			if (kind.Contains("t")) g.AddComponent<TextMesh>();
			if (kind.Contains("k")) g.AddComponent<Camera>();
		}
	}
}
