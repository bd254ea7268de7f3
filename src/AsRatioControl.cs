using UnityEngine;

public class AsRatioControl : MonoBehaviour
{
	public float lebar = 16;
	public float tinggi = 9;
	/// <summary>
	/// Runs once at Start; later window resizes are not followed.
	/// </summary>
	void Start()
	{
		// Set the desired aspect ratio
		float targetaspectRatio = lebar / tinggi;
		
		// Determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / Screen.height;
		
		// Current viewport height should be scaled by this amount
		float scaleheight = windowaspect / targetaspectRatio;
		
		// Obtain camera component so we can modify its viewport
		Camera camera = GetComponent<Camera>();
		
		// If scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f)
		{  
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		}
		else // add pillarbox
		{
			// Example: a 21:9 window gives 1.3125, so the width is about 0.762 with x about 0.119
			// on each side.
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
		}
	}
}
