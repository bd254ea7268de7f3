/*
 * Sets the dialog button labels and fades the background in. Escape opens a quit dialog whose
 * answer is stored in back and checked each frame. Holding the left mouse button fades the
 * background out, after which Play loads MenuGame.
 */
using UnityEngine;

public class Opening : MonoBehaviour
{
		
	public GameObject backgroundImage;
	public string decideLabel = "Yes";
	public string cancelLabel = "No";
	public string closeLabel = "Close";
	bool back;

	void Start ()
	{
		DialogManager.Instance.SetLabel(decideLabel, cancelLabel, closeLabel);
		
		// background image
		iTween.FadeFrom(backgroundImage,0f,0.5f);
	}
		
	void Update ()
	{

		// back
		if(Input.GetKeyUp(KeyCode.Escape))
		DialogManager.Instance.ShowSelectDialog ("Quit", "Do you want to quit the game?", delegate(bool result) {back=result;});
		
		if(back)
			Application.Quit();
		
		// Gui
		if(Input.GetMouseButton(0)){
			iTween.FadeTo(backgroundImage,iTween.Hash("alpha",0f,"time",0.7f,"oncomplete","Play","oncompletetarget",gameObject));
		}
	}
	
	void Play(){
		Application.LoadLevel("MenuGame");
	}
}
