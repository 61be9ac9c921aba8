// The engine's part for the start (example/): runs the frames, turns typed commands into input and prints what
// the camera shows. The scenes are built by example/Scenes.cs; the engine itself is stood in for by stubs/UnityEngine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>Registers the scenes, loads "Menus" and lets it run for a second.</summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.Start("Menus");
		Run(1);
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.step) && !Engine.quit; i++) Engine.Frame();
	}

	/// <summary>tap NAME, drag FROM TO, key escape, key a or wait SECONDS, then about a second of play.
	/// Returns what was wrong with the command, or null.</summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string problem = "commands: tap NAME, drag FROM TO, key escape, key a, wait SECONDS";
		float seconds;
		if (words.Length == 2 && words[0] == "tap") problem = Tap(words[1]);
		else if (words.Length == 3 && words[0] == "drag") problem = Drag(words[1], words[2]);
		else if (words.Length == 2 && words[0] == "key" && (words[1] == "escape" || words[1] == "a"))
		{
			Engine.key = words[1] == "a" ? KeyCode.A : KeyCode.Escape;
			Engine.Frame();
			problem = null;
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Run(seconds);
			problem = null;
		}
		if (problem == null) Run(1);
		return problem;
	}

	static bool inView(Vector3 v) { return v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1; }

	/// <summary>The screen point of the active object of that name in the camera's view.</summary>
	static Vector3? pointAt(string name)
	{
		foreach (GameObject go in Engine.Objects)
		{
			Vector3 v = Camera.main.WorldToViewportPoint(go.transform.position);
			if (go.name == name && go.activeInHierarchy && inView(v)) return new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
		}
		return null;
	}

	/// <summary>Presses the pointer on the object for a frame, then releases it.</summary>
	static string Tap(string name)
	{
		Vector3? at = pointAt(name);
		if (at == null) return "no " + name + " in view";
		Engine.pointer = at.Value;
		Engine.pointerHeld = true;
		Engine.Frame();
		Engine.pointerHeld = false;
		Engine.Frame();
		return null;
	}

	/// <summary>Presses on one object, moves the pointer over a few frames onto the other, holds a frame, releases.</summary>
	static string Drag(string from, string to)
	{
		Vector3? start = pointAt(from), end = pointAt(to);
		if (start == null || end == null) return "no " + (start == null ? from : to) + " in view";
		Engine.pointerHeld = true;
		for (int i = 0; i <= 6; i++)
		{
			Engine.pointer = start.Value + (end.Value - start.Value) * (i / 6f);
			Engine.Frame();
		}
		Engine.Frame();
		Engine.pointerHeld = false;
		Engine.Frame();
		return null;
	}

	static string grey(Color c) { return Math.Abs(c.r - 0.5f) + Math.Abs(c.g - 0.5f) + Math.Abs(c.b - 0.5f) < 0.01f ? " (grey)" : string.Empty; }

	/// <summary>"name:" of the object that can be tapped under this one, if any.</summary>
	static string label(GameObject go)
	{
		Collider2D under = Physics2D.Raycast(go.transform.position, Vector2.zero).collider;
		return under == null ? string.Empty : under.name + ":";
	}

	/// <summary>The scene's name, then each visible text and named sprite, row by row from the top and left to
	/// right in a row; a loading screen first.</summary>
	public static string View()
	{
		List<(Vector3 at, string shown)> items = new List<(Vector3, string)>();
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			if (go.GetComponent<GUITexture>() != null) items.Add((new Vector3(0, 2, 0), "[" + go.name + "]"));
			Vector3 v = Camera.main.WorldToViewportPoint(go.transform.position);
			if (!inView(v)) continue;
			TextMesh text = go.GetComponent<TextMesh>();
			MeshRenderer mesh = go.GetComponent<MeshRenderer>();
			if (text != null && text.text != string.Empty && (mesh == null || mesh.enabled)) items.Add((v, label(go) + text.text + grey(text.color)));
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled && sprite.sprite != null) items.Add((v, label(go) + "[" + sprite.sprite.name + "]" + grey(sprite.color)));
		}
		items.Sort((p, q) => q.at.y.CompareTo(p.at.y));
		StringBuilder view = new StringBuilder("-- " + Engine.sceneName + " --");
		for (int first = 0; first < items.Count;)
		{
			int end = first;
			while (end < items.Count && items[first].at.y - items[end].at.y < 0.02f) end++;
			IEnumerable<string> row = items.GetRange(first, end - first).OrderBy(item => item.at.x).Select(item => item.shown);
			view.Append('\n').Append(string.Join("   ", row));
			first = end;
		}
		return view.ToString();
	}
}
