// Stand-in for iTween, an outside tween library that can't be had here: Hash, FadeFrom, FadeTo,
// MoveTo, ScaleFrom and ValueTo as the game's scripts call them. Each tween is a component on its
// target that moves its value over its time, frame by frame, and then sends oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Vector3 from, to;
	float time, elapsed;
	bool easeInExpo;
	string onupdate, oncomplete;
	GameObject oncompletetarget;

	/// <summary>Pairs of name and value.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Sets the alpha of the GUITexture, or of the renderer's material, to alpha now and fades back.</summary>
	public static void FadeFrom(GameObject target, float alpha, float time)
	{
		Launch(target, "fade", new Vector3(alpha, 0, 0), new Vector3(Alpha(target), 0, 0), Hash("time", time));
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		FadeTo(target, Hash("alpha", alpha, "time", time));
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", new Vector3(Alpha(target), 0, 0), new Vector3(Convert.ToSingle(args["alpha"]), 0, 0), args);
	}

	/// <summary>Moves the position's x to args["x"].</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 end = target.transform.position;
		end.x = Convert.ToSingle(args["x"]);
		Launch(target, "move", target.transform.position, end, args);
	}

	/// <summary>Sets the local scale to args["scale"] now and grows it back.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, "scale", (Vector3)args["scale"], target.transform.localScale, args);
	}

	public static void ScaleFrom(GameObject target, Vector3 scale, float time)
	{
		ScaleFrom(target, Hash("scale", scale, "time", time));
	}

	/// <summary>Sends onupdate to the target each frame with the value between from and to.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, "value", (Vector3)args["from"], (Vector3)args["to"], args);
	}

	static float Alpha(GameObject target)
	{
		if (target.guiTexture) return target.guiTexture.color.a;
		return target.renderer ? target.renderer.material.color.a : 1;
	}

	/// <summary>A new fade, move or scale takes the place of one of the same kind on the target.</summary>
	static void Launch(GameObject target, string kind, Vector3 from, Vector3 to, Hashtable args)
	{
		if (kind != "value")
			foreach (iTween running in target.GetComponents<iTween>())
				if (running.kind == kind) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = Convert.ToSingle(args["time"]);
		tween.easeInExpo = (args["easetype"] as string) == "easeInExpo";
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		tween.Apply(0);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(1, elapsed / time) : 1;
		Apply(t);
		if (t < 1) return;
		Destroy(this);
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
	}

	void Apply(float t)
	{
		if (easeInExpo && t > 0) t = (float)Math.Pow(2, 10 * (t - 1));
		else if (easeInExpo) t = 0;
		Vector3 value = from + (to - from) * t;
		switch (kind)
		{
			case "fade":
				if (guiTexture)
				{
					Color c = guiTexture.color;
					c.a = value.x;
					guiTexture.color = c;
				}
				else if (renderer)
				{
					Color c = renderer.material.color;
					c.a = value.x;
					renderer.material.color = c;
				}
				break;
			case "move": transform.position = value; break;
			case "scale": transform.localScale = value; break;
			case "value": if (onupdate != null) gameObject.SendMessage(onupdate, value); break;
		}
	}
}
