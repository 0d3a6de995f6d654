// Stands in for Unity's player around the game: it runs the frames, feeds the input a player would
// give (NGUI clicks, mouse taps on the world, GUI clicks, typing, keys, touch drags and pinches) and
// prints the screen as text. One command a line; each is echoed as "> command" before its output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class CommandRunner
{
	/// <summary>Seconds of frames run after each command so that things settle.</summary>
	public float settle = 0.1f;
	public bool quit;
	readonly TextWriter output;

	public CommandRunner(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>Loads the scene at once (as the player does with the first scene) and lets it start.</summary>
	public void start(string scene)
	{
		guard(() => Engine.LoadNow(scene));
		run(settle);
	}

	public void runAll(TextReader input)
	{
		string line;
		while (!quit && (line = input.ReadLine()) != null) execute(line);
	}

	/// <summary>Runs one command line; a blank line or one starting with '#' does nothing.</summary>
	public void execute(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return;
		output.WriteLine("> " + line);
		lastError = null;
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(words[0].Length).Trim();
		try
		{
			if (!command(words[0], words.Skip(1).ToArray(), rest)) return;
		}
		catch (FormatException)
		{
			output.WriteLine("bad arguments for " + words[0]);
			return;
		}
		catch (IndexOutOfRangeException)
		{
			output.WriteLine("bad arguments for " + words[0]);
			return;
		}
		catch (Exception e)
		{
			report(e);
			return;
		}
		run(settle);
	}

	/// <summary>Does the command; false when no frames should follow (show, quit, a wrong command).</summary>
	bool command(string name, string[] args, string rest)
	{
		switch (name)
		{
			case "show":
				show();
				return false;
			case "click":
				return click(rest);
			case "tap":
				return tap(rest);
			case "guiclick":
				press(new Vector3(number(args[0]), Screen.height - number(args[1]), 0));
				return true;
			case "type":
				Engine.typedText = rest;
				frame();
				return true;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, true, out key))
				{
					output.WriteLine("no key " + rest);
					return false;
				}
				Engine.SetKey(key, true);
				frame();
				Engine.SetKey(key, false);
				frame();
				return true;
			case "drag":
				drag(new Vector2(number(args[0]), number(args[1])), new Vector2(number(args[2]), number(args[3])));
				return true;
			case "pinch":
				pinch(number(args[0]));
				return true;
			case "wait":
				run(number(args[0]));
				return true;
			case "load":
				if (!Scenes.names.Contains(rest))
				{
					output.WriteLine("no scene " + rest + " (scenes: " + string.Join(", ", Scenes.names) + ")");
					return false;
				}
				Application.LoadLevel(rest);
				frame();
				return true;
			case "quit":
				quit = true;
				return false;
		}
		output.WriteLine("unknown command " + name + " (commands: show, click, tap, guiclick, type, key, drag, pinch, wait, load, quit)");
		return false;
	}

	static float number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>NGUI's click: the camera sends OnClick to the object under the pointer.</summary>
	bool click(string path)
	{
		GameObject go = path.Length == 0 ? null : GameObject.Find(path);
		if (go == null)
		{
			output.WriteLine("no active object " + path);
			return false;
		}
		guard(() => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver));
		return true;
	}

	/// <summary>Mouse press and release at the object's point on screen: the game raycasts for itself.</summary>
	bool tap(string name)
	{
		GameObject go = name.Length == 0 ? null : GameObject.Find(name);
		Camera cam = Camera.main;
		if (go == null || cam == null)
		{
			output.WriteLine(go == null ? "no active object " + name : "no camera");
			return false;
		}
		Vector3 p = cam.WorldToScreenPoint(go.transform.position);
		output.WriteLine("tap at " + Mathf.RoundToInt(p.x) + " " + Mathf.RoundToInt(p.y));
		press(new Vector3(p.x, p.y, 0));
		return true;
	}

	void press(Vector3 screen)
	{
		Engine.mousePosition = screen;
		Engine.SetMouseButton(0, true);
		frame();
		Engine.SetMouseButton(0, false);
		frame();
	}

	const int steps = 10;

	/// <summary>One finger from a to b (screen pixels, y up) over a few frames; the mouse follows it
	/// as it does on a touch screen.</summary>
	void drag(Vector2 a, Vector2 b)
	{
		Vector2 last = a;
		touch(TouchPhase.Began, new Vector2[] { a }, new Vector2[] { Vector2.zero });
		for (int i = 1; i <= steps; i++)
		{
			Vector2 p = Vector2.Lerp(a, b, (float)i / steps);
			touch(TouchPhase.Moved, new Vector2[] { p }, new Vector2[] { p - last });
			last = p;
		}
		touch(TouchPhase.Ended, new Vector2[] { b }, new Vector2[] { Vector2.zero });
		release();
	}

	/// <summary>Two fingers about the screen's centre moving apart (factor &gt; 1) or together.</summary>
	void pinch(float factor)
	{
		Vector2 c = new Vector2(Screen.width / 2, Screen.height / 2), d0 = new Vector2(100, 0);
		touch(TouchPhase.Began, new Vector2[] { c - d0, c + d0 }, new Vector2[] { Vector2.zero, Vector2.zero });
		Vector2 last = d0;
		for (int i = 1; i <= steps; i++)
		{
			Vector2 d = d0 * Mathf.Lerp(1, factor, (float)i / steps);
			touch(TouchPhase.Moved, new Vector2[] { c - d, c + d }, new Vector2[] { last - d, d - last });
			last = d;
		}
		touch(TouchPhase.Ended, new Vector2[] { c - last, c + last }, new Vector2[] { Vector2.zero, Vector2.zero });
		release();
	}

	void touch(TouchPhase phase, Vector2[] positions, Vector2[] deltas)
	{
		Engine.touches.Clear();
		for (int i = 0; i < positions.Length; i++)
		{
			Touch t = new Touch();
			t.fingerId = i;
			t.position = positions[i];
			t.deltaPosition = deltas[i];
			t.phase = phase;
			Engine.touches.Add(t);
		}
		Engine.mousePosition = new Vector3(positions[0].x, positions[0].y, 0);
		Engine.SetMouseButton(0, phase != TouchPhase.Ended);
		frame();
	}

	void release()
	{
		Engine.touches.Clear();
		Engine.SetMouseButton(0, false);
		frame();
	}

	// ---- frames ----

	public void run(float seconds)
	{
		for (float t = 0; t < seconds - Engine.step / 2; t += Engine.step) frame();
	}

	public void frame()
	{
		guard(Engine.Frame);
	}

	string lastError;

	/// <summary>Like Unity, an exception in the game's code is reported and the game goes on.</summary>
	void guard(Action action)
	{
		Engine.lastException = null;
		try
		{
			action();
		}
		catch (Exception e)
		{
			report(e);
		}
		if (Engine.lastException != null) report(Engine.lastException);
	}

	/// <summary>Writes the exception to the log and one line to the screen (a repeat of the last
	/// line is not written again, so a failing Update doesn't flood it).</summary>
	void report(Exception e)
	{
		while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
		Console.WriteLine(e);
		MethodBase at = new System.Diagnostics.StackTrace(e).GetFrames().Select(f => f.GetMethod())
			.FirstOrDefault(m => m != null && m.DeclaringType != null && m.DeclaringType.Assembly == typeof(Sim).Assembly);
		string text = "error: " + e.GetType().Name + ": " + e.Message + (at != null ? " (in " + at.DeclaringType.Name + "." + at.Name + ")" : "");
		if (text != lastError) output.WriteLine(text);
		lastError = text;
	}

	// ---- the screen as text ----

	/// <summary>The objects in the world (not the prefabs), as Unity's player sees them.</summary>
	public static List<GameObject> world()
	{
		return Engine.world;
	}

	/// <summary>The scene's name, what each active NGUI object shows (by path), the map, and what
	/// OnGUI drew in the last frame.</summary>
	public void show()
	{
		output.WriteLine("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume);
		Camera cam = Camera.main;
		if (cam != null)
			output.WriteLine("camera at " + (cam.transform.position.x + 0f).ToString("0.##") + " " + (cam.transform.position.y + 0f).ToString("0.##")
				+ ", size " + cam.orthographicSize.ToString("0.##"));
		foreach (GameObject go in world().Where(o => o.transform.parent == null)) showTree(go.transform, go.name);
		showMap();
		foreach (GUICall call in Engine.guiCalls) output.WriteLine("gui " + call);
	}

	void showTree(Transform t, string path)
	{
		if (!t.gameObject.activeInHierarchy) return;
		List<string> parts = new List<string>();
		UIButton b = t.GetComponent<UIButton>();
		UISprite s = t.GetComponent<UISprite>();
		UILabel l = t.GetComponent<UILabel>();
		if (b != null) parts.Add("button " + b.normalSprite);
		else if (s != null && s.alpha > 0 && !string.IsNullOrEmpty(s.spriteName)) parts.Add("sprite " + s.spriteName);
		if (l != null && l.alpha > 0 && !string.IsNullOrEmpty(l.text)) parts.Add("label \"" + l.text.Replace("\n", "\\n") + "\"");
		Renderer r = t.GetComponent<Renderer>();
		if (r != null && r.enabled && r.material.mainTexture != null) parts.Add("picture " + r.material.mainTexture.name);
		Animation a = t.GetComponent<Animation>();
		if (a != null && a.playing != null) parts.Add("plays " + a.playing);
		if (parts.Count > 0) output.WriteLine(path + "  " + string.Join("  ", parts));
		for (int i = 0; i < t.childCount; i++) showTree(t.GetChild(i), path + "/" + t.GetChild(i).name);
	}

	/// <summary>The tiles row by row: type, and the camp's battle id after '*'.</summary>
	void showMap()
	{
		List<Building> tiles = new List<Building>();
		for (int i = 1; GameObject.Find("map/di" + i) != null; i++) tiles.Add(GameObject.Find("map/di" + i).GetComponent<Building>());
		int n = (int)Math.Round(Math.Sqrt(tiles.Count));
		if (n == 0) return;
		output.WriteLine("map " + n + "x" + n);
		for (int row = 0; row < n; row++)
			output.WriteLine("  " + string.Join(" ", tiles.Skip(row * n).Take(n).Select(b => b.type + (b.battleID != 0 ? "*" + b.battleID : ""))));
	}
}
