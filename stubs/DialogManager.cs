// Stand-in for DialogManager, a native dialog plug-in that can't be had here: Instance, SetLabel and
// ShowSelectDialog as the game's scripts call them. The open dialog is drawn with IMGUI in the
// middle of the screen and, like a native dialog, keeps input from the game until it is answered.
using System;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
	static DialogManager instance;
	string decideLabel = "Yes", cancelLabel = "No";
	string title, message;
	Action<bool> answer;

	/// <summary>Made on first use in each scene.</summary>
	public static DialogManager Instance
	{
		get
		{
			if (!instance) instance = new GameObject("DialogManager").AddComponent<DialogManager>();
			return instance;
		}
	}

	/// <summary>close labels the one-button dialog, which the game never opens.</summary>
	public void SetLabel(string decide, string cancel, string close)
	{
		decideLabel = decide;
		cancelLabel = cancel;
	}

	/// <summary>The decide button answers true, the cancel button false.</summary>
	public void ShowSelectDialog(string title, string message, Action<bool> callback)
	{
		this.title = title;
		this.message = message;
		answer = callback;
		Input.blocked = true;
	}

	void OnGUI()
	{
		if (answer == null) return;
		float x = Screen.width / 2 - 200, y = Screen.height / 2 - 100;
		GUI.Label(new Rect(x, y, 400, 40), title);
		GUI.Label(new Rect(x, y + 40, 400, 80), message);
		Input.blocked = false;
		bool decide = GUI.Button(new Rect(x, y + 120, 190, 60), decideLabel);
		bool cancel = GUI.Button(new Rect(x + 210, y + 120, 190, 60), cancelLabel);
		Input.blocked = !decide && !cancel;
		if (Input.blocked) return;
		Action<bool> callback = answer;
		answer = null;
		callback(decide);
	}

	internal override void DestroyNow()
	{
		if (answer != null) Input.blocked = false;
		base.DestroyNow();
	}
}
