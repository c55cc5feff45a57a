/*
 * Runs a drag-and-drop parts panel, but only while the main camera's CameraRotation reports
 * scences 3. A press raycasts through the UI camera to pick a Pic item or the Re_back strip, and
 * dragging slides the strip horizontally through Stop. Once the pointer has moved more than 3
 * pixels from the press, a picked Pic's matching Car object is shown and carried under the
 * pointer. Hovering it over a CarCollider with the same name code snaps it there. On release,
 * UI_Ended sends every Car object that is off its slot back to that slot.
 */
using UnityEngine;


public class UI_Rebulit : MonoBehaviour {

	/// <summary>
	/// This is the world-space pointer displacement from the press point to the current point,
	/// measured on the UI camera at the strip's depth.
	/// </summary>
	public Vector3 disPos;
	/// <summary>
	/// Strip position captured at press. While dragging, Stop is set to this plus disPos.x, so the
	/// strip follows the pointer horizontally.
	/// </summary>
	public Vector3 PosA_obj = Vector3.zero;
    public Vector3 PosA_mouse = Vector3.zero;

    public Vector3 PosB_mouse = Vector3.zero;

    public Vector3 PosC_mouse = Vector3.zero;

    //zoom data
    public float TempC = 0.0f;
	
	public string state ="mouseUp";
	public string message = string.Empty;
	public string[] ms = new string[10];
	//scroll
	public bool show = true;
	public GameObject CameraUI;

	//UI
	
	public Vector3 Pos_St;
	/// <summary>
	/// On release, the strip x is pulled back to Pos_Ed.x if it is below it and to Pos_St.x if it
	/// is above it.
	/// </summary>
	public Vector3 Pos_Ed;
	/// <summary>
	/// Target position for the strip; only its x is written into Re_back's position, at the end of
	/// every Update.
	/// </summary>
	public Vector3 Stop;
	public Vector3 TouchPos;
	public float speed = 1;
	public float tt;
	
	public GameObject hitOjb;
	public GameObject selOjb;
	/// <summary>
	/// X gap between the picked item and the pointer, set in Move_soliderTest and used once in
	/// Update, which then resets it to zero.
	/// </summary>
	public float offes;
	
	public bool audioPlay=true;
	
	
	public GameObject hitObjCar;
	public GameObject hitObjUI;
	public bool SoliderCheck;
	
	public GameObject solidObj;
	public GameObject solidHig;
	/// <summary>
	/// The Car object currently carried. Move_Obj_dis_move sets it, and Move_soliderTest and
	/// Move_matchObj then use it.
	/// </summary>
	public GameObject babala;
	
	public int scences;
	/// <summary>
	/// CameraRotation component on the main camera; its scences value gates Update, and this class
	/// writes its state.
	/// </summary>
	public CameraRotation GV;


	/// <summary>
	/// Requires objects named Camera_UI, Re_back and img_hig, plus a CameraRotation on the main
	/// camera.
	/// </summary>
	void Start () {
		CameraUI = GameObject.Find("Camera_UI");
		GV = Camera.main.gameObject.GetComponent<CameraRotation>();
		scences = GV.scences;
		
		Time.timeScale = 1;
		solidObj = GameObject.Find("Re_back");
		solidHig = GameObject.Find("img_hig");
		
		PosA_obj=solidObj.transform.position;
		Stop = solidObj.transform.position;
		
		

	}
	
//===========Raycast Touch and Find Obj===========
	void getHitObject()
	{
		

		audioPlay=true;
		PosA_mouse = TouchPos;	
		PosA_obj=solidObj.transform.position;

		// Picking is skipped while the strip sits 100 or more units to the right of Stop.
		if(solidObj.transform.position.x-Stop.x<100)
		{
				Ray ray = CameraUI.camera.ScreenPointToRay(PosA_mouse);
				RaycastHit[] hits = Physics.RaycastAll( ray, 100);
				foreach(RaycastHit hit in hits)
				{
					if(hit.collider.gameObject.name == "Re_back")
					{


						GV.state = "Rebulit_sel";
						
					}
						// Each Pic hit replaces hitOjb and moves the img_hig highlight just in
						// front of it (z minus 0.01), so with several Pic hits the last one
						// returned wins.
						if(hit.collider.gameObject.tag == "Pic")
						{
							GV.state = "Rebulit_sel";
							hitOjb = hit.collider.gameObject;
							solidHig.transform.position = new Vector3(hitOjb.transform.position.x,hitOjb.transform.position.y,hitOjb.transform.position.z-0.01f);


					}
				}
				
					// A Pic whose renderer is off is dropped from the pick; Move_Obj_dis_move
					// turns that renderer off once carrying starts.
					if(hitOjb != null)
					{
						if(!hitOjb.renderer.enabled)
						{
							hitOjb = null;
						}
					}
		}

	}
//====================================	
	void Move_soliderTest()
	{	
		SoliderCheck = false;
		Ray ray = CameraUI.camera.ScreenPointToRay(TouchPos);
		RaycastHit[] hits = Physics.RaycastAll( ray, 100);
		foreach(RaycastHit hit in hits)
		{
			// The pointer is back over the strip. This sets SoliderCheck so Move_Obj_dis_move
			// won't carry anything this frame. If a car is being carried, its Pic is shown again
			// and the car's child renderers hidden.
			if(hit.collider.gameObject.name == "Re_back")
			{
				SoliderCheck = true;
				GV.state = "Rebulit_sel";
				if(hitOjb != null &&babala!=null)
				{
						hitOjb.renderer.enabled = true;
						Vector3 objUiPos = CameraUI.camera.ScreenToWorldPoint(TouchPos);
						Vector3 objSolidPos = hitOjb.transform.position;
						offes = objSolidPos.x - objUiPos.x;

						// For a Pic named img_001, Substring(4,3) gives 001, so this fetches the
						// Car object whose name starts with V_001.
						GameObject VOBJ = matchNameObj("V_"+hitOjb.name.Substring(4,3));
						Transform[] chObj = VOBJ.GetComponentsInChildren<Transform>();
						foreach(Transform g in chObj)
						{
							if(g.tag !="Car")
							g.renderer.enabled = false;
						}

				}

			}
			hitObjUI=hit.collider.gameObject;
		}
	}
//====================================
	GameObject matchNameObj(string t)
	{
		 GameObject[] objWithTag = GameObject.FindGameObjectsWithTag("Car");
		foreach(GameObject obj in objWithTag)
		{

			// Compares only the first five characters and returns the first match in tag order, or
			// null if none match.
			if(obj.name.Substring(0,5)==t)
			{

				return obj;
			}
		}
		return null;
	}
//====================================
	void showRefObj(string s)
	{
		// Shows the child renderers of CarCollider objects whose first five characters equal s and
		// hides those of all the others; the tagged roots are not touched.
		GameObject[] objWithTag = GameObject.FindGameObjectsWithTag("CarCollider");
		foreach(GameObject obj in objWithTag)
		{
			if(obj.name.Substring(0,5)==s)
			{
				Transform[] chObj = obj.GetComponentsInChildren<Transform>();
				foreach(Transform g in chObj)
				{
					if(g.tag !="CarCollider")
						g.renderer.enabled = true;
				}
			}else
			{
				Transform[] chObj = obj.GetComponentsInChildren<Transform>();
				foreach(Transform g in chObj)
				{
					if(g.tag !="CarCollider")
						g.renderer.enabled = false;
				}
			}
		}

	}
//====================================
void hideRefObj()
	{
		GameObject[] objWithTag = GameObject.FindGameObjectsWithTag("CarCollider");
		foreach(GameObject obj in objWithTag)
		{
			Transform[] chObj = obj.GetComponentsInChildren<Transform>();
			foreach(Transform g in chObj)
			{
				if(g.tag !="CarCollider")
					g.renderer.enabled = false;
			}
		}
	}
//====================================
	void switchWheel(GameObject sel)
	{
		// Leaves the selected wheel out, sends the other two back to their slots hidden, and shows
		// their img_ icons again.
		GameObject Sobj1 = GameObject.Find("V_001_Wheel_A");
		GameObject Cobj1 = GameObject.Find("img_001");
		
		GameObject Sobj2 = GameObject.Find("V_002_Wheel_B");
		GameObject Cobj2 = GameObject.Find("img_002");
		
		GameObject Sobj3 = GameObject.Find("V_003_Wheel_C");
		GameObject Cobj3 = GameObject.Find("img_003");
		
		if(sel.name == "V_001_Wheel_A")
		{
			hideObj(Sobj2);
			hideObj(Sobj3);
			Cobj2.renderer.enabled = true;
			Cobj3.renderer.enabled = true;
		}
		if(sel.name == "V_002_Wheel_B")
		{
			hideObj(Sobj1);
			hideObj(Sobj3);
			Cobj1.renderer.enabled = true;
			Cobj3.renderer.enabled = true;
		} 
		if(sel.name == "V_003_Wheel_C")
		{
			hideObj(Sobj1);
			hideObj(Sobj2);
			Cobj1.renderer.enabled = true;
			Cobj2.renderer.enabled = true;
		}
	}
//====================================
	void hideObj(GameObject obj)
	{
		// Slot name swaps the leading V for C, so V_002_Wheel_B returns to C_002_Wheel_B.
		GameObject slot = GameObject.Find("C"+obj.name.Substring(1));
		obj.transform.position = slot.transform.position;
		
		Transform[] chObj = obj.GetComponentsInChildren<Transform>();
		foreach(Transform g in chObj)
		{
			if(g.tag != obj.tag)
			g.renderer.enabled = false;
		}
		
	}
//====================================
	void Move_Obj_dis_move()
	{
		// Carrying happens only when the pointer is off the strip this frame.
		if(SoliderCheck == false)
		{
				// Freezing Stop at the strip's current position keeps the strip from following the
				// drag while a car is carried.
				Stop = solidObj.transform.position;
				
				if(hitOjb != null)
				{
					if(hitOjb.tag == "Car")
					{
						babala = hitOjb;
					} else {
						babala = matchNameObj("V_"+hitOjb.name.Substring(4,3));

						

						switchWheel(babala);
						showRefObj("C_"+hitOjb.name.Substring(4,3));
					}
					Transform[] chObj = babala.GetComponentsInChildren<Transform>();
					foreach(Transform g in chObj)
					{
						if(g.tag !="Car"){
							g.renderer.enabled = true;

					 	    if(hitOjb.tag =="Pic")
							{
							hitOjb.renderer.enabled = false;
							}
						}
					}
					
					// Using the camera-to-target distance as screen depth places the carried
					// object at the same distance from the main camera as GV.target.
					float distance = Vector3.Distance(Camera.main.transform.position,GV.target.position);
					
					Vector3 vectorCar = Camera.main.ScreenToWorldPoint(new Vector3(PosB_mouse.x,PosB_mouse.y,distance ));
					babala.transform.position = vectorCar;	
									
									print("carsssss");
				}
		}
	}
//====================================
	void Move_matchObj(){
				Ray ray = Camera.main.ScreenPointToRay(TouchPos);
				RaycastHit[] hits = Physics.RaycastAll( ray, 1000);
				foreach(RaycastHit hit in hits)
				{
						hitObjCar = hit.collider.gameObject;
						// The collider's code is characters 2 to 4 of its name, so a collider
						// whose name starts C_001 accepts the object picked from img_001.
						if(hitOjb != null && hitObjCar.tag=="CarCollider" && hitOjb.name.Substring(4,3) == hitObjCar.name.Substring(2,3))
						{
							babala.transform.position = hitObjCar.transform.position;
							hideRefObj();	
						}
				}
	}
//====================================
	void Update()
	{
		// Every other step, including release handling, is skipped outside scences 3.
		if(GV.scences != 3)return;
		
		message = string.Empty;
		hitObjCar = null;
		hitObjUI = null;
		
		Vector3 ScreenSpace = base.transform.TransformPoint(solidObj.transform.position);

			if(Input.touchCount ==0 )
			{
				if(Input.GetMouseButtonDown(0))
				{
					TouchPos = Input.mousePosition;
					if(GV.scences==3)
					{getHitObject();}
				}

			
				if(Input.GetMouseButton(0))
				{
				//UI
					TouchPos = Input.mousePosition;
					
					PosB_mouse = TouchPos;
					
				
					// The UI camera's depth is the negated z of ScreenSpace, so both points lie on
					// the same plane and their difference is a pure pointer shift.
					disPos =(CameraUI.camera.ScreenToWorldPoint(new Vector3(PosB_mouse.x,PosB_mouse.y,-ScreenSpace.z)))-
					(CameraUI.camera.ScreenToWorldPoint(new Vector3(PosA_mouse.x,PosA_mouse.y,-ScreenSpace.z)));


					Stop =new Vector3(PosA_obj.x+disPos.x,PosA_obj.y,PosA_obj.z);

					// The 3-pixel threshold separates a tap, which only picks, from a drag.
					if(Vector3.Distance(PosA_mouse ,PosB_mouse)>3 && GV.scences==3)
						{
								Move_soliderTest();
								Move_Obj_dis_move();
							
								Move_matchObj();
						}
						

				}
					

					
					if(Input.GetMouseButtonUp(0))
					{
						UI_Ended();
					}
			}
				
			if(Input.touchCount ==1)
			{
				// Unlike the mouse branch, the drag code below runs on every frame a single touch
				// is down, including the Began frame.
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					state = "down";
			
						TouchPos = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0 );
						if(GV.scences==3)
						getHitObject();

						
				}
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						TouchPos = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0 );
					}
					PosB_mouse = TouchPos;
					
					disPos =(CameraUI.camera.ScreenToWorldPoint(new Vector3(PosB_mouse.x,PosB_mouse.y,-ScreenSpace.z)))-
					(CameraUI.camera.ScreenToWorldPoint(new Vector3(PosA_mouse.x,PosA_mouse.y,-ScreenSpace.z)));
					
					Stop =new Vector3(PosA_obj.x+disPos.x,PosA_obj.y,PosA_obj.z);

					if(Vector3.Distance(PosA_mouse ,PosB_mouse)>3&&GV.scences==3 )
						{
							
								Move_soliderTest();
								Move_Obj_dis_move();
								Move_matchObj();
						}
				if(Input.GetTouch(0).phase ==TouchPhase.Ended)
				{
					UI_Ended();
	
				}
			}
			///obj
			if(!Input.GetMouseButton(0))
			{
				// With the button up, the strip springs back inside Pos_Ed.x..Pos_St.x, the pick
				// is released and the camera state returns to rot.
				if(solidObj.transform.position.x>Pos_St.x)
				{
					Stop = new Vector3(Pos_St.x,PosA_obj.y,PosA_obj.z);
				}
				
				if(solidObj.transform.position.x<Pos_Ed.x)
				{
					Stop = new Vector3(Pos_Ed.x,PosA_obj.y,PosA_obj.z);
				}
				hitOjb = null;
				GV.state = "rot";
			}

			
			// solidHig is moved onto hitOjb only while it is picked; a release above has cleared it.
			if(offes !=0){
				// Shifts the strip target by the pick's x offset once, then clears offes.
				Stop = solidObj.transform.position-new Vector3(offes,0,0);
				if(hitOjb != null)
				solidHig.transform.position = new Vector3(hitOjb.transform.position.x,hitOjb.transform.position.y,hitOjb.transform.position.z-0.01f);
				offes = 0;
			}
			
			// Only x changes; the strip's y and z are kept.
			solidObj.transform.position = new Vector3(Stop.x,solidObj.transform.position.y,solidObj.transform.position.z);
		
	}
//====================================	
	void UI_Ended()
	{
		
				// Every Car object not exactly at its C-named slot is moved back to the slot, its
				// img_ icon (from name characters 2 to 4) is shown, and its child renderers are
				// hidden.
				GameObject[] objWithTag = GameObject.FindGameObjectsWithTag("Car");
				foreach(GameObject obj in objWithTag)
				{
					GameObject slot = GameObject.Find("C"+obj.name.Substring(1));
					
					if(obj.transform.position != slot.transform.position)
					{
						GameObject.Find("img_"+obj.name.Substring(2,3)).renderer.enabled = true;
						obj.transform.position = slot.transform.position;
						
						Transform[] chObj = obj.GetComponentsInChildren<Transform>();
						foreach(Transform g in chObj)
						{
							if(g.name !=obj.name)
							g.renderer.enabled = false;
						}
					}
					
				}
				print("fuckkk");
				 // Clears any reference outlines left from showRefObj.
				 hideRefObj();	
				
	}
}
