using UnityEngine;
public class Tester
{
    private static float arVertical = 0;

	/// <summary>
	/// Debug nudge. Up adds 0.01 per frame but Down subtracts 1, so the steps are not symmetric.
	/// </summary>
	public static float arArrowVertical(float posisiAwal){

		if (Input.GetKey(KeyCode.UpArrow)) {posisiAwal +=0.01f;}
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
