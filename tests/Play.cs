using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity, so the tests play one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays levels through the host's commands and reads the state that the scripts leave.</summary>
public abstract class Play
{
	/// <summary>Runs the host's commands and returns what they printed.</summary>
	protected static string Run(params string[] lines)
	{
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		try
		{
			foreach (var line in lines)
				Host.Run(line);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static GameObject Get(string name) { return Engine.FindAny(name); }

	protected static Vector3 At(string name) { return Get(name).transform.position; }

	protected static tk2dSprite Sprite(string name) { return Get(name).GetComponent<tk2dSprite>(); }

	protected static string Number(float f) { return f.ToString(CultureInfo.InvariantCulture); }
}
