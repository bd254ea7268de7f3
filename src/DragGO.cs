using UnityEngine;

/// <summary>
/// Drags the bone. A press on the bone's collider through the KameraTulang camera starts the drag
/// and lets MoveBone carry the bone. On release the zone is the quarter of the screen under the
/// pointer: top-left 1, bottom-left 2, top-right 3, bottom-right 4, as baseSpot numbers them.
/// </summary>
public class DragGO : MonoBehaviour {
	
	public static bool dragIsOn = false;
	
	private Camera kameraTulang;
	private MoveBone moveBone;
	private Vector3 posisiAwal;
	
	void Start(){
		kameraTulang = GameObject.Find("KameraTulang").GetComponent<Camera>();
		moveBone = GetComponent<MoveBone>();
	}
	
	void Update(){
		RaycastHit hit;
		if(Input.GetMouseButtonDown(0)
		   && Physics.Raycast(kameraTulang.ScreenPointToRay(Input.mousePosition), out hit)
		   && hit.collider.gameObject == gameObject)
		{
			dragIsOn = true;
			posisiAwal = transform.position;
		}
		
		if(Input.GetMouseButtonUp(0) && dragIsOn)
		{
			int zona;
			bool kiri = Input.mousePosition.x < Screen.width / 2f;
			bool atas = Input.mousePosition.y >= Screen.height / 2f;
			if(kiri){zona = atas ? 1 : 2;}
			else {zona = atas ? 3 : 4;}
			
			// The dog's zone and a zone with all three bins found can't take the bone: it goes
			// back to where the drag began.
			if(zona == KucingSumputGame.lastPosAnjing || TongKebuka(zona) == 3)
			{
				transform.position = posisiAwal;
				dragIsOn = false;
			}
			else
			{
				KucingSumputGame.posisiAnjing = zona;
				KucingSumputGame.tulangDropped = true;
			}
		}
		
		// MoveBone snaps the bone to the pointer, so it runs only while a drag is on.
		moveBone.enabled = dragIsOn;
	}
	
	private int TongKebuka(int zona){
		switch(zona)
		{
			case 1: return KucingSumputGame.tongKebukaArea1;
			case 2: return KucingSumputGame.tongKebukaArea2;
			case 3: return KucingSumputGame.tongKebukaArea3;
			default: return KucingSumputGame.tongKebukaArea4;
		}
	}
}
