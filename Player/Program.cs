/*
 * Drives a scene without a display from a text script. Main builds the scene named by the first
 * argument (showroom by default), then feeds standard input line by line to Execute until input
 * ends or a script reports quit. Each command sets mouse, touch, wheel or key state in Input and
 * advances one or more frames through Frame. Frame steps Engine and prints the outside calls and
 * application events gathered in that frame before clearing them. Commands aimed at an object turn
 * its name into a screen point by projecting its position through the enabled cameras, highest
 * depth first, and checking that a ray from there meets its collider. The show, field and gui
 * commands print object state, script members reached by reflection, and GUI labels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads a scene, feeds typed input to the scripts, runs the frames and
/// reports what the scripts did.
/// </summary>
public class Host
{
	/// <summary>
	/// Receives every printed line: command results, error messages and the per-frame reports from
	/// Frame.
	/// </summary>
	readonly TextWriter output;
	/// <summary>
	/// Set by Frame when a script reports a "quit" event; Run stops reading and "wait" stops
	/// stepping once it is true.
	/// </summary>
	public bool quit;

	public Host(TextWriter output) { this.output = output; }

	public static int Main(string[] args)
	{
		Host host = new Host(Console.Out);
		// Width and height are read only when both are given: "placement 800 600" builds at 800 by
		// 600, while "placement 800" keeps 1024 by 768.
		host.Load(args.Length > 0 ? args[0] : "showroom", args.Length > 2 ? Int(args[1]) : 1024, args.Length > 2 ? Int(args[2]) : 768);
		host.Run(Console.In);
		return 0;
	}

	/// <summary>Builds the scene on a screen of the given size and runs its first frame, where the scripts start.</summary>
	public void Load(string scene, int width = 1024, int height = 768)
	{
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		Scenes.Build(scene);
		// This first frame is reported like any other, so its activity calls and events are
		// printed before the first command runs.
		Frame();
	}

	public void Run(TextReader input)
	{
		string line;
		while (!quit && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped, so command files can carry
			// comments.
			if (line.Length > 0 && !line.StartsWith("#")) Execute(line);
		}
	}

	public void Execute(string line)
	{
		// w holds the words; rest is everything after the command word, passed unchanged (spaces
		// included) by bt, btlist and field.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		try
		{
			switch (w[0])
			{
				// click keeps the mouse down on the object for one frame and releases in the next;
				// hold N keeps it down N more frames.
				case "click": Press(w[1], new Vector2(), 1, 0); break;
				case "hold": Press(w[1], new Vector2(), 1 + Int(w[2]), 0); break;
				// drag NAME dx dy [steps] moves the held mouse by dx, dy spread over steps frames,
				// 10 if omitted.
				case "drag": Press(w[1], new Vector2(Num(w[2]), Num(w[3])), 1, w.Length > 4 ? Int(w[4]) : 10); break;
				// tap touches the object's screen point and lifts at once: one Began frame, then
				// one Ended frame.
				case "tap": Vector3? p = PointOf(w[1]); if (p != null) Swipe(p.Value, new Vector2(), 0); break;
				case "swipe": Swipe(new Vector2(Num(w[1]), Num(w[2])), new Vector2(Num(w[3]), Num(w[4])), w.Length > 5 ? Int(w[5]) : 10); break;
				case "pinch": Pinch(Num(w[1]), w.Length > 2 ? Int(w[2]) : 10); break;
				// wheel and key each last exactly one frame and are reset afterwards, so the next
				// frame sees no scroll and no key.
				case "wheel": Input.scrollWheel = Num(w[1]); Frame(); Input.scrollWheel = 0; break;
				case "key": Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Frame(); Input.keys.Clear(); break;
				// Seconds times 60 frames: wait 0.5 runs 30 frames; the loop ends early once quit
				// is set.
				case "wait": for (int i = (int)Math.Round(Num(w[1]) * 60); i > 0 && !quit; i--) Frame(); break;
				case "screen": Screen.width = Int(w[1]); Screen.height = Int(w[2]); Frame(); break;
				// bt and btlist hand the rest of the line to every script on the main camera's
				// object, then run one frame.
				case "bt": Camera.main.gameObject.SendMessage("getLYData", rest); Frame(); break;
				case "btlist": Camera.main.gameObject.SendMessage("getLYList", rest); Frame(); break;
				case "show": foreach (string name in w.Skip(1)) output.WriteLine(Show(name)); break;
				case "field": output.WriteLine(rest + " = " + Format(Field(rest))); break;
				case "gui": foreach (string label in GUI.labels) output.WriteLine("gui: " + label); break;
				default: output.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			// Missing arguments (IndexOutOfRange), bad numbers (Format) and unknown key names or
			// Field paths (Argument) are reported here and the run goes on; other exception types
			// are not caught.
			output.WriteLine("can't do: " + line + " (" + e.Message + ")");
		}
	}

	/// <summary>
	/// Invariant culture, so a dot is the decimal sign whatever the machine's locale.
	/// </summary>
	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static int Int(string s) { return int.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>One frame; then the calls that the scripts made outside the game are printed.</summary>
	public void Frame()
	{
		Engine.Frame();
		// Both lists are cleared after printing, so each call and event is printed once, for the
		// frame it happened in.
		foreach (string call in AndroidJavaObject.calls) output.WriteLine("activity: " + call);
		AndroidJavaObject.calls.Clear();
		foreach (string e in Application.events)
		{
			output.WriteLine(e);
			if (e == "quit") quit = true;
		}
		Application.events.Clear();
	}

	/// <summary>Mouse press on the object for the given frames, moving by move over steps frames, then release.</summary>
	void Press(string name, Vector2 move, int frames, int steps)
	{
		// PointOf has already printed why no point was found; the whole press, release included,
		// is then skipped.
		Vector3? start = PointOf(name);
		if (start == null) return;
		Input.mouseHeld = true;
		Input.mousePosition = start.Value;
		// With move (100, 0) and steps 10 the mouse goes to start+10, start+20 … start+100, one
		// frame each; steps 0 skips this loop, so there is no division by zero.
		for (int i = 0; i < frames; i++) Frame();
		for (int i = 1; i <= steps; i++)
		{
			Input.mousePosition = start.Value + (Vector3)(move * ((float)i / steps));
			Frame();
		}
		// The release gets its own frame, after the last move.
		Input.mouseHeld = false;
		Frame();
	}

	/// <summary>Feeds touches; the first finger drives the mouse too, as on the device.</summary>
	void Touches(params Touch[] touches)
	{
		Input.touches = touches;
		Input.mousePosition = touches[0].position;
		// mouseHeld turns false on the Ended frame, and the touches are emptied afterwards so the
		// following frame sees no fingers.
		Input.mouseHeld = touches[0].phase != TouchPhase.Ended;
		Frame();
		if (!Input.mouseHeld) Input.touches = new Touch[0];
	}

	static Touch Finger(TouchPhase phase, Vector2 at, Vector2 delta) { return new Touch { phase = phase, position = at, deltaPosition = delta }; }

	void Swipe(Vector2 from, Vector2 move, int steps)
	{
		// steps 0 (tap) gives a zero step instead of dividing by zero. Example: swipe 100 100 50 0
		// 10 moves (5, 0) per frame and ends at (150, 100).
		Vector2 step = steps > 0 ? move / steps : new Vector2(), at = from;
		Touches(Finger(TouchPhase.Began, at, new Vector2()));
		for (int i = 0; i < steps; i++) { at = at + step; Touches(Finger(TouchPhase.Moved, at, step)); }
		Touches(Finger(TouchPhase.Ended, at, new Vector2()));
	}

	void Pinch(float spread, int steps)
	{
		// The fingers start 100 apart about the screen centre and each moves spread/steps/2
		// outward per frame, so the gap grows by spread in all: pinch 200 10 goes from 100 to 300;
		// a negative spread brings them closer.
		Vector2 c = new Vector2(Screen.width / 2, Screen.height / 2), half = new Vector2(50, 0), step = new Vector2(spread / steps / 2, 0);
		Touches(Finger(TouchPhase.Began, c - half, new Vector2()), Finger(TouchPhase.Began, c + half, new Vector2()));
		for (int i = 0; i < steps; i++)
		{
			half = half + step;
			Touches(Finger(TouchPhase.Moved, c - half, -step), Finger(TouchPhase.Moved, c + half, step));
		}
		Touches(Finger(TouchPhase.Ended, c - half, new Vector2()), Finger(TouchPhase.Ended, c + half, new Vector2()));
	}

	/// <summary>
	/// Takes the first object of that name whether active or not, unlike GameObject.Find.
	/// </summary>
	static GameObject Named(string name) { return Engine.objects.FirstOrDefault(g => g.name == name); }

	/// <summary>The screen point of the object's collider, through whichever camera shows it, front camera first.</summary>
	public Vector3? PointOf(string name)
	{
		GameObject g = Named(name);
		if (g == null) { output.WriteLine("no object " + name); return null; }
		Vector3? p = ScreenPoint(g, true);
		if (p == null) output.WriteLine("no camera shows " + name);
		return p;
	}

	static Vector3? ScreenPoint(GameObject g, bool byCollider)
	{
		// Only enabled cameras on active objects, highest depth first, so a camera with depth 1 is
		// tried before one left at 0.
		IEnumerable<Camera> cameras = Engine.objects.Where(o => o.activeInHierarchy && o.camera != null && o.camera.enabled)
			.Select(o => o.camera).OrderByDescending(c => c.depth);
		foreach (Camera cam in cameras)
		{
			Vector3 p = cam.WorldToScreenPoint(g.transform.position);
			// A point on or behind the camera plane (z not above 0, NaN included) cannot be seen
			// through this camera.
			if (!(p.z > 0)) continue;
			// A wide object whose middle is off the screen is pointed at on the screen's edge.
			if (byCollider) p = new Vector3(Mathf.Clamp(p.x, 1, Screen.width - 1), Mathf.Clamp(p.y, 1, Screen.height - 1), p.z);
			else if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
			// For presses the clamped point must also cast a ray that meets this object's own
			// collider; other colliders on the ray do not block it. For show, any on-screen point
			// counts.
			if (!byCollider || Physics.RaycastAll(cam.ScreenPointToRay(p), float.PositiveInfinity).Any(h => h.collider.gameObject == g))
				return new Vector3(p.x, p.y, 0);
		}
		return null;
	}

	string Show(string name)
	{
		GameObject g = Named(name);
		if (g == null) return "no object " + name;
		string s = name + (g.activeInHierarchy ? " active" : " inactive");
		Renderer r = g.renderer;
		if (r != null) s += " renderer=" + (r.enabled ? "on" : "off");
		s += " position=" + g.transform.position + " rotation=" + g.transform.eulerAngles + " scale=" + g.transform.localScale;
		if (g.GetComponent<TextMesh>() != null) s += " text=\"" + g.GetComponent<TextMesh>().text + "\"";
		if (r != null)
		{
			Texture t = r.material.mainTexture;
			s += " texture=" + (t == null ? "none" : t.name) + " color=" + r.material.color + " tint=" + r.material.GetColor("_MainTint");
		}
		Vector3? p = ScreenPoint(g, false);
		if (p != null) s += string.Format(" screen=({0:F0}, {1:F0})", p.Value.x, p.Value.y);
		return s;
	}

	/// <summary>TYPE.MEMBER[.MEMBER…]: a public field or property of the scene's first script of that type.</summary>
	public static object Field(string path)
	{
		string[] parts = path.Split('.');
		// The first component whose type name equals parts[0], in scene object order; for example
		// HigScore.carnum reads carnum from the HigScore on the Scenes object.
		object value = Engine.objects.Select(g => g.GetComponent(parts[0])).FirstOrDefault(c => c != null);
		if (value == null) throw new ArgumentException("no script " + parts[0]);
		foreach (string member in parts.Skip(1))
		{
			Type t = value.GetType();
			// Only public members are found; a field wins over a property of the same name.
			FieldInfo f = t.GetField(member);
			PropertyInfo pi = f == null ? t.GetProperty(member) : null;
			if (f == null && pi == null) throw new ArgumentException("no member " + member);
			value = f != null ? f.GetValue(value) : pi.GetValue(value);
			// A null along the path ends the walk with null instead of failing on the next member.
			if (value == null) return null;
		}
		return value;
	}

	static string Format(object value)
	{
		if (value == null) return "null";
		// Engine objects print as their name; everything else uses invariant formatting.
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
