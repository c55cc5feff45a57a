/*
 * Rotates this object from drags and moves the main camera along z from the scroll wheel or a
 * pinch. Mouse and one-finger drags add to yaw x and pitch y, and pitch is clamped to
 * yMinLimit..yMaxLimit. Every frame the rotation eases toward the target by DampingRotation, and
 * camera z eases toward the clamped distance by DampingScale.
 */
using UnityEngine;

public class Rotation_Obj : MonoBehaviour {

	public Transform target;
	public float distance = -10.0f;

	public float minDistance = -800.0f;

	public float SpeedX = 50.0f;
	public float SpeedY = 50.0f;
	public float SpeedS = 50.0f;
	public float SpeedM = 10.0f;

	public float x = 0.0f;
	public float y = 0.0f;
	
	public float yMinLimit = -50.0f;
	public float yMaxLimit = 0.0f;
	
	public bool needDamping = true;
	public float DampingRotation = 0.05f;
	public float DampingScale = 0.05f;
	public float DampingMove = 0.05f;
	public float tempDistance = 0.0f; 
	
	public string state = " Start!";
	/// <summary>
	/// With minDistance -800 and this default of 0, the clamp in Update keeps distance within
	/// -800..0.
	/// </summary>
	public float maxDistance = 0.0f;
	public float xx;
	public float yy;
	public float DistanceLerp;
	public Quaternion rotation1;
	public GameObject par;
	
	void Start () {
		par = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		//single touch
		if(Input.touchCount < 1) {
			if (Input.GetMouseButton(0)) {
				// Mouse deltas get an extra factor of ten that touch deltas do not, and touch
				// steps are also rounded to whole units.
				x += Input.GetAxis("Mouse X") * Time.deltaTime * SpeedX * 10;
				y += Input.GetAxis("Mouse Y") * Time.deltaTime * SpeedY * 10;
				y = Mathf.Clamp (y, yMinLimit, yMaxLimit);
			} 
			if(Input.GetAxis("Mouse ScrollWheel") != 0){
				distance -= Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime * SpeedS * 10;
			}
		}
		if (Input.touchCount == 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				Vector2 move = Input.GetTouch(0).deltaPosition;
				x+= Mathf.Round(move.x * Time.deltaTime * SpeedX );
				y+= Mathf.Round(move.y * Time.deltaTime * SpeedY );
			}

			// Pitch limits apply to a one-finger drag here and to a mouse drag above.
			y = Mathf.Clamp (y, yMinLimit, yMaxLimit);
		}	
		//double touch
		if (Input.touchCount != 2) {
			// This is reset whenever two fingers aren't down, so the first pinch frame only
			// records a baseline instead of jumping by the whole finger spread.
			tempDistance = 0.0f;
		}
		if(Input.touchCount==2){

			Vector2 finger1 = Input.GetTouch(0).position;
			Vector2 finger2 = Input.GetTouch(1).position;

			//Zoom
			if(Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) {
				// A spread change counts only if it exceeds 0.2 after scaling. With SpeedS 50, a
				// spread going from 100 to 104 pixels adds 4*50 = 200 to distance.
				if(tempDistance > 0 && Mathf.Abs((Vector2.Distance(finger1, finger2) - tempDistance) * SpeedS) > 0.2f) {
					distance += (Vector2.Distance(finger1, finger2) - tempDistance) * SpeedS;
				}
				tempDistance = Vector2.Distance(finger1, finger2);
			}			
		}
		
		//Rotation
		transform.rotation = Quaternion.Lerp(transform.rotation,  Quaternion.Euler(y, 0, 0)*Quaternion.Euler(0, -x, 0), DampingRotation);

		//Scale
		distance = Mathf.Clamp (distance, minDistance, maxDistance);

		// The current camera z is fed back in, so each frame closes a fixed share of the gap. With
		// DampingScale 0.05, going from -100 toward -10 gives -100 + 0.05*90 = -95.5.
		DistanceLerp = Mathf.Lerp (Camera.main.transform.position.z, distance, DampingScale);


		Camera.main.transform.position = new Vector3(0, 0, DistanceLerp);
	}
}
