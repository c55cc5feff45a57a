/*
 * Each frame this picks a UI-tagged object under the held mouse button or under a touch that just
 * began, using a raycast from this object's camera. When the picked object is named B1 to B5, it
 * stores the digit in Scene and shows only the matching sc1 to sc5 renderer. It also shows every
 * Car-tagged renderer for B1 to B3 and hides them for B4 and B5.
 */
using UnityEngine;


public class OnClick : MonoBehaviour
{

	/// <summary>
	/// UI_UpdateObj.createObj reads this and acts only when it equals "Begin"; nothing in this
	/// class changes it.
	/// </summary>
	public string Create = "Waiting";
    public RaycastHit hit;
    public string Scene;
	public GameObject selObj;
	public GameObject tarObj;

    void Update()
	{
		GameObject pressed = null;
		Ray ray;
		
		// This uses the held button, not the press frame, so holding over a button reapplies the
		// same choice every frame.
		if (Input.GetMouseButton(0))
		{
			print("on");
			ray = camera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.collider.tag == "UI")
				{
					pressed = hit.collider.gameObject;
				}
			}
		}
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast(ray, out hit))
				{
					if(hit.collider.tag == "UI")
					{
						pressed = hit.collider.gameObject;
					}
				}
			}
		}
		
		// Both mouse and touch may set pressed in one frame; the touch hit wins because it is
		// checked second.
		if(pressed != null){
			// These objects are looked up by name on every press, so renamed objects stop being
			// switched.
			GameObject sc1 = GameObject.Find("sc1");
			GameObject sc2 = GameObject.Find("sc2");
			GameObject sc3 = GameObject.Find("sc3");
			GameObject sc4 = GameObject.Find("sc4");
			GameObject sc5 = GameObject.Find("sc5");
			if(pressed.name == "B1" ){Scene = "1";sc1.renderer.enabled = true;sc2.renderer.enabled = false;sc3.renderer.enabled = false;sc4.renderer.enabled = false;sc5.renderer.enabled = false;hideCar(true);}
			if(pressed.name == "B2" ){Scene = "2";sc1.renderer.enabled = false;sc2.renderer.enabled = true;sc3.renderer.enabled = false;sc4.renderer.enabled = false;sc5.renderer.enabled = false;hideCar(true);}
			if(pressed.name == "B3" ){Scene = "3";sc1.renderer.enabled = false;sc2.renderer.enabled = false;sc3.renderer.enabled = true;sc4.renderer.enabled = false;sc5.renderer.enabled = false;hideCar(true);}
			if(pressed.name == "B4" ){Scene = "4";sc1.renderer.enabled = false;sc2.renderer.enabled = false;sc3.renderer.enabled = false;sc4.renderer.enabled = true;sc5.renderer.enabled = false;hideCar(false);}
			if(pressed.name == "B5" ){Scene = "5";sc1.renderer.enabled = false;sc2.renderer.enabled = false;sc3.renderer.enabled = false;sc4.renderer.enabled = false;sc5.renderer.enabled = true;hideCar(false);}
			
			print(pressed.name);
		}
	}
	
	/// <summary>
	/// Sets the renderer of every object tagged Car to toggle, so true shows them all and false
	/// hides them all.
	/// </summary>
	void hideCar(bool toggle)
	{
		GameObject[] CarObj = GameObject.FindGameObjectsWithTag("Car");
		foreach(GameObject Obj in CarObj){
			Obj.renderer.enabled = toggle;
		}
	}
	void OnGUI()
    {
    }
}
