using UnityEngine;

public class GUI3DCreator {
	
	/// <summary>
	/// Places gui at screen pixel x,y (from the top-left), sets its depth and a uniform scale, and
	/// adds its collider when collider is true.
	/// </summary>
	public static void SetGUI(GUI3D gui, float x, float y, float depth, float scale, bool collider){
		gui.setPosition(x,y);
		gui.setDepth(depth);
		gui.setScale(Simplify.scale(scale));
		if(collider){
			gui.AddCollider(true);
		}
	}
}
