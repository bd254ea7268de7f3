using UnityEngine;

public class GUI3DFx {
	
	/// <summary>
	/// Sets the alpha of gui's material colour: 0 is see-through, 1 solid.
	/// </summary>
	public static void Fade(GUI3D gui, float alpha){
		Color warna = gui.getMaterial().color;
		warna.a = alpha;
		gui.getMaterial().color = warna;
	}
}
