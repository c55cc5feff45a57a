/*
 * Lets a press on an Obj or ObjBack collider drag the ObjMove object vertically. HitTest records
 * the hit object, pointer and ObjMove position once per press, and Update turns the mouse offset
 * into a clamped, damped y target. A release clears the pick, but offest is left in place.
 * HitTest_Always raycasts on every held frame for a label. createObj places a "_"-prefixed object
 * under the pointer while OnClick.Create on UI_Camera equals "Begin".
 */
using UnityEngine;

public class UI_UpdateObj : MonoBehaviour {
	/// <summary>
	/// True while waiting for a new press. HitTest clears it after the first hit, so startPos and
	/// tr stay fixed for the rest of the press.
	/// </summary>
	public bool test = true;
	public float SpeedX = 0.01f;
	public float SpeedY = 0.01f;
	public float LimitMinY = -17;
	public float LimitMaxY = 360;
	/// <summary>
	/// Share of the remaining gap to the y target closed each frame.
	/// </summary>
	public float DampingY = 0.25f;
	
	
	
	public RaycastHit hit;
	public Vector3 startPos;
	public float x = 0.0f;
	public float y = 0.0f;
	public Vector3 offest;
	public GameObject MoveObj;
	public Vector3 tr;
	
	public string state;
	public string message;
	
	public GameObject hitObj = null;
	public GameObject hitObj_a = null;
	
	
	public GameObject[] ObjList;
	public Vector3 localScale;
	// Use this for initialization
	void Start () {
		GameObject obj = GameObject.Find("Obj_Size");
		localScale = obj.transform.localScale;
		Vector3 bottomRight = camera.ScreenToWorldPoint(new Vector3(Screen.width,0,-(this.transform.position.z)));
		
		GameObject UI_Obj = GameObject.Find("UI_Grp_Obj");
		// Puts the group's centre half of Obj_Size's x scale in from the screen's right edge, at
		// the world depth given by the camera's z offset.
		UI_Obj.transform.position = new Vector3(bottomRight.x-(localScale.x/2) ,obj.transform.position.y,0);
		tr = UI_Obj.transform.position;
		
		MoveObj = GameObject.Find("ObjMove");
		
		ObjList = GameObject.FindGameObjectsWithTag("Obj");
	}
	
	// Update is called once per frame
	void Update () {
		HitTest();
		HitTest_Always();
		
		foreach( GameObject obj in ObjList)
		{
			if(obj.renderer != null){
				// Quad objects other than the hit one are hidden; other tagged objects keep their
				// renderer state.
				if(hitObj ==obj)
				{
					obj.renderer.enabled = true;
				}
				else if(obj.name =="Quad")
				{
					obj.renderer.enabled = false;	
				}
			}
		}
		if(hitObj != null)
		{
			if(hitObj.tag == "Obj" || hitObj.tag == "ObjBack")
			{
				if(Input.GetMouseButton(0))
				{
					// The offset comes from the mouse position only and is not cleared on release,
					// so ObjMove keeps heading toward the last dragged target.
					offest = Input.mousePosition-startPos;
					state = " mouseDown";
					message = offest.ToString();
				}
			}
		}
		//obj move limit
		Vector3 VFinal = Vector3.Lerp(MoveObj.transform.position,new Vector3(MoveObj.transform.position.x,Mathf.Clamp(tr.y+offest.y,LimitMinY,LimitMaxY),tr.z),DampingY);
		
		MoveObj.transform.position = VFinal;
		createObj();
	}
	void createObj()
	{
		if(GameObject.Find("UI_Camera").GetComponent<OnClick>().Create == "Begin")
		{
			print(hitObj.name);
			
			GameObject Obj = GameObject.Find("_"+hitObj.name);
			Obj.renderer.enabled = true;
			// Mouse z is 0 here, so the z of this point is replaced by Target's z below.
			Vector3 posOBJ = camera.ScreenToWorldPoint(Input.mousePosition);
			Vector3 objA = GameObject.Find("Target").transform.position;
			Obj.transform.position = new Vector3(posOBJ.x,posOBJ.y,objA.z);
			if(GameObject.Find("UI_Camera").GetComponent<OnClick>().tarObj !=null)
			{
				// If OnClick.tarObj is named Car followed by the placed object's name, the placed
				// object is hidden and tarObj is shown in its place.
				if(GameObject.Find("UI_Camera").GetComponent<OnClick>().tarObj.name == "Car"+Obj.name)
				{
					Obj.renderer.enabled = false;
					GameObject.Find("UI_Camera").GetComponent<OnClick>().tarObj.renderer.enabled = true;
				}
			}
		}
	}
	void HitTest()
	{
		if(test == true){
			
			
			if(Input.GetMouseButton(0))
			{
				state = " mouseDown";
				Ray ray = camera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
					hitObj = hit.collider.gameObject;
					startPos = Input.mousePosition;
					tr = MoveObj.transform.position;
					test = false;
				}
			}
			
			if(Input.touchCount ==1)
			{
				state = " down";
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					state = "     move";
					Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
					
					if (Physics.Raycast(ray, out hit))
					{	
						hitObj = hit.collider.gameObject;
						tr = MoveObj.transform.position;
						startPos = Input.mousePosition;
						test = false;
					}
				}
			}
		}
		// Release is handled every frame, whether or not a pick was made.
		if(Input.GetMouseButtonUp(0))
		{
			test = true;
			state = " mouseUp";
			message = string.Empty;
			hitObj = null;
		}
		if(Input.touchCount ==1)
		{
			state = " down";
			if(Input.GetTouch(0).phase ==TouchPhase.Ended)
			{
				state = " end";
				test = true;
				message = string.Empty;
				hitObj = null;
			} 
		}
	}
	/// <summary>
	/// This never touches test, so hitObj_a follows whatever is under the held mouse or a new
	/// touch.
	/// </summary>
	void HitTest_Always()
	{
		//for error detect
		if(Input.GetMouseButton(0))
		{
			state = " mouseDown";
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				hitObj_a = hit.collider.gameObject;
			}
		}
		
		if(Input.touchCount ==1)
		{
			state = " down";
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				state = "     move";
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
				
				if (Physics.Raycast(ray, out hit))
				{	
					hitObj_a = hit.collider.gameObject;
				}
			}
		} 
	}
	
	void OnGUI()
    {   
		// The state and offset labels show only while a pick is held.
		if(hitObj !=null)
		{
			GUI.Label(new Rect(200, 30, 180, 20),message.ToString());
			GUI.Label(new Rect(200, 50, 180, 20),"SelectObj: "+hitObj.name);
			GUI.Label(new Rect(200, 150, 180, 20),state.ToString());
		}
		if(hitObj_a !=null)
		GUI.Label(new Rect(200, 110, 180, 20),"HitTest_UI: "+hitObj_a.name+"@"+hitObj_a.tag);
    }
}
