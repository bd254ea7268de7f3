// Stand-in for the Unity 4 engine's Animation, AudioSource and AudioClip: only the members that the
// game's scripts, the other stand-ins and the host call. Clips play by name for a fixed length and
// sounds for their clip's length, timed by Time.time; nothing moves and nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		/// <summary>How long every clip plays, in seconds.</summary>
		public const float clipLength = 1f;

		string current;
		float started;
		List<string> queue = new List<string>();

		/// <summary>Stand-in side: the clip playing now, or null.</summary>
		public string playing
		{
			get
			{
				while (current != null && Time.time >= started + clipLength)
				{
					started += clipLength;
					current = queue.Count > 0 ? queue[0] : null;
					if (queue.Count > 0) queue.RemoveAt(0);
				}
				return current;
			}
		}

		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }

		/// <summary>Starts the clip now, in place of what plays and what is queued.</summary>
		public void Play(string name)
		{
			current = name;
			started = Time.time;
			queue.Clear();
		}

		public void CrossFade(string name) { Play(name); }

		/// <summary>Plays the clip after what plays and is queued, or now when nothing plays.</summary>
		public void PlayQueued(string name)
		{
			if (isPlaying) queue.Add(name);
			else Play(name);
		}

		public void Stop()
		{
			current = null;
			queue.Clear();
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.queue = new List<string>(queue);
			return copy;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}

		/// <summary>The length from a WAV file's byte rate and data size.</summary>
		internal static AudioClip FromWav(string name, byte[] data)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			int byteRate = 0;
			for (int at = 12; at + 8 <= data.Length; )
			{
				string id = System.Text.Encoding.ASCII.GetString(data, at, 4);
				int size = BitConverter.ToInt32(data, at + 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32(data, at + 16);
				if (id == "data" && byteRate > 0) clip.length = (float)size / byteRate;
				at += 8 + size + (size & 1);
			}
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float started = float.NegativeInfinity;

		public void Play() { started = Time.time; }

		/// <summary>One-shots don't touch clip or isPlaying; nothing here is heard.</summary>
		public void PlayOneShot(AudioClip sound) { }

		public bool isPlaying { get { return clip != null && Time.time < started + clip.length; } }
	}

	/// <summary>Only named as a field type by the game.</summary>
	public class Animator : Behaviour
	{
	}
}
