/*
 * Draws the main menu, with two buttons laid out for 1280×800 and scaled to the camera. The play
 * button starts four 0.6 s tweens that move four named cat planes from their start points to their
 * end points through the Move callbacks, and the last tween's completion loads
 * CreatePlayerMultiplayer in the background. The other button opens Credits, and holding Escape
 * returns to Opening.
 */
using UnityEngine;

public class MenuGame : MonoBehaviour {
		
	public GUISkin skinGUI;
	
	Vector3 kucingItemBase;
	Vector3 kucingPutihBase;
	Vector3 kucingKuningBase;
	Vector3 kucingNdutBase;
	
	Vector3 kucingItemTo;
	Vector3 kucingPutihTo;
	Vector3 kucingKuningTo;
	Vector3 kucingNdutTo;
	
	void Start(){
		//awal
		kucingItemBase = new Vector3(13.96377f,8.229123f,.0230542f);
		kucingPutihBase = new Vector3(-14.80552f,-8.143849f,.02054192f);
		kucingKuningBase = new Vector3(-14.9193f,8.524874f,.0216381f);
		kucingNdutBase = new Vector3(14.28625f,-7.585705f,.02163667f);
		
		//tujuan
		kucingItemTo = new Vector3(23.89974f,16.5664f,.02305266f);
		kucingPutihTo = new Vector3(-20.76807f,-13.91027f,.02054179f);
		kucingKuningTo = new Vector3(-21.68049f,13.35091f,.0216376f);
		kucingNdutTo = new Vector3(20.91958f,-16.46752f,.02163535f);
	}
	
	void Update(){
		if(Input.GetKey(KeyCode.Escape))
			Application.LoadLevel("Opening");
	}
	
	void OnGUI(){
		GUI.skin=skinGUI;
		
		Vector3 scale;
		float	orgWidth = 1280.0f;
		float	orgHeight = 800.0f;
		scale.x=(Camera.main.pixelWidth/orgWidth);
		scale.y=(Camera.main.pixelHeight/orgHeight);
		scale.z = 1.0f;
		// Each axis is camera pixels divided by the layout size. On a 640×400 camera the scale is
		// 0.5, so a button at (440,440) draws at (220,220), shifted right by the viewport's x
		// offset.
		GUI.matrix = Matrix4x4.TRS(new Vector3(Camera.main.rect.x *Screen.width , 0, 0), Quaternion.identity, scale);
		
		if(GUI.Button(new Rect(440,440,299,118),string.Empty,"Menu02")){
			iTween.ValueTo(gameObject,iTween.Hash("from",kucingItemBase,"to",kucingItemTo,"time",0.6f,"onupdate","Move1","easetype","easeInExpo"));
			iTween.ValueTo(gameObject,iTween.Hash("from",kucingPutihBase,"to",kucingPutihTo,"time",0.6f,"onupdate","Move2","easetype","easeInExpo"));
			iTween.ValueTo(gameObject,iTween.Hash("from",kucingKuningBase,"to",kucingKuningTo,"time",0.6f,"onupdate","Move3","easetype","easeInExpo"));
			// All four tweens last 0.6 s, so only the last one needs the oncomplete that leaves
			// the scene.
			iTween.ValueTo(gameObject,iTween.Hash("from",kucingNdutBase,"to",kucingNdutTo,"time",0.6f,"onupdate","Move4","easetype","easeInExpo","oncomplete","GoToNext","oncompletetarget",gameObject));
		}
		if(GUI.Button(new Rect(540,570,299,118),string.Empty,"Menu07")){
			Application.LoadLevel("Credits");
		}
	}
	
	/// <summary>
	/// iTween calls this on each step with the interpolated value, and the plane is looked up by
	/// name on every call. The tween already holds its own copy of the end Vector3, so overwriting
	/// the field here does not change its path.
	/// </summary>
	void Move1(Vector3 moveVector){
		kucingItemTo = moveVector;
		GameObject.Find("KucingItemPlane").transform.position = kucingItemTo;
	}
	
	void Move2(Vector3 moveVector){
		kucingPutihTo = moveVector;
		GameObject.Find("KucingPutihPlane").transform.position = kucingPutihTo;
	}
	
	void Move3(Vector3 moveVector){
		kucingKuningTo = moveVector;
		GameObject.Find("KucingKuningPlane").transform.position = kucingKuningTo;
	}
	
	void Move4(Vector3 moveVector){
		kucingNdutTo = moveVector;
		GameObject.Find("KucingNdutPlane").transform.position = kucingNdutTo;
	}
	
	void GoToNext(){
		Application.LoadLevelAsync("CreatePlayerMultiplayer");
	}
}
