/*
 * While the left button is held, moves this object to the mouse point at its current depth in
 * front of the KameraTulang camera.
 */
using UnityEngine;

public class MoveBone : MonoBehaviour
{
	
	public float speed = 100000f;
	private Vector3 targetPos;
	private Camera boneCam;
	
	void Start(){
		boneCam=GameObject.Find("KameraTulang").GetComponent<Camera>();
		targetPos = transform.position;
	}
	// Update is called once per frame
	void Update() {
		if(Input.GetMouseButton(0)){
            float zDistance = (transform.position - boneCam.transform.position).z;
			targetPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, zDistance);
			targetPos = boneCam.ScreenToWorldPoint(targetPos);
		}
		// With speed 100000, t is far above 1 and Lerp clamps it, so the object jumps to the
		// target.
		transform.position = Vector3.Lerp(transform.position, targetPos, speed * Time.deltaTime);
	}
}
