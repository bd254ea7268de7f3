/*
 * Keyboard helpers that add or subtract 1 from the value passed in for each frame an arrow key is
 * held and log the result; the caller must store the returned value to keep it.
 */
using UnityEngine;
public class Tester
{
    private static float arVertical = 0;

	/// <summary>
	/// Debug nudge. Up adds 1 per frame and Down subtracts 1.
	/// </summary>
	public static float arArrowVertical(float posisiAwal){

		if (Input.GetKey(KeyCode.UpArrow)) {posisiAwal +=1;}
		if (Input.GetKey(KeyCode.DownArrow)) {posisiAwal -=1;}
		Debug.Log("vertical "+posisiAwal);
		return posisiAwal;
	}
	public static float arArrowHorizontal(float posisiAwal){
		
		if (Input.GetKey(KeyCode.RightArrow)) {posisiAwal +=1;}
		if (Input.GetKey(KeyCode.LeftArrow)) {posisiAwal -=1;}
		Debug.Log("Horizontal "+posisiAwal);
		return posisiAwal;
	}
}
