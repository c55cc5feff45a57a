/*
 * In scene 0 only, shows a turntable view of the car. It picks one of 35 textures from the drag
 * value x and puts that texture on the shared Car_Rool material. GV.car_360 names the image set
 * and picks the size and position of Inif_000_b. A UIState of "b" resets x and is acknowledged by
 * setting it to "a".
 */
using UnityEngine;

public class CarRool : MonoBehaviour {
	
	public 	float x;
	public Vector3 TouchPos;
	public float SpeedX;
	public string a;
	public CameraRotation GV;
	
	void Start () {
		x = 10;
		GV   = Camera.main.gameObject.GetComponent<CameraRotation>();
	}
	
	void Update () {
		if( GV.scences != 0 ){ return; }
		GameObject Inif_000_b = GameObject.Find("Inif_000_b");
		if ( GV.car_360 == "s00" ) {
			if ( GV.UIState == "b"	) {
				// x = 2 gives (2+360000)%35+1 = 28, so "s00" restarts on image 28. Other sets
				// restart at x = 10, which is image 01.
				x = 2f;
				GV.UIState = "a";
			}
			Inif_000_b.transform.localScale = new Vector3(305.9635f,229,0); 
			Inif_000_b.transform.position   = new Vector3(0,981,-7);
		}else{
			if ( GV.UIState == "b"	) {
				x = 10;
				GV.UIState = "a";
			}
			Inif_000_b.transform.localScale = new Vector3(305.9635f,184.45f,0); 
			Inif_000_b.transform.position   = new Vector3(0,998.7094f,-7);
		}
		if ( Input.touchCount< 1 && Input.GetMouseButton(0) ) {
			x = x+(Input.GetAxis("Mouse X")*Time.deltaTime*SpeedX*10);
		}
		if(Input.touchCount == 1){//touch one
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
			Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
				// Rounding to whole steps means a move whose scaled delta is under 0.5 leaves x
				// unchanged.
				x = x + Mathf.Round((deltaPos.x*Time.deltaTime*SpeedX));
			}
		}
		
		//LoadImg
		int intX = (Mathf.FloorToInt(x)+360000)%35+1;
		// Adding 360000 keeps the sum positive while x is above -360000, because % in C# gives
		// negative remainders for negative input; intX then runs from 1 to 35. Example: x = 10.7
		// floors to 10, 360010 % 35 = 0, so intX is 1, padded below to "01".
		a = intX.ToString();
		if( intX < 10 ){
		a = "0"+intX.ToString();
		}
		Texture t = Resources.Load(GV.car_360+a) as Texture;
		print(t.name);
		Material m = Resources.Load("Car_Rool") as Material;
		m.SetTexture("_MainTex",t);
	}
}
