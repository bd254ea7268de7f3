/*
 * Fills the given array in place with distinct random integers from min up to, not including, max.
 */
using UnityEngine;

public class Maths {

    public Maths() {
    }

	//Random array yang nilainya tidak duplikat
	public static int[] randomArrayNotDuplicate(int min, int max, int[] data) {
		int temp = 0;
		// Max is never drawn, so prefilled slots never match; a data.Length above max - min loops
		// forever.
		for(int i=0; i<data.Length; i++) {
			data[i] = max;
		}
		
		for(int i=0; i<data.Length; i++) {
			bool duplicate = false;
			temp = Random.Range(min, max);
			for(int j=0; j<data.Length; j++) {
				
				if(data[j] == temp) {
					duplicate=true;
					break; 
				}
			}
			
			if(duplicate) {
				i--;
			}
			else {
				data[i] = temp;
			}
		}
		
		return data;
	}
    
}
