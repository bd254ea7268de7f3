/*
 * Holds four shared Player objects, all null until CreatePlayer builds them with the names Player
 * 1–4 and zero scores. PlayerCount is not set by this code.
 */
using UnityEngine;

public class Pemain : MonoBehaviour
{
	
	public static Player Player1=null;
	public static Player Player2;
	public static Player Player3;
	public static Player Player4;
	public static int PlayerCount;
	
	//metod buat ngeisi
	public static void CreatePlayer(){
		Player1 = new Player();
		Player2 = new Player();
		Player3 = new Player();
		Player4 = new Player();
		
		Player1.setName("Player 1");
		Player2.setName("Player 2");
		Player3.setName("Player 3");
		Player4.setName("Player 4");
		
		Player1.setScore(0);
		Player2.setScore(0);
		Player3.setScore(0);
		Player4.setScore(0);
	}
}
