/*
 * Sizes UI_Grp from this camera's bottom-left world corner against a 1024x768 reference. It then
 * multiplies each UI-tagged object's x scale by the group's y/x scale ratio, and shows screen size
 * and txt as labels.
 */
using UnityEngine;

public class UI_SCALE : MonoBehaviour {
	
	public Vector3 UI_Original = new Vector3(1024,768,0);
	public Vector3 UI_Original_Obj = new Vector3(150,600,0);
	public string txt;
	private Vector3 tr;
	private GameObject[] ObjList;
	// Use this for initialization
	void Start () {
		
		ObjList = GameObject.FindGameObjectsWithTag("UI");
		//調整齒輪UI大小
		Vector3 bottomLeft = this.camera.ScreenToWorldPoint(new Vector3(0,0,0));
		GameObject UI_G = GameObject.Find("UI_Grp");
		UI_G.transform.localScale = new Vector3(-bottomLeft.x/UI_Original.x*2	,-bottomLeft.y/UI_Original.y*2,1);
		
		foreach(GameObject obj in ObjList)
		{
			obj.transform.localScale = new Vector3(obj.transform.localScale.x/UI_G.transform.localScale.x*UI_G.transform.localScale.y,obj.transform.localScale.y,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI()
    {    
		GUI.Label(new Rect(10, 10, 180, 20),new Vector2(Screen.width,Screen.height).ToString());
		GUI.Label(new Rect(200, 30, 180, 20),txt);
    }
}
