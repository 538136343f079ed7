// The start: a console host that does the engine's part. It loads the levels that Levels.cs
// sets up, runs frames, and turns typed commands (one a line, # starts a comment) into the
// engine's calls: level, click, drag, wait, show and add.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Runs before Main, since Main is a member of this class, so level 0 is registered by the time
	/// Run("level 0") loads it.
	/// </summary>
	static Host() { Levels.Register(); }

	public static void Main()
	{
		// The first level is loaded and given one frame before any input, so its scripts have run
		// Start when the first command arrives.
		Run("level 0");
		string line;
		// ReadLine gives null at the end of input, which ends the loop.
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// Text from the first # on is dropped, then runs of spaces collapse: "click  play  OnPlay
		// 2 # note" gives click, play, OnPlay, 2. A blank or comment-only line gives no words and
		// does nothing.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "level":
				// A missing level number, or one that is not an integer, throws. An unregistered
				// number is only logged by Engine.Load, and the frame still runs on the old level.
				Engine.Load(int.Parse(words[1]));
				Engine.Frame();
				break;
			case "click":
				// The fourth word, if any, is an integer boxed as object; the cast lets both
				// branches share a type, and null stands for no value.
				Click(words[1], words[2], words.Length > 3 ? int.Parse(words[3]) : (object)null);
				break;
			case "drag":
				// The words after the name are numbers read as x, y pairs of world points.
				Drag(words[1], words.Skip(2).Select(Number).ToArray());
				break;
			case "wait":
				Wait(Number(words[1]));
				break;
			case "show":
				foreach (var name in words.Skip(1))
					Console.WriteLine(Show(name));
				break;
			case "add":
				Add(words[1], words[2]);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// Invariant culture, so "0.25" reads the same whatever the machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>A 2D Toolkit button press: the message goes to Main unless the button is disabled.</summary>
	static void Click(string button, string message, object value)
	{
		var pressed = GameObject.Find(button);
		if (pressed == null)
		{
			Console.WriteLine(button + ": not found");
			return;
		}
		var tk = pressed.GetComponent<tk2dButton>();
		// Only a tk2dButton whose enabled is false blocks the click; an object with no tk2dButton
		// can still be clicked.
		if (tk != null && !tk.enabled)
		{
			Console.WriteLine(button + " is disabled");
			return;
		}
		Console.WriteLine("click " + button + ": " + message + (value == null ? "" : " " + value));
		// The button itself gets nothing: the message goes to the object named Main, and one frame
		// follows so its effects show.
		GameObject.Find("Main").SendMessage(message, value);
		Engine.Frame();
	}

	/// <summary>A press at the object's position, a drag through each point, a frame each, and a release.</summary>
	static void Drag(string name, float[] points)
	{
		var held = GameObject.Find(name);
		if (held == null)
		{
			Console.WriteLine(name + ": not found");
			return;
		}
		// The press happens where the object stands, at z 0, so the script's down handler sees the
		// object's own position as the start.
		Input.mousePosition = new Vector3(held.transform.position.x, held.transform.position.y, 0);
		if (!Mouse(held, "OnMouseDown"))
		{
			Console.WriteLine(name + " has no collider");
			return;
		}
		Engine.Frame();
		// Points are read in pairs and an odd last number is dropped: 1 2 3 4 5 makes two moves,
		// to (1, 2) and then (3, 4).
		for (int i = 0; i + 1 < points.Length; i += 2)
		{
			Input.mousePosition = new Vector3(points[i], points[i + 1], 0);
			Mouse(held, "OnMouseDrag");
			Engine.Frame();
		}
		Mouse(held, "OnMouseUp");
		Engine.Frame();
		Console.WriteLine("drag " + name + " released at " + Vector(held.transform.position));
	}

	/// <summary>Only an object with a collider gets mouse events.</summary>
	static bool Mouse(GameObject target, string message)
	{
		// A 3D box or a 2D circle both count; no other collider type is checked.
		if (target.GetComponent<BoxCollider>() == null && target.GetComponent<CircleCollider2D>() == null)
			return false;
		Engine.Send(target, message, null);
		return true;
	}

	static void Wait(float seconds)
	{
		// Frames are whole: 0.5 s at 1/60 s a frame gives 30 frames, and 0.005 s gives
		// Math.Round(0.3) = 0 frames.
		for (int i = 0; i < Math.Round(seconds / Engine.deltaTime); i++)
			Engine.Frame();
		Console.WriteLine("waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s");
	}

	static void Add(string name, string component)
	{
		var target = Engine.FindAny(name);
		// The assembly holding Drag is searched first, then the one holding iTween by the bare
		// name and then with "UnityEngine." in front, so "BoxCollider" finds the engine's type;
		// other names need their full namespace.
		var type = typeof(Drag).Assembly.GetType(component) ?? typeof(iTween).Assembly.GetType(component) ?? typeof(iTween).Assembly.GetType("UnityEngine." + component);
		if (target == null || type == null)
		{
			// When both are missing, only the object's name is reported.
			Console.WriteLine((target == null ? name : component) + ": not found");
			return;
		}
		target.AddComponent(type);
		Console.WriteLine("added " + component + " to " + name);
	}

	/// <summary>One line of the object's state, as the scripts left it.</summary>
	static string Show(string name)
	{
		// FindAny, unlike GameObject.Find, also sees inactive objects and those under an inactive
		// parent.
		var shown = Engine.FindAny(name);
		if (shown == null)
			return name + ": not found";
		var t = shown.transform;
		var line = new StringBuilder(name + ": " + (shown.activeSelf ? "active" : "inactive"));
		// Position and angle are world values; scale is the local one.
		line.Append(" at " + Vector(t.position) + " angle " + Format(t.rotation.eulerAngles.z) + " scale " + Vector(t.localScale));
		if (t.parent != null)
			line.Append(" parent " + t.parent.name);
		line.Append(" tag " + shown.tag);
		var sprite = shown.GetComponent<tk2dSprite>();
		if (sprite != null)
			line.Append(" sprite '" + sprite.spriteName + "' alpha " + Format(sprite.color.a) + " order " + sprite.SortingOrder);
		var clipped = shown.GetComponent<tk2dClippedSprite>();
		if (clipped != null)
			line.Append(" clip " + Format(clipped.ClipRect.width) + "x" + Format(clipped.ClipRect.height));
		var button = shown.GetComponent<tk2dButton>();
		if (button != null)
			line.Append(button.enabled ? " enabled" : " disabled");
		var particles = shown.GetComponent<ParticleSystem>();
		if (particles != null)
			line.Append(particles.isPlaying ? " particles playing" : " particles idle");
		var sound = shown.GetComponent<AudioSource>();
		if (sound != null)
			line.Append(sound.isPlaying ? " sound playing" : " sound idle");
		var renderer = shown.GetComponent<Renderer>();
		if (renderer != null)
			line.Append(" renderer order " + renderer.sortingOrder);
		return line.ToString();
	}

	static string Vector(Vector3 v) { return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")"; }

	/// <summary>
	/// Up to three decimals, with trailing zeros dropped: 1.5 prints as 1.5, 2 as 2, and 0.33333 as
	/// 0.333.
	/// </summary>
	static string Format(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }
}
