// The short program that plays the engine's part for the game's scripts: it builds a scene, runs
// the frames (Start, Update, OnGUI, deferred Destroy, level loads) and takes a player's input as
// typed commands, one a line: wait S, click X Y, drag X1 Y1 X2 Y2, key NAME, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public class Host
{
	public const float FrameTime = 0.02f;
	const int DragSteps = 5;

	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	readonly TextWriter output;

	public string scene;
	public bool quit;

	public Host(TextWriter output)
	{
		this.output = output;
	}

	static void Main(string[] args)
	{
		Host host = new Host(Console.Out);
		host.Run(args.Length > 0 ? args[0] : "SplashScreen", Console.In);
	}

	/// <summary>Loads the scene, then carries out the commands until their end or a quit.</summary>
	public void Run(string firstScene, TextReader commands)
	{
		if (!Load(firstScene)) return;
		string line;
		while (!quit && (line = commands.ReadLine()) != null)
			Command(line);
	}

	/// <summary>Destroys every object and builds the named scene.</summary>
	public bool Load(string name)
	{
		foreach (GameObject go in GameObject.all.ToArray()) UnityEngine.Object.Destroy(go);
		UnityEngine.Object.DestroyPending();
		started.Clear();
		Application.levelToLoad = null;
		if (!Scenes.Build(name))
		{
			output.WriteLine("no scene " + name);
			return false;
		}
		scene = name;
		output.WriteLine("scene " + name);
		return true;
	}

	public void Command(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
				case "wait":
					for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0 && !quit; i--) Frame(false);
					return;
				case "click":
					Pointer(Number(words[1]), Number(words[2]));
					Frame(true);
					Frame(false);
					return;
				case "drag":
					for (int i = 0; i <= DragSteps; i++)
					{
						float t = (float)i / DragSteps;
						Pointer(Number(words[1]) + (Number(words[3]) - Number(words[1])) * t,
							Number(words[2]) + (Number(words[4]) - Number(words[2])) * t);
						Frame(true);
					}
					Frame(false);
					return;
				case "key":
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
					Frame(false, key);
					Frame(false);
					return;
				case "show":
					Show();
					return;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
		}
		output.WriteLine("? wait S | click X Y | drag X1 Y1 X2 Y2 | key NAME | show");
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>x, y in screen pixels from the top-left.</summary>
	static void Pointer(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
	}

	public void Frame(bool mouseHeld, params KeyCode[] keys)
	{
		if (quit) return;
		Input.SetFrame(mouseHeld, keys);
		Time.deltaTime = FrameTime;
		Time.time += FrameTime;

		List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		foreach (GameObject go in GameObject.all.ToArray())
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				behaviours.Add(b);

		foreach (MonoBehaviour b in behaviours)
			if (Runs(b) && started.Add(b)) Call(b, "Start");
		foreach (MonoBehaviour b in behaviours)
			if (Runs(b) && started.Contains(b)) Call(b, "Update");
		GUI.drawn.Clear();
		foreach (MonoBehaviour b in behaviours)
		{
			if (!Runs(b) || !started.Contains(b)) continue;
			GUI.matrix = Matrix4x4.identity;
			GUILayout.placed = 0;
			Call(b, "OnGUI");
		}

		UnityEngine.Object.DestroyPending();
		if (Application.quitting)
		{
			quit = true;
			output.WriteLine("quit");
		}
		else if (Application.levelToLoad != null)
		{
			Load(Application.levelToLoad);
		}
	}

	static bool Runs(MonoBehaviour b)
	{
		return b && b.enabled && b.gameObject.activeInHierarchy;
	}

	void Call(MonoBehaviour b, string method)
	{
		MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (m == null) return;
		try
		{
			m.Invoke(b, null);
		}
		catch (TargetInvocationException e)
		{
			// As the engine does, the error is logged and the frame goes on.
			output.WriteLine(e.InnerException);
		}
	}

	/// <summary>What the last frame showed: IMGUI labels and buttons, then the objects on show.</summary>
	void Show()
	{
		foreach (GUI.Drawn d in GUI.drawn)
			output.WriteLine("{0} {1} \"{2}\" {3}", d.button ? "button" : "label", Where(d.rect), d.text, d.style);
		foreach (GameObject go in GameObject.all)
		{
			if (!go.activeInHierarchy) continue;
			Renderer r = go.GetComponent<Renderer>();
			Collider c = go.GetComponent<Collider>();
			GUITexture g = go.guiTexture;
			if (!((r && r.enabled) || (c && c.enabled) || (g && g.enabled))) continue;
			string line = "object " + go.name + " " + ScreenPoint(go, g);
			if (go.animation && go.animation.isPlaying) line += " playing " + go.animation.playing;
			output.WriteLine(line);
		}
	}

	static string Where(Rect r)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", r.x, r.y, r.width, r.height);
	}

	/// <summary>In screen pixels from the top-left, through the camera with the highest depth that draws the layer.</summary>
	static string ScreenPoint(GameObject go, GUITexture g)
	{
		Vector3 p = go.transform.position;
		if (g) return Point(p.x * Screen.width, (1 - p.y) * Screen.height);
		Camera best = null;
		foreach (GameObject other in GameObject.all)
		{
			Camera cam = other.GetComponent<Camera>();
			if (cam && cam.enabled && other.activeInHierarchy && (cam.cullingMask & (1 << go.layer)) != 0
				&& (best == null || cam.depth > best.depth))
				best = cam;
		}
		if (best == null) return "unseen";
		Vector3 s = best.WorldToScreenPoint(p);
		return Point(s.x, Screen.height - s.y);
	}

	static string Point(float x, float y)
	{
		return "at (" + (int)Math.Round(x) + ", " + (int)Math.Round(y) + ")";
	}
}
