using UnityEngine;

public class GUI3DEvent {
	
	/// <summary>
	/// True on the frame mouse button 0 is released when a ray from GUI3D.GUICamera through the
	/// pointer hits gui's collider first.
	/// </summary>
	public static bool OnClick(GUI3D gui){
		RaycastHit hit;
		if(Input.GetMouseButtonUp(0) && Physics.Raycast(GUI3D.GUICamera.ScreenPointToRay(Input.mousePosition), out hit)){
			return hit.collider == gui.getCollider();
		}
		return false;
	}
}
