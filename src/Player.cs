/*
 * Keeps one player's score, name and avatar texture. updateScore adds to the score while setScore
 * replaces it, and the string overload of setAvatarPic loads the texture from Resources.
 */
using UnityEngine;

public class Player
{
	//atribut
	private int score;
	private string nama=string.Empty;
	private Texture pic;
	
	public void updateScore(int addScore){
		score=score+addScore;
	}
	
	public void setScore(int scoreValue){
		score=scoreValue;
	}
	
	public int getScore(){
		return score;
	}
	
	public void setAvatarPic(string picUrl){
		pic=(Texture)Resources.Load(picUrl);
	}

	public void setAvatarPic(Texture tex){
		pic=tex;
	}
	
	public Texture getAvatarPic(){
		return pic;
	}
	
	public void setName(string yourName){
		nama=yourName;
	}
	
	public string getName(){
		return nama;
	}
}
