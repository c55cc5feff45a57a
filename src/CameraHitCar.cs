/*
 * Tracks what the player presses through this camera and passes it to the OnClick component on
 * UI_Camera as tarObj, unless its tag is "Car". Each frame Update clears tarObj, lets
 * HitTest_Always update the hit, then publishes the hit again. OnGUI shows the hit's name.
 */
using UnityEngine;

public class CameraHitCar : MonoBehaviour {

	
	public bool 	test = true;
	public float 	SpeedX = 0.01f;
	public float 	SpeedY = 0.01f;
	public float 	LimitMinY = -17;
	public float 	LimitMaxY = 360;
	public float DampingY = 0.25f;

	public 	RaycastHit	hit;
	public 	Vector3 	startPos;
	public 	float 		x;
	public	float 		y;
	public 	Vector3		offest;
	public  Vector3		tr;
	public  string		state;
	public  string 		message;
	public  GameObject 	hitObj_a;
	public  Vector3		localScale;
	void Start () {
			hitObj_a = null;
	}
	void Update () {
	// tarObj is cleared first so it stays null whenever nothing is pressed. On a release frame
	// HitTest_Always has already dropped the hit, so tarObj is null then too.
	GameObject.Find("UI_Camera").GetComponent<OnClick>().tarObj = null;
	HitTest_Always();
		if ( hitObj_a != null ) {
			if ( hitObj_a.tag != "Car" ) {
				GameObject.Find("UI_Camera").GetComponent<OnClick>().tarObj = hitObj_a;
			}
		}
	}
	
	void HitTest_Always () {
		// A held mouse raycasts every frame, so the hit follows the cursor. A touch raycasts only
		// on the frame it begins.
		if (Input.GetMouseButton(0)) {
			state = " mouseDown";
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray,out hit)) {
				hitObj_a = hit.collider.gameObject;
			}
        }
		if(Input.touchCount == 1){
			state = " down";
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				state = "     move";
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast (ray,out hit)) {
					hitObj_a = hit.collider.gameObject;
				}
			}
		}
		// A release clears the hit taken above in the same frame.
		if (Input.GetMouseButtonUp(0)) {
			state = " mouseUp";
			test = true;
			message = string.Empty;
			hitObj_a = null;
		}
		if(Input.touchCount == 1){
			state = " down";
			if(Input.GetTouch(0).phase == TouchPhase.Ended) {
				state = " end";
			test = true;
			message = string.Empty;
			hitObj_a = null;
			}
		}
	}
	void OnGUI() {
		if ( hitObj_a != null ) {
			GUI.Label(new Rect(200, 90, 180, 20), "HitTest_Car: " + hitObj_a.name);
		}
	}
}
