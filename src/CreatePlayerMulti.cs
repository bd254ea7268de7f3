using UnityEngine;

/// <summary>
/// Player setup: a button for 2, 3 or 4 players makes the players and starts the game, and one
/// button turns the tutorial on or off.
/// </summary>
public class CreatePlayerMulti : MonoBehaviour {
	
	public GUISkin skinGUI;
	
	/// <summary>
	/// Read by KucingSumputGame.Init. Static, so the choice holds for the next games too.
	/// </summary>
	public static bool tutorialOnOff = true;
	
	void OnGUI(){
		GUI.skin=skinGUI;
		
		// Laid out for a 1280x800 screen and scaled to the camera, as in MenuGame.
		Vector3 scale = new Vector3((float)Camera.main.pixelWidth/1280.0f, (float)Camera.main.pixelHeight/800.0f, 1.0f);
		GUI.matrix = Matrix4x4.TRS(new Vector3(Camera.main.rect.x *Screen.width , 0, 0), Quaternion.identity, scale);
		
		if(GUI.Button(new Rect(490.5f,150,299,118),"2 Players","Menu02")){
			Mulai(2);
		}
		if(GUI.Button(new Rect(490.5f,290,299,118),"3 Players","Menu02")){
			Mulai(3);
		}
		if(GUI.Button(new Rect(490.5f,430,299,118),"4 Players","Menu02")){
			Mulai(4);
		}
		if(GUI.Button(new Rect(490.5f,600,299,118),tutorialOnOff ? "Tutorial On" : "Tutorial Off","Menu07")){
			tutorialOnOff = !tutorialOnOff;
		}
	}
	
	void Mulai(int jumlahPemain){
		Pemain.CreatePlayer();
		Pemain.PlayerCount = jumlahPemain;
		Application.LoadLevel("KucingSumputGame");
	}
}
