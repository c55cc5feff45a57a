using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes through the player's own classes; the engine stand-in is static, so tests run one at a time.</summary>
public class Play
{
	public readonly StringWriter output = new StringWriter();
	public readonly Host host;

	public Play(string scene = "showroom", int width = 1024, int height = 768)
	{
		Engine.log = TextWriter.Null;
		host = new Host(output);
		host.Load(scene, width, height);
	}

	/// <summary>Runs commands, one a line, and returns what the player printed for them.</summary>
	public string Run(string commands)
	{
		output.GetStringBuilder().Clear();
		host.Run(new StringReader(commands));
		return output.ToString();
	}

	/// <summary>Presses the mouse on the object and keeps it held for the given frames.</summary>
	public void Press(string name, int frames = 1)
	{
		Input.mousePosition = host.PointOf(name).Value;
		Input.mouseHeld = true;
		Frames(frames);
	}
	public void Release() { Input.mouseHeld = false; Frames(1); }
	public void Frames(int n) { for (int i = 0; i < n; i++) host.Frame(); }

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static bool On(string name) { return Find(name).renderer.enabled; }
	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	public static T Script<T>() where T : Component { return Scenes.Get<T>(); }
	public static CameraRotation Orbit { get { return Script<CameraRotation>(); } }
	public static Material Body { get { return Resources.Load("Car_Body") as Material; } }
}
