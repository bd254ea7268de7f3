using UnityEngine;

public class UI : MonoBehaviour
{
    public GUITexture Background;
	// Use this for initialization
	void Start ()
	{
	    // Sized once at start to cover the whole screen in pixels.
	    Background.pixelInset = new Rect(0,0,Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
