using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shuffle() for a list: every order equally likely, drawn with UnityEngine.Random, in place.
/// </summary>
public static class ListExtensions {
	
	public static void Shuffle<T>(this IList<T> list){
		for(int i=list.Count-1; i>0; i--){
			int j = Random.Range(0,i+1);
			T temp = list[i];
			list[i] = list[j];
			list[j] = temp;
		}
	}
}
