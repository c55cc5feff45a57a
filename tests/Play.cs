using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes through the player's own classes; the engine stand-in is static, so tests run one at a time.</summary>
public class Play
{
	public readonly StringWriter output = new StringWriter();
	public readonly Host host;

	public Play(string scene = "showroom")
	{
		Engine.log = TextWriter.Null;
		host = new Host(output);
		host.Load(scene);
	}

	/// <summary>Runs commands, one a line, and returns what the player printed for them.</summary>
	public string Run(string commands)
	{
		output.GetStringBuilder().Clear();
		host.Run(new StringReader(commands));
		return output.ToString();
	}

	public object Field(string path) { return Host.Field(path); }
	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Script<T>() where T : Component { return GameObject.Find("Scenes").GetComponent<T>() ?? Camera.main.GetComponent<T>(); }
}
