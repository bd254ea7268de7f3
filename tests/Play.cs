using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the host as a user would, with typed commands, and keeps what it prints.</summary>
public class Play
{
	public static readonly string[] Kinds = { "Item", "Putih", "Kuning", "Ndut" };

	public readonly StringWriter output = new StringWriter();
	public readonly Host host;

	public Play(string scene, int seed = 7)
	{
		UnityEngine.Random.seed = seed;
		Application.quitting = false;
		DragGO.dragIsOn = false;
		Console.SetOut(output);
		host = new Host(output);
		host.Load(scene);
	}

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) host.Command(c);
		return this;
	}

	/// <summary>An empty scene with no input held, for the classes that are used without one.</summary>
	public static void Empty()
	{
		foreach (GameObject go in GameObject.all.ToArray()) UnityEngine.Object.Destroy(go);
		UnityEngine.Object.DestroyPending();
		Input.SetFrame(false);
		Input.SetFrame(false);
		Time.deltaTime = Host.FrameTime;
	}

	/// <summary>Input for one frame: the pointer at x, y from the top-left, button 0 held or not.</summary>
	public static void Mouse(float x, float y, bool held)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.SetFrame(held);
	}

	/// <summary>What show prints now.</summary>
	public string Show()
	{
		int from = output.ToString().Length;
		host.Command("show");
		return output.ToString().Substring(from);
	}

	/// <summary>Clicks the middle of the button that the last frame drew with the text, or else the style.</summary>
	public Play Click(string text)
	{
		foreach (GUI.Drawn d in GUI.drawn)
			if (d.button && (d.text == text || (d.text == "" && d.style == text))) return Do("click " + Pixels(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2));
		throw new InvalidOperationException("nothing shows " + text);
	}

	/// <summary>The object's point on screen through the camera, from the top-left, as "X Y".</summary>
	public static string At(GameObject go, Camera cam)
	{
		Vector3 s = cam.WorldToScreenPoint(go.transform.position);
		return Pixels(s.x, Screen.height - s.y);
	}

	static string Pixels(float x, float y)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", x, y);
	}

	/// <summary>The screen quarter of a point from the top-left: 1 top-left, 2 bottom-left, 3 top-right, 4 bottom-right, 0 off the screen.</summary>
	public static int Zone(string at)
	{
		string[] xy = at.Split(' ');
		Vector2 point = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
		if (!new Rect(0, 0, Screen.width, Screen.height).Contains(point)) return 0;
		bool left = point.x < Screen.width / 2;
		bool top = point.y < Screen.height / 2;
		return left ? (top ? 1 : 2) : (top ? 3 : 4);
	}

	public static string ZoneMiddle(int zone)
	{
		return (zone <= 2 ? "320 " : "960 ") + (zone % 2 == 1 ? "200" : "600");
	}

	// The game scene, as a player sees it.

	/// <summary>The name prefix of the kitten on the card, from the display that shows it.</summary>
	public static string Target()
	{
		for (int i = 0; i < 4; i++)
			if (GameObject.Find("KucingDisplay" + Kinds[i])) return "KucingSumputType" + (i + 1) + "id";
		return null;
	}

	/// <summary>The closed bins that can be clicked, as name and screen point.</summary>
	public static List<KeyValuePair<string, string>> Bins()
	{
		List<KeyValuePair<string, string>> bins = new List<KeyValuePair<string, string>>();
		foreach (Transform cat in GameObject.Find("KucingSumput").transform)
			if (cat.gameObject.activeSelf && cat.GetComponent<BoxCollider>().enabled)
				bins.Add(new KeyValuePair<string, string>(cat.name, At(cat.gameObject, Camera.main)));
		return bins;
	}

	/// <summary>Opens a bin outside the dog's zone, the right one when it can, and waits for the bone.</summary>
	public bool OpenBin(bool right)
	{
		foreach (KeyValuePair<string, string> bin in Bins())
		{
			if (bin.Key.StartsWith(Target()) != right || Zone(bin.Value) == KucingSumputGame.lastPosAnjing) continue;
			Do("click " + bin.Value, right ? "wait 4.5" : "wait 2.3");
			return true;
		}
		return false;
	}

	/// <summary>Drags the bone to the middle of the zone's quarter of the screen.</summary>
	public Play DropBone(int zone)
	{
		string bone = At(GameObject.Find("tulang"), GameObject.Find("KameraTulang").GetComponent<Camera>());
		return Do("drag " + bone + " " + ZoneMiddle(zone), "wait 1.5");
	}

	/// <summary>A zone that can take the bone: not the dog's, and not one whose three bins are found.</summary>
	public static int FreeZone()
	{
		int[] found = { KucingSumputGame.tongKebukaArea1, KucingSumputGame.tongKebukaArea2, KucingSumputGame.tongKebukaArea3, KucingSumputGame.tongKebukaArea4 };
		for (int zone = 1; zone <= 4; zone++)
			if (zone != KucingSumputGame.lastPosAnjing && found[zone - 1] < 3) return zone;
		return 0;
	}
}
