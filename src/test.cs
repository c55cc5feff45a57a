/*
 * Shows single-touch phases on screen. tes holds the latest phase name, and te gains one letter
 * per frame (a began, b moved, c ended, d stationary, e canceled), so a short drag adds "abbc".
 * Any two-finger frame empties te.
 */
using UnityEngine;

public class test : MonoBehaviour {
	public string tes = string.Empty;
	void Start () {

	}


	public string te = "---";
	void Update () {

		if(Input.touchCount == 2){
			te = string.Empty;
		}

		if(Input.touchCount == 1){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				tes = "begin";
				te = (te+"a");}
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				tes = "move";
				te = (te+"b");}
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				tes = "end";
				te = te+"c";}
			if(Input.GetTouch(0).phase == TouchPhase.Stationary){
				tes = "stationary";
				te = te+"d";}
			if(Input.GetTouch(0).phase == TouchPhase.Canceled){
				tes = "cancel";
				te = te+"e";}
			}

	}

	void OnGUI(){
		GUI.Label(new Rect(10, 200, 180, 20), "deltaTime:"+tes);
			GUI.Label(new Rect(10, 220, 180, 20), "deltaTime:"+te);
	}
}
