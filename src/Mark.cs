/*
 * Routes mouse or single-touch input into three handlers. A press records where it started and
 * where the info panel "Inif_000_d" was, a drag slides that panel vertically, and a release may
 * hide the info objects, run markCheck, and set the Inif camera depth. markCheck raycasts from the
 * main camera for objects tagged "Mark", then from the "Camera_UI" camera for scene-one buttons,
 * and changes the CameraRotation fields in GV. GV.state, a "rot" or "Inif" string, decides whether
 * a release picks marks. Start must run first, because the handlers rely on GV, SW and the cached
 * arrays.
 */
using UnityEngine;

public class Mark : MonoBehaviour {

	public RaycastHit hit;
	public Vector3 a;
	public Vector3 b;
	public Vector3 c;

	public GameObject hitObj;
	public GameObject[] Inifs;
	public GameObject[] Marks;
	public GameObject[] Cars;
	public GameObject CameraUI;
	public GameObject infotext;
	public int scences;
	public CameraRotation GV;
	public ScenesSwitch SW;

	public bool toogleMark = true;



	// Use this for initialization
	void Start () {
		
		GV = Camera.main.gameObject.GetComponent<CameraRotation>();
		SW = GameObject.Find("Scenes").GetComponent("ScenesSwitch") as ScenesSwitch;
		// Copied only once, while markCheck reads GV.scences live.
		scences = GV.scences;

		CameraUI = GameObject.Find("Camera_UI");
		Inifs = GameObject.FindGameObjectsWithTag("Inif");
		// Cached at Start because the mark toggle deactivates these objects, and
		// FindGameObjectsWithTag would no longer find inactive ones.
		Marks = GameObject.FindGameObjectsWithTag("Mark");
		Cars = GameObject.FindGameObjectsWithTag("Car");

		a = new Vector3(0, 0, 0);
		b = new Vector3(0, 0, 0);
		c = new Vector3(0, 0, 0);
		
		infotext = GameObject.Find("Inif_000_d");

		toogleMark = true;
	}
	
	// Update is called once per frame
	void Update () {
		//touch begins
		
		if (Input.touchCount <1) {
			
			// Mouse input is handled only while there are no touches.
			if (Input.GetMouseButtonDown (0))
			{
				UI_Begin(Input.mousePosition);
			}
			if (Input.GetMouseButton (0))
			{
				UI_Stationary(Input.mousePosition);
			}
			if(	Input.GetMouseButtonUp (0))
			{
				UI_Ended(Input.mousePosition);
			}
		}
		// Exactly one touch is handled, and two or more are ignored. Only the Moved phase drags,
		// so a resting finger does not call UI_Stationary.
		if (Input.touchCount == 1) {
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				UI_Begin(Input.GetTouch(0).position);
			}
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				UI_Stationary(Input.GetTouch(0).position);
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				UI_Ended(Input.GetTouch(0).position);
			}
		}
	}

	void UI_Begin(Vector3 touchpos)
	{
		GameObject infotext = GameObject.Find("Inif_000_d");
		
		// a and b keep the press point and the panel position, so dragging moves the panel
		// relative to where it was at the press.
		a = touchpos;
		b = infotext.transform.position;
		
		//阻止超出范围的关闭window`
		if (infotext.renderer.enabled) {
			// With the panel open, the release falls into the "Inif" branch of UI_Ended and
			// returns to "rot" instead of picking marks.
			GV.state = "Inif";
		}
	}

	void UI_Stationary(Vector3 touch)
	{
		GameObject infotext = GameObject.Find("Inif_000_d");
		
		// The panel moves at a fifth of the finger speed and is clamped to y 200 to 432.6. For
		// example, b.y 300 and a drag of 100 gives 320, while a drag of 1000 gives 500, which
		// clamps to 432.6.
		float y = Mathf.Clamp(b.y + (touch.y - a.y) * 0.2f, 200, 200 + 232.6f);
		infotext.transform.position = new Vector3(infotext.transform.position.x, y, infotext.transform.position.z);

	}
	
	void UI_Ended(Vector3 touch)
	{

		//检查终点的位置 如果不是满足要求则消除infotext
		if (Mathf.Abs(touch.y - a.y) < 10)
		{
			foreach (GameObject Inif in Inifs)
			{
				Inif.renderer.enabled = false;
				
				GameObject infotext = GameObject.Find("Inif_000_d");
				if (! infotext.renderer.enabled)
				{
					// When the panel is hidden, it is parked at x 400 and its camera is dropped to
					// depth 0.
					infotext.transform.position = new Vector3(400, 200, infotext.transform.position.z);
					GameObject.Find("Camera_Inif").camera.depth = 0;
				}
			}
		}

		// Marks are picked only in "rot", so the release that closes the info does not also select
		// a mark.
		if (GV.state == "rot") {
			markCheck();
			
			GameObject infotext = GameObject.Find("Inif_000_d");
			if (infotext.renderer.enabled)
			{
				GameObject Inif_mask = GameObject.Find("Inif_mask");
				Inif_mask.renderer.enabled = true;
				
				GameObject Inif_T_mask = GameObject.Find("Inif_T_mask");
				Inif_T_mask.renderer.enabled = true;
				
				GameObject Inif_T_all = GameObject.Find("Inif_T_all");
				Inif_T_all.renderer.enabled = true;
				
				GV.state = "Inif";
			}
		}else if(GV.state == "Inif"){
			GV.state = "rot";
		}
		
		// The Inif camera depth follows the mask: 5 while the mask is shown and 0 otherwise.
		if(GameObject.Find("Inif_mask").renderer.enabled == false)
		{
			GameObject.Find("Camera_Inif").camera.depth = 0;
		}
		else
		{
			GameObject.Find("Camera_Inif").camera.depth = 5;
		}
	}


	void markCheck () {
		//外部mark检测
		Ray ray = Camera.main.ScreenPointToRay(  Input.mousePosition );
		if (Physics.Raycast (ray, out hit)) {
						hitObj = hit.collider.gameObject;
			
						if (hitObj.tag == "Mark") {
				//Marks
				if(hitObj.name.Substring(5) == "Inside")
				{
					GV.target = GameObject.Find("Target2").transform;
					Camera.main.fieldOfView = 35;
					
					GV.distance = 40.0f;
					GV.minDistance = 40f;
					GV.maxDistance = 40f;
					GV.yMinLimit = -10;
					GV.yMaxLimit = 18;
					Camera.main.gameObject.transform.position = GameObject.Find("Target2").transform.position;
					// The return skips the UI raycast below.
					return;
				}else if(hitObj.name.Substring(5) == "Outside")
				{
					GV.target = GameObject.Find("Target").transform;
					SW.InitCameras();
					return;
				}
				else
				{
					GV.state = "Inif";
					// The suffix must match existing "Inif_" and "Inif_T_" objects, because
					// GameObject.Find returns null otherwise.
					GameObject Inif_child = GameObject.Find ("Inif_" + hitObj.name.Substring (5)); 
					Inif_child.renderer.enabled = true;
					GameObject Inif_T_child = GameObject.Find ("Inif_T_" + hitObj.name.Substring (5)); 
					Inif_T_child.renderer.enabled = true;
					GameObject Inif_mask = GameObject.Find ("Inif_mask"); 
			
					Inif_mask.renderer.enabled = true;
					
					GameObject Inif_T_mask = GameObject.Find ("Inif_T_mask"); 
					
					Inif_T_mask.renderer.enabled = true;
				}
				
			}
			
		}


		//UI检测
		Ray ray_ui = CameraUI.camera.ScreenPointToRay( Input.mousePosition );
		// This reuses the hit field. It runs after any Mark hit that did not return.
		if (Physics.Raycast (ray_ui, out hit)) {
			hitObj = hit.collider.gameObject;
			
			if(GV.scences == 1)
			{
				//UI Button   Cars_
				if (hitObj.name == "Cars_outside") {
					
					Camera.main.fieldOfView = 45;
					
					GV.target = GameObject.Find("Target").transform;
					SW.InitCameras();
					GV.y = 0f;
					
					GV.yMinLimit = 0;
					GV.yMaxLimit = 25;
					GV.state = "rot";
					
					Vector3 v = GameObject.Find("Target").transform.position;
					
					// The camera is placed 500 units along z from Target, with zero rotation,
					// while needDamping is false.
					GV.needDamping = false;
					Camera.main.gameObject.transform.position = new Vector3(v.x,v.y,v.z+500);
					Camera.main.gameObject.transform.rotation = Quaternion.Euler (new Vector3(0f, 0f, 0f));
					GV.needDamping = true;
				}else if (hitObj.name == "Cars_inside"){
					GV.target = GameObject.Find("Target2").transform;
					Camera.main.fieldOfView = 35;
					
					GV.distance = 40.0f;
					GV.minDistance = 40f;
					GV.maxDistance = 40f;
					GV.yMinLimit = -10;
					GV.yMaxLimit = 18;
					Camera.main.gameObject.transform.position = GameObject.Find("Target2").transform.position;
				}else if(hitObj.name == "Cars_ToggleInfos"){
					//off or active info 
					GameObject infotext = GameObject.Find("Inif_000_d");
					// The info toggle shows the panel at x 0 with camera depth 5, or hides it at x
					// 400 with depth 0.
					if(! infotext.renderer.enabled)
					{
						infotext.renderer.enabled = true;
						infotext.transform.position = new Vector3(0, 200, infotext.transform.position.z);
						GameObject.Find("Camera_Inif").camera.depth = 5;
					}else
					{
						infotext.renderer.enabled = false;
						GameObject.Find("Camera_Inif").camera.depth = 0;
						infotext.transform.position = new Vector3(400, 200, infotext.transform.position.z);
					}
					
					
				}
				// This is a separate if, so it is also checked after the branches above.
				// toogleMark records whether the marks are currently active.
				if(hitObj.tag == "UI_Mark" || (hitObj.name == "Cars_ToggleMarks"))
				{
					//off or active mark
					
					if(toogleMark)
					{
						foreach(GameObject Mark in Marks){
							Mark.active = false;
						}
						toogleMark = false;
					}else
					{
						foreach(GameObject Mark in Marks){
							Mark.active = true;
						}
						toogleMark = true;
					}
				}
			}
		}
	}
		


}
