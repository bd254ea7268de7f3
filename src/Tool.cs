/*
 * Runtime helpers for placing GUI3D and GUI3DOver elements by hand and logging the numbers to put
 * in code. findLocationGui and findScaleGui are polled every frame: a press inside the element
 * starts a drag, the drag moves or scales it, and the release ends it. Each helper uses one static
 * flag shared by both of its overloads. The logged position is the offset from the screen centre
 * divided by GUI3D.Pscale, the inverse of Simplify.position. The remaining methods count calls,
 * log values and keep key-driven totals in static fields that persist between calls.
 */
using UnityEngine;
public class Tool
{
    private static int thisLooping;
    public static string report;
    private static bool guiHandleLocation;
    private static bool guiHandleScale;
    private static bool runToLoop=true;
    private static Vector2 positionFirstMouseDownOnScale;
    private static float flScale;
    private static float flBtnH;
    private static float flBtnV;
    public static void findLocationGui(GUI3D gui)
	{
		//untuk mendapatkan koordinat gui
		if (Input.GetMouseButtonDown(0))
		{
			Rect g2dBounds = gui.get2dBounds();
			if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
			{
                cekDebug("Posisi OK");
                guiHandleLocation = true;
			}
		}
		// A press and a release in the same frame set and clear the flag in one call, so the
		// element does not move.
		if (Input.GetMouseButtonUp(0) && guiHandleLocation )
		{
                
            guiHandleLocation = false;
		}
        if (guiHandleLocation)
        {
                // While dragging, the element is placed at the mouse, with y flipped to count down
                // from the top.
                gui.setPosition(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
            // Example: on a 1920 by 1080 screen, an element at (1060, 440) logs (100, -100)
            // divided by Pscale.
            report ="posisi gui : " +((gui.getPosition()-new Vector2(Screen.width/2,Screen.height/2))/GUI3D.Pscale);
            Debug.Log(report);
        }
        // Arrow keys nudge by 0.1 per frame held, drag or no drag; Down adds to y because y grows
        // downward in this frame.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            gui.setPosition(gui.getPosition().x+0.1f,gui.getPosition().y);
            Debug.Log("posisi gui : " + ((gui.getPosition() - new Vector2(Screen.width / 2, Screen.height / 2)) / GUI3D.Pscale));
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            gui.setPosition(gui.getPosition().x-0.1f, gui.getPosition().y);
            Debug.Log("posisi gui : " + ((gui.getPosition() - new Vector2(Screen.width / 2, Screen.height / 2)) / GUI3D.Pscale));
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            gui.setPosition(gui.getPosition().x, gui.getPosition().y+0.1f);
            Debug.Log("posisi gui : " + ((gui.getPosition() - new Vector2(Screen.width / 2, Screen.height / 2)) / GUI3D.Pscale));
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            gui.setPosition(gui.getPosition().x, gui.getPosition().y-0.1f);
            Debug.Log("posisi gui : " + ((gui.getPosition() - new Vector2(Screen.width / 2, Screen.height / 2)) / GUI3D.Pscale));
        }
	}
    public static void findLocationGui(GUI3DOver gui)
    {
        //untuk mendapatkan koordinat gui
        if (Input.GetMouseButtonDown(0))
        {
            Rect g2dBounds = gui.get2dBounds();
            if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            {
                guiHandleLocation = true;
            }
        }
        if (Input.GetMouseButtonUp(0) && guiHandleLocation)
        {

            guiHandleLocation = false;
        }
        if (guiHandleLocation)
        {
            gui.setPosition(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
            Debug.Log("posisi gui : " + ((gui.getPosition() - new Vector2(Screen.width / 2, Screen.height / 2)) / GUI3D.Pscale));
        }
    }
    public static void cekLoop() {
        // Counts calls only until stopCekLoop runs; nothing in this class turns counting back on.
        if (runToLoop) { thisLooping++; }
    }
    /// <summary>
    /// Logs the count, resets it to 0 and switches counting off.
    /// </summary>
    public static void stopCekLoop() {
        runToLoop = false;
        Debug.Log("Total perulangan adalah : " + thisLooping + "x");
        thisLooping = 0;
    }
    public static void cekDebug(System.Object obj)
    {
        Debug.Log("test at " + Time.time + " :" + obj);
    }
    public static void cekLokasi(GUI3D gui) {
        Debug.Log("posisi gui : " + gui.getPosition());
    }
    /// <summary>
    /// While dragging, the scale is the squared distance from the press point divided by 1000. That
    /// gives 0 on the press frame, 2.5 after a 50-pixel drag and 10 after 100. The log line is the
    /// matching setScale call, ready to copy.
    /// </summary>
    public static void findScaleGui(GUI3D gui)
    {
        //untuk mendapatkan scale gui
        if (Input.GetMouseButtonDown(0))
        {
            Rect g2dBounds = gui.get2dBounds();
            if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            {
                positionFirstMouseDownOnScale = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                guiHandleScale = true;
            }
        }
        if (Input.GetMouseButtonUp(0) && guiHandleScale)
        {

            guiHandleScale = false;
        }
        if (guiHandleScale)
        {
            flScale = (new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) - positionFirstMouseDownOnScale).sqrMagnitude / 1000;
            cekDebug("gui.setScale(Simplify.scale(" + flScale + "))");
            gui.setScale(Vector2.one * flScale);
        }
    }
    public static void findScaleGui(GUI3DOver gui)
    {
        //untuk mendapatkan scale gui
        if (Input.GetMouseButtonDown(0))
        {
            Rect g2dBounds = gui.get2dBounds();
            if (g2dBounds.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            {
                positionFirstMouseDownOnScale = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                guiHandleScale = true;
            }
        }
        if (Input.GetMouseButtonUp(0) && guiHandleScale)
        {

            guiHandleScale = false;
        }
        if (guiHandleScale)
        {
            flScale = (new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) - positionFirstMouseDownOnScale).sqrMagnitude / 1000;
            cekDebug("gui.setScale(Simplify.scale(" + flScale + "))");
            gui.setScale(Vector2.one * flScale);
        }
    }
	/// <summary>
	/// The totals live in static fields and change by valueMove for each frame a key is held, with
	/// no frame-time factor; both getters log both totals.
	/// </summary>
	public static float GetValueVertical(float valueMove){
		if (Input.GetKey(KeyCode.W)) {flBtnV +=valueMove;}
		if (Input.GetKey(KeyCode.S)) {flBtnV -=valueMove;}
		Debug.Log("Move on ("+flBtnH+","+flBtnV+")");
		return flBtnV;
	}
	public static float GetValueHorizontal(float valueMove){
		if (Input.GetKey(KeyCode.D)) {flBtnH +=valueMove;}
		// D increases and A decreases the total, as Right does in Tester.arArrowHorizontal.
		if (Input.GetKey(KeyCode.A)) {flBtnH -=valueMove;}
		Debug.Log("Move on ("+flBtnH+","+flBtnV+")");
		return flBtnH;
	}
}
