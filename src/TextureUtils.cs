/*
 * Per-pixel operations on Color arrays; each writes into and returns the array it was given
 * (bottomPixels for Paste), and the second array must be at least as long.
 */
using UnityEngine;

public class TextureUtils {

	public static Color[] Colorize(Color[] pixels, Color tint)
	{
		var output = pixels;
		for (var i = 0; i < pixels.Length; i++)
		{
			pixels[i].r -= (1- tint.r);
			pixels[i].g -= (1- tint.g);
			pixels[i].b -= (1- tint.b);
		}
		return output;
	}

	public static Color[] Mask(Color[] pixels, Color[] maskPixels)
	{
		var output = pixels;
		for (var i = 0; i < pixels.Length; i++)
		{
			output[i].a = maskPixels[i].a;
			if (output[i].a <= 0) output[i] = Color.clear;

		}
		return output;
	}

	public static Color[] Paste(Color[] topPixels, Color[] bottomPixels)
	{
		var output = bottomPixels;

		for (var i = 0; i < bottomPixels.Length; i++)
		{
			var c1 = bottomPixels[i];
			var c2 = topPixels[i];
			// Blends by the top pixel's alpha: alpha 0 keeps the bottom pixel, alpha 1 takes the
			// top one.
			output[i] = Color.Lerp(c1, c2, c2.a);
		}

		return output;
	}
}
