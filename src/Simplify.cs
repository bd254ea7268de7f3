/*
 * Static helpers for a screen-space GUI built from GUI3D and GUI3DOver elements, plus a few scene
 * utilities. Elements are loaded from Resources by path, placed relative to the screen centre with
 * position, and then polled once per frame by the click and slide methods. Those methods test the
 * mouse against get2dBounds after flipping its y so it counts down from the top. Each GUI kind has
 * its own static press latch, held element and slide offset. So the Slim and Fade methods form a
 * press-then-release cycle that needs the same element polled every frame until release.
 */
using UnityEngine;
public class Simplify{
	/// <summary>
	/// Computed once, when the class is first used, with integer division: a 1920 by 1080 screen
	/// gives (960, 540), and a later resize does not change it.
	/// </summary>
	public static Vector2 centerScreen = new Vector2(Screen.width/2,Screen.height/2);
	/// <summary>
	/// The element whose press set the latch; only a release polled for this same element clears
	/// the latch and reports a click.
	/// </summary>
	private static GUI3D copyGui;
	private static GUI3DOver copyGuiOver;
	/// <summary>
	/// True while no slide is in progress, so the next in-bounds frame takes a fresh grab offset;
	/// one flag per GUI kind, shared by all sliders of that kind.
	/// </summary>
	private static bool kenaDeh = true,kenaDehOver = true;
	/// <summary>
	/// Horizontal distance from the element's x to the mouse x at the moment the slide began.
	/// </summary>
	private static float Distance,DistanceOver;
	/// <summary>
	/// One press latch per GUI kind, shared by all buttons of that kind, so only one button can be
	/// held down at a time.
	/// </summary>
	private static bool tombolBerhasilDitekan = false,tombolBerhasilDitekanOver = false;
	/// <summary>
	/// Sets the layer on root first, then recurses depth-first through every descendant.
	/// </summary>
	public static void MoveToLayer (Transform root, int layer)
	{
		root.gameObject.layer = layer;
		foreach(Transform child in root) {
			MoveToLayer(child, layer);
		}
	}
	public static float getHorizontalAngle (Vector3 angles) {
		// Atan2 of x over z gives degrees from -180 to 180 around the y axis, measured from +z;
		// for (-1, 0, 0) this is -90, which the next line turns into 270.
		float h = Mathf.Atan2 (angles.x, angles.z)* Mathf.Rad2Deg;
		if (h < 0) {h +=360;}
		// Keeps the result in the range 0 up to but not including 360.
		if (h >=360) {h -=360;}
		return h;
	}
	public static byte[] StrToByteArray(string str)
	{
		// GetBytes writes no byte order mark; a character outside ASCII takes two to four bytes.
		System.Text.UTF8Encoding  encoding=new System.Text.UTF8Encoding();   
		return encoding.GetBytes(str);
	}  
	public static bool isMouseInAreaGui(GUI3D gui)
	{
		Rect g2dBounds = gui.get2dBounds();
		// Input.mousePosition counts y up from the bottom, so it is subtracted from Screen.height
		// before the bounds test; every hit test in this class uses the same flip.
		if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
		{
			return true;
		}else{
			return false;
		}
	}

    public static bool isMouseInAreaGui(GUI3DOver gui)
    {
        Rect g2dBounds = gui.get2dBounds();
        if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
        {
            return true;
        }
        else {
            return false;
        }
    }
	/// <summary>
	/// Turns an offset from the screen centre, in units of GUI3D.Pscale, into a screen point;
	/// Tool.findLocationGui logs offsets in this same form.
	/// </summary>
	public static Vector2 position (float x, float y) {
		return centerScreen + new Vector2(x,y)*GUI3D.Pscale;
	}
	public static GUI3D addImage (string path) {
		// Resources.Load returns null for a missing path and the cast passes that null on; an
		// asset that is not a Texture makes the cast throw InvalidCastException.
		return new GUI3D((Texture)Resources.Load(path));
	}
	public static GUI3DOver addImageOver (string path) {
		return new GUI3DOver((Texture)Resources.Load(path));
	}
	public static GUI3D addImage(string path, Rect rect) {
		return new GUI3D((Texture)Resources.Load(path), new Rect(rect));
	}
    public static GUI3DOver addImageOver(string path, Rect rect)
    {
        return new GUI3DOver((Texture)Resources.Load(path), new Rect(rect));
    }
	public static GUI3D addImage (string path,float x, float y,float wigth,float hight) {
		return new GUI3D((Texture)Resources.Load(path), new Rect(x, y, wigth, hight));
	}
    public static GUI3DOver addImageOver(string path,float x, float y, float wigth, float hight)
    {
        return new GUI3DOver((Texture)Resources.Load(path), new Rect(x, y, wigth, hight));
    }
	public static GameObject addGO (string pathLocation) {
		return (GameObject)Object.Instantiate(Resources.Load(pathLocation));
	}
	public static AudioSource addSound (string path) {
		var clip = Resources.Load(path) as AudioClip;
		// Each call adds a new AudioSource to the GUI camera's object rather than reusing one; the
		// clip is null if the path is missing or is not an AudioClip.
		AudioSource audio = GUI3D.GUICamera.transform.gameObject.AddComponent<AudioSource>(); 
		audio.clip = clip;
		return audio;
	}
	public static AudioSource addSound (string path,Transform p) {
		var clip = Resources.Load(path) as AudioClip;
		AudioSource audio = p.gameObject.AddComponent<AudioSource>(); 
		audio.clip = clip;
		return audio;
	}
	/// <summary>
	/// Returns true once, on the frame the mouse is released after a press that began inside gui.
	/// The press shifts gui by jarakGeser on both axes, scaled by Pscale, and the release shifts it
	/// back by the same amount, wherever the pointer is by then. When several buttons are polled in
	/// one frame, the first one under the pointer takes the latch and the rest skip the press.
	/// </summary>
	public static bool onKlickDownSlim(GUI3D gui, int jarakGeser)
	{ 
		if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekan)
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				tombolBerhasilDitekan = true;
				copyGui = gui;
				gui.setPosition(gui.getPosition() + new Vector2(jarakGeser, jarakGeser) * GUI3D.Pscale);
			}
		}
		// Only the element that set the latch can claim the release; if that element stops being
		// polled before release, the latch stays set and no other GUI3D button can be pressed.
		if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekan && gui == copyGui)
		{
			tombolBerhasilDitekan = false;
			gui.setPosition(gui.getPosition() - new Vector2(jarakGeser, jarakGeser) * GUI3D.Pscale);
			return true;
		}
		return false;
	}
    public static bool onKlickDownSlim(GUI3DOver gui, int jarakGeser)
    {
        if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekanOver)
        {
            Rect g2dBounds = gui.get2dBounds();
            if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            {
                tombolBerhasilDitekanOver = true;
                copyGuiOver = gui;
                gui.setPosition(gui.getPosition() + new Vector2(jarakGeser, jarakGeser) * GUI3DOver.Pscale);
            }
        }
        if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekanOver && gui == copyGuiOver)
        {
            tombolBerhasilDitekanOver = false;
            gui.setPosition(gui.getPosition() - new Vector2(jarakGeser, jarakGeser) * GUI3DOver.Pscale);
            return true;
        }
        return false;
    }
	/// <summary>
	/// Same latch cycle as onKlickDownSlim, but the press sets a uniform scale of sizeZoom and the
	/// release sets sizeOriginal, not whatever scale gui had before the press.
	/// </summary>
	public static bool onKlickDownFade(GUI3D gui, float sizeZoom, float sizeOriginal)
	{ 
		if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekan)
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				tombolBerhasilDitekan = true;
				copyGui = gui;
				gui.setScale(scale(sizeZoom));
			}
		}
		if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekan && gui == copyGui)
		{
			tombolBerhasilDitekan = false;
			gui.setScale(scale(sizeOriginal));
			return true;
		}
		return false;
	}
    public static bool onKlickDownFade(GUI3DOver gui, float sizeZoom, float sizeOriginal)
    {
        if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekanOver)
        {
            Rect g2dBounds = gui.get2dBounds();
            if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            {
                tombolBerhasilDitekanOver = true;
                copyGuiOver = gui;
                gui.setScale(scale(sizeZoom));
            }
        }
        if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekanOver && gui == copyGuiOver)
        {
            tombolBerhasilDitekanOver = false;
            gui.setScale(scale(sizeOriginal));
            return true;
        }
        return false;
    }
    /// <summary>
    /// Uses the GUI3DOver latch, as the jarakGeser overload does, so one button of each kind can be
    /// latched at once.
    /// </summary>
    public static bool onKlickDownSlim(GUI3DOver gui)
    {
        if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekanOver)
        {
            Rect g2dBounds = gui.get2dBounds();
            if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            {
                tombolBerhasilDitekanOver = true;
                copyGuiOver = gui;
                gui.setPosition(gui.getPosition() + new Vector2(5, 5) * GUI3DOver.Pscale);
            }
        }
        if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekanOver && gui == copyGuiOver)
        {
            tombolBerhasilDitekanOver = false;
            gui.setPosition(gui.getPosition() - new Vector2(5, 5) * GUI3DOver.Pscale);
            return true;
        }
        return false;
    }
	/// <summary>
	/// Same as the jarakGeser overload with a fixed shift of 5.
	/// </summary>
	public static bool onKlickDownSlim(GUI3D gui)
	{ 
		if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekan)
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				tombolBerhasilDitekan = true;
				copyGui = gui;
				gui.setPosition(gui.getPosition() + new Vector2(5, 5) * GUI3D.Pscale);
			}
		}
		if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekan && gui == copyGui)
		{
			tombolBerhasilDitekan = false;
			gui.setPosition(gui.getPosition() - new Vector2(5, 5) * GUI3D.Pscale);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Reports true only on the frame the button goes down inside gui; it keeps no latch and moves
	/// nothing, so the release frame returns false.
	/// </summary>
	public static bool onKlickDown(GUI3D gui)
	{
		if (Input.GetMouseButtonDown(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				return true;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				return false;
			}
		}
		return false;
	}
	public static bool onKlickDown(GUI3DOver gui)
	{
		if (Input.GetMouseButtonDown(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				return true;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// A press inside gui counts only if the pointer is not also inside expGui, which lets a
	/// control ignore clicks that land on another element over it.
	/// </summary>
	public static bool onKlickDown(GUI3DOver gui,GUI3DOver expGui)
	{
		if (Input.GetMouseButtonDown(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				Rect g2dex = expGui.get2dBounds();
				if (!g2dex.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
				{
					return true;
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				Rect g2dex = expGui.get2dBounds();
				if (!g2dex.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
				{
					return false;
				}
			}
		}
		return false;
	}
	public static bool onKlickDownSlim(GUI3DOver gui,GUI3DOver exceptGui)
	{
		if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekanOver)
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				Rect g2dex = exceptGui.get2dBounds();
				if (!g2dex.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
				{
					tombolBerhasilDitekanOver = true;
					copyGuiOver = gui;
					gui.setPosition(gui.getPosition() + new Vector2(5, 5) * GUI3DOver.Pscale);
				}
			}
		}
		if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekanOver && gui == copyGuiOver)
		{
			tombolBerhasilDitekanOver = false;
			gui.setPosition(gui.getPosition() - new Vector2(5, 5) * GUI3DOver.Pscale);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Like onKlickDownSlim with a fixed shift of 5, except that a press also inside exceptGui
	/// neither latches nor moves gui.
	/// </summary>
	public static bool onKlickDownSlim(GUI3D gui,GUI3D exceptGui)
	{
		if (Input.GetMouseButtonDown(0) && !tombolBerhasilDitekan)
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				Rect g2dex = exceptGui.get2dBounds();
				if (!g2dex.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
				{
					tombolBerhasilDitekan = true;
					copyGui = gui;
					gui.setPosition(gui.getPosition() + new Vector2(5, 5) * GUI3D.Pscale);
				}
			}
		}
		if (Input.GetMouseButtonUp(0) && tombolBerhasilDitekan && gui == copyGui)
		{
			tombolBerhasilDitekan = false;
			gui.setPosition(gui.getPosition() - new Vector2(5, 5) * GUI3D.Pscale);
			return true; 
		}
		return false;
	}
	/// <summary>
	/// Uniform scale vector: scale(1.5f) gives (1.5, 1.5).
	/// </summary>
	public static Vector2 scale(float valueScale) {
		return Vector2.one*valueScale;
	}
	/// <summary>
	/// Drags gui horizontally while the left button is held over it, keeping the grabbed point
	/// under the cursor and leaving y as it is. Example: gui at x 100 first touched at mouse x 130
	/// gives Distance 30, so a mouse at 180 puts gui at 150.
	/// </summary>
	public static void Slide(GUI3D gui){
		if (Input.GetMouseButton(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				if (kenaDeh){
					// Uses the raw mouse x; only y needs flipping, and y is not changed here.
					Distance=Input.mousePosition.x-gui.getPosition().x;
				}
				kenaDeh = false;
				
				var latestSlideValue = new Vector2(
					Input.mousePosition.x-Distance,
						gui.getPosition().y);
				
				// If the pointer leaves the bounds the element stops following, but the offset is
				// kept until the button is released.
				gui.setPosition(latestSlideValue);
				
			}
		}
		// Any release resets the grab, inside the bounds or not, so the next drag takes a fresh offset.
		if (Input.GetMouseButtonUp(0))
		{
			Distance = 0;
			kenaDeh =  true;
		}
	}
	/// <summary>
	/// Same as the GUI3D overload with its own offset and grab flag, so a GUI3D slider and a
	/// GUI3DOver slider do not share state.
	/// </summary>
	public static void Slide(GUI3DOver gui){
		if (Input.GetMouseButton(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
				if (kenaDehOver){
					DistanceOver=Input.mousePosition.x-gui.getPosition().x;
				}
				kenaDehOver = false;
				
				var latestSlideValue = new Vector2(
					Input.mousePosition.x-DistanceOver,
						gui.getPosition().y);
				
				gui.setPosition(latestSlideValue);
				
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			DistanceOver = 0;
			kenaDehOver =  true;
		}
	}
}
