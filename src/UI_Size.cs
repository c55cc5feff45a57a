using UnityEngine;

/// <summary>
/// Keeps UI elements in proportion to a 1280x752 design screen.
/// </summary>
public class UI_Size : MonoBehaviour {
	
	
	public GameObject[] UI_a;
	public GameObject[] UI_b;
	public Vector2    size = new Vector2(1280,752);
	public Vector3    offest = new Vector2(0,0);
	/// <summary>
	/// Sized again in Start to the number of tagged objects found.
	/// </summary>
	public Vector3[]  initScale = new Vector3[10];
	public Vector3[]  initPosition = new Vector3[10];
	public static string aaaa = "abccde";
	
	void Start ( ) {
	UI_a = GameObject.FindGameObjectsWithTag("UI_S");
	UI_b = GameObject.FindGameObjectsWithTag("UI_M"); 
	initScale = new Vector3[UI_a.Length];
	initPosition = new Vector3[UI_b.Length];
		int i = 0;
		foreach( GameObject UI in UI_a ) {
			initScale[i] = UI.transform.localScale;
			i++;
		}
		int o = 0;
		foreach( GameObject UI in UI_b ) {
			initPosition[o] = UI.transform.position;
			o++;
		}
	}
	
	void Update ( ) {
		// Widths scale by the change in aspect, e.g. 1920x1080 gives 1.778/1.702, about 1.04 times
		// as wide.
		float defaultAspect = size.x/size.y;
		float currentAspect = (float) Screen.width/(float) Screen.height;
		int o = 0;
		foreach( GameObject UI in UI_a ){
			UI.transform.localScale = new Vector3(initScale[o].x*currentAspect/defaultAspect,initScale[o].y,1);
			o++;
		}
	
		GameObject cam = GameObject.Find("Camera_UI");
		// The bottom-left corner of the screen in world space; its mirror image bottomRight pins
		// each "UI_M" object to the bottom-right corner.
		Vector3 bottomLeft = cam.camera.ScreenToWorldPoint(new Vector3(0,0,0));
		Vector3 bottomRight = new Vector3(-bottomLeft.x,bottomLeft.y,0);
		foreach( GameObject UI in UI_b ){
			UI.transform.position = bottomRight;
		}
	
	}
		
}
