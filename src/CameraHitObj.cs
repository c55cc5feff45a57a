/*
 * Raycasts from this camera on a held mouse or a touch that begins, and uses the result to set
 * OnClick.Create on UI_Camera. Update writes "Waiting" each frame, runs HitTest_Always, then
 * writes "Begin" only while the pressed object's tag is neither "ObjBack" nor "Obj". Mouse-up or
 * touch-end clears the hit, and OnGUI shows the hit's name and tag.
 */
using UnityEngine;

public class CameraHitObj : MonoBehaviour {
	
	
	public bool 	test = true;
	public float 	SpeedX = 0.01f;
	public float 	SpeedY = 0.01f;
	public float 	LimitMinY = -17;
	public float 	LimitMaxY = 360;
	public float 	DampingY = 0.25f;

	public 	RaycastHit	hit;
	public 	Vector3 	startPos;
	public 	float 		x;
	public	float 		y;
	public 	Vector3		offest;
	public  Vector3		tr;
	public  string		state;
	public  string 		message;
	/// <summary>
	/// The object under the current press, or null between presses.
	/// </summary>
	private GameObject 	hitObj_b;
	public 	Vector3		localScale;
	public 	GameObject 	cube;
	void Start () {
	}
	void Update () {
	GameObject.Find("UI_Camera").GetComponent<OnClick>().Create = "Waiting";
	HitTest_Always();
		if ( hitObj_b != null ) {
			// Pressing on nothing leaves Create at "Waiting". A release does too, because the hit
			// is cleared before this check.
			if ( hitObj_b.tag != "ObjBack" && hitObj_b.tag != "Obj" ) {
				GameObject.Find("UI_Camera").GetComponent<OnClick>().Create = "Begin";
				}
		}
	}
	void HitTest_Always () {
		if (Input.GetMouseButton(0)) {
			state = " mouseDown";
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray,out hit)) {
				hitObj_b = hit.collider.gameObject;
			}
        }
		if(Input.touchCount == 1){
			state = " down";
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				state = "     move";
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast (ray,out hit)) {
					hitObj_b = hit.collider.gameObject;
				}
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			state = " mouseUp";
			test = true;
			message = string.Empty;
			hitObj_b = null;
		}
		if(Input.touchCount == 1){
			state = " down";
			if(Input.GetTouch(0).phase == TouchPhase.Ended) {
				state = " end";
			test = true;
			message = string.Empty;
			hitObj_b = null;
			}
		}
	}
	void OnGUI() {
		if ( hitObj_b != null ) {
			GUI.Label(new Rect(200, 70, 250, 20), "HitTest_Obj: " + hitObj_b.name+"#"+hitObj_b.tag);
		}
	}
}
