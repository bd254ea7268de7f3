// Stand-in for the Unity 4 engine's Time, Screen, Input, Application, Debug and Resources: only the
// members that the game's scripts, the other stand-ins and the host call. The host sets time,
// screen and input each frame and carries out the level loads.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public enum KeyCode
	{
		A,
		D,
		S,
		W,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		Escape
	}

	public static class Input
	{
		/// <summary>Screen pixels from the bottom-left.</summary>
		public static Vector3 mousePosition;

		static bool mouse, mouseBefore;
		static List<KeyCode> keys = new List<KeyCode>(), keysBefore = new List<KeyCode>();

		/// <summary>While a modal dialog is open, the game sees no input.</summary>
		internal static bool blocked;

		/// <summary>Host side: what is held on the frame that begins, against the frame before.</summary>
		public static void SetFrame(bool mouseButtonHeld, params KeyCode[] keysHeld)
		{
			mouseBefore = mouse;
			mouse = mouseButtonHeld;
			keysBefore = keys;
			keys = new List<KeyCode>(keysHeld);
		}

		public static bool GetMouseButton(int button) { return button == 0 && !blocked && mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && !blocked && mouse && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !blocked && !mouse && mouseBefore; }
		public static bool GetKey(KeyCode key) { return !blocked && keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !blocked && !keys.Contains(key) && keysBefore.Contains(key); }
	}

	public static class Application
	{
		/// <summary>Host side: the level asked for this frame, or null.</summary>
		public static string levelToLoad;
		/// <summary>Host side: set once Quit is called.</summary>
		public static bool quitting;

		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void LoadLevelAsync(string name) { levelToLoad = name; }
		public static void Quit() { quitting = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		/// <summary>
		/// Reads the file at path (without its extension) under the Resources folder beside the
		/// program: a PNG gives a Texture2D of the PNG's size, a .mat file a Material, a .wav file
		/// an AudioClip of the sound's length. Anything else, or nothing there, gives null.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(file);
			if (!Directory.Exists(folder)) return null;
			foreach (string found in Directory.GetFiles(folder, Path.GetFileName(file) + ".*"))
			{
				string name = Path.GetFileNameWithoutExtension(found);
				byte[] data = File.ReadAllBytes(found);
				switch (Path.GetExtension(found).ToLowerInvariant())
				{
					case ".png":
						// The IHDR chunk follows the 8-byte signature: width and height, big-endian.
						Texture2D tex = new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
						tex.name = name;
						return tex;
					case ".mat":
						return new Material(name);
					case ".wav":
						return AudioClip.FromWav(name, data);
				}
			}
			return null;
		}

		static int BigEndian(byte[] data, int at)
		{
			return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
		}

		/// <summary>Nothing is cached here, so there is nothing to unload.</summary>
		public static void UnloadUnusedAssets() { }
	}
}
