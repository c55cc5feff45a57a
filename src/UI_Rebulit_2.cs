/*
 * Runs the scene 3 rebuild screen. It has a horizontal strip "Re_back" of part pictures tagged
 * "Pic", seen through Camera_UI, and car parts named "V_nnn_…" that fit into collider slots named
 * "C_nnn_…". Update sends mouse or single-touch input to UI_Began, UI_Stationary and UI_Ended.
 * Dragging either slides the strip through Stop or, away from the strip, carries the matching part
 * under the main camera and snaps it onto the collider with the same number. On release, parts
 * left away from their slot are sent back, and a quick second click on a picture installs its part
 * directly.
 */
using UnityEngine;

public class UI_Rebulit_2 : MonoBehaviour {
	
	public  float      speed   = 1;
	public  string     state   = "mouseUp";
    public  string     message = string.Empty;
    public  string[]   ms = new string[10];			
	/// <summary>
	/// Time of the last release; UI_Began compares it with the next press to spot a double click.
	/// </summary>
	public 	float ttt;
	public  Vector3    tttpos;
	/// <summary>
	/// Time of the last qualifying press on a picture. Update hides CheckTimes 0.5 s after it.
	/// </summary>
	public  float      ctime;
	public  string     note;
	public  Vector3    disPos;
	public  GameObject CameraUI;

    /// <summary>
    /// Strip position at press time; drag offsets are added to its x.
    /// </summary>
    public  Vector3    PosA_obj=new Vector3(0,0,0);
    public  Vector3    PosA_mouse=new Vector3(0,0,0);
    public  Vector3    PosB_mouse=new Vector3(0,0,0);
    public  Vector3    PosC_mouse=new Vector3(0,0,0);
	
	/// <summary>
	/// Pos_St.x is the upper bound and Pos_Ed.x the lower bound for the strip once the button is
	/// up. Neither is assigned in this class.
	/// </summary>
	public  Vector3    Pos_St;
	public  Vector3    Pos_Ed;
	/// <summary>
	/// Target strip position. It is rewritten during drags and copied onto the strip only while
	/// SW.op4 is true.
	/// </summary>
	public  Vector3    Stop;
	
	public 	Vector3 TouchPos;

	public bool show = true;
	
	public bool audioPlay = true;
	
	public float tt;

	public float offes;
	
	/// <summary>
	/// The picture pressed, or null when nothing draggable was hit or after a release.
	/// </summary>
	public GameObject hitOjb;
	public GameObject selOjb;
	public GameObject hitObjCar;
	/// <summary>
	/// True while the drag ray is over the strip; the carried part does not follow the pointer
	/// then.
	/// </summary>
	public bool SoliderCheck;
	public GameObject solidObj;
	public GameObject solidHig;
	
	/// <summary>
	/// The part being carried, found from the picture's number.
	/// </summary>
	public GameObject babala;
	
	public int scences;
	public CameraRotation GV;
	public ScenesSwitch SW;
	public HigScore HS;
	/// <summary>
	/// The last picture pressed, used for the double-click install. It is reset to the object
	/// "None" rather than null.
	/// </summary>
	public GameObject imagess;
	public bool clickTest;


	
	/// <summary>
	/// Needs scene objects "None", "Camera_UI", "Scenes", "Re_back" and "img_hig", plus a
	/// CameraRotation on the main camera.
	/// </summary>
	void Start () {
		imagess   = GameObject.Find("None");
		CameraUI  = GameObject.Find("Camera_UI");
		GV        = Camera.main.gameObject.GetComponent<CameraRotation>();
		SW        = GameObject.Find("Scenes").GetComponent("ScenesSwitch")   as ScenesSwitch;
		HS        = GameObject.Find("Scenes").GetComponent("HigScore")       as HigScore;
		scences   = GV.scences;
		Time.timeScale = 1;
		solidObj = GameObject.Find("Re_back");
		solidHig = GameObject.Find("img_hig");

		// Stop starts at the strip's own position, so the strip does not jump before the first
		// drag.
		PosA_obj = solidObj.transform.position;
		Stop     = solidObj.transform.position;
	}
	
	/// <summary>
	/// Sends a part to its slot by name: "V_001_Wheel_A" loses its first character to find
	/// "C_001_Wheel_A", then the part's children are hidden.
	/// </summary>
	public void hideObj ( GameObject obj ) {
		GameObject slot = GameObject.Find("C"+obj.name.Substring(1) );
		obj.transform.position = slot.transform.position;
		ObjView(obj,false);
	}
	
	/// <summary>
	/// Wheels A, B and C exclude each other: picking one sends the other two to their slots and
	/// shows their pictures again. Any other part changes nothing.
	/// </summary>
	public void switchWheel ( GameObject sel ) {
		GameObject A = GameObject.Find("V_001_Wheel_A");
		GameObject imgA = GameObject.Find("img_001");
		
		GameObject B = GameObject.Find("V_002_Wheel_B");
		GameObject imgB = GameObject.Find("img_002");

		GameObject C = GameObject.Find("V_003_Wheel_C");
		GameObject imgC = GameObject.Find("img_003");

		if ( sel.name == "V_001_Wheel_A" ) {
			hideObj(B);imgB.renderer.enabled = true;
			hideObj(C);imgC.renderer.enabled = true;
		}
		if ( sel.name == "V_002_Wheel_B" ) {
			hideObj(A);imgA.renderer.enabled = true;
			hideObj(C);imgC.renderer.enabled = true;
		}
		if ( sel.name == "V_003_Wheel_C" ) {
			hideObj(A);imgA.renderer.enabled = true;
			hideObj(B);imgB.renderer.enabled = true;
		}
	}
	/// <summary>
	/// Switches the renderers of descendants whose tag differs from the root's. The root, which
	/// GetComponentsInChildren also returns, keeps its state. Each such child must have a renderer.
	/// </summary>
	public void ObjView (GameObject DisObj , bool test ){
		foreach(Transform Obj in DisObj.GetComponentsInChildren<Transform>()){
			if ( Obj.tag != DisObj.tag ) {
				Obj.renderer.enabled = test;
			}
		}
	}
	/// <summary>
	/// Uses the same visibility rule as ObjView, and also fills every material slot of each
	/// affected child with the Resources material Mat.
	/// </summary>
	public void ObjView_Ref (GameObject DisObj , bool test , string Mat){
		foreach(Transform Obj in DisObj.GetComponentsInChildren<Transform>()){
			if ( Obj.tag != DisObj.tag ) {
				Obj.renderer.enabled = test;
				Material[] materials = new Material[Obj.renderer.materials.Length];
				for(int i=0;i<materials.Length;i++){
					materials[i] = Resources.Load(Mat) as Material;
				}
				for(int i=0;i<Obj.renderer.materials.Length;i++){
					Obj.renderer.materials = materials;
				}
			}
		}
	}
	/// <summary>
	/// Returns the first "Car"-tagged object whose name starts with t (for example "V_015"), or
	/// null. Each such name needs at least five characters.
	/// </summary>
	public GameObject Get_obj_With_Img( string t ) {
		GameObject[] objSet = GameObject.FindGameObjectsWithTag("Car");
		foreach(GameObject tarObj in objSet){
			if ( tarObj.name.Substring(0,5) == t ) {
				return tarObj;
			}
		}
		return null;
	}
	/// <summary>
	/// Same lookup among "CarCollider" objects, for "C_nnn" prefixes.
	/// </summary>
	public GameObject Get_obj_With_Img_C( string t ) {
		GameObject[] objSet = GameObject.FindGameObjectsWithTag("CarCollider");
		foreach(GameObject tarObj in objSet){
			if ( tarObj.name.Substring(0,5) == t ) {
				return tarObj;
			}
		}
		return null;
	}
	public void setMat ( string obj,string mat ){
		GameObject s = GameObject.Find(obj);
		foreach( Transform part in s.GetComponentsInChildren<Transform>() ){
			if( part.tag != s.tag ){
				Material[] materials = new Material[part.renderer.materials.Length];
				for(int i=0;i<materials.Length;i++){
					materials[i] = Resources.Load(mat) as Material;
				}
				for(int i=0;i<part.renderer.materials.Length;i++){
					part.renderer.materials = materials;
				}
			}
		}	
	}
	/// <summary>
	/// Goes through pictures whose renderer is off, which marks their part as taken. Characters 4–6
	/// of the picture name give the number, so "img_015" leads to "V_015" and "C_015". With test
	/// true each taken part shows and its collider hides; otherwise the listed doors, lights and
	/// body pieces switch to their colliders while other parts stay visible. Every collider handled
	/// here gets Car_TRAN.
	/// </summary>
	public void ViewMat( bool test ){
		GameObject[] imgs = GameObject.FindGameObjectsWithTag("Pic");
		foreach(GameObject im in imgs){
			if( im.renderer.enabled != true){
				GameObject obj = Get_obj_With_Img("V_"+im.name.Substring(4,3));
				GameObject Ref = Get_obj_With_Img_C("C_"+im.name.Substring(4,3));
				if ( test ) {
					ObjView(obj,true);
					ObjView(Ref,!test);
				}else{
					if ( obj.name == "V_015_DoorA" || obj.name == "V_016_DoorB" || obj.name == "V_017_DoorC" ||
						 obj.name == "V_018_DoorD" || obj.name == "V_019_LightA" || obj.name == "V_020_LightB" ||
						 obj.name == "V_021_LightC" || obj.name == "V_022_LightD" || obj.name == "V_023_CarFront" || 
						 obj.name == "V_024_CarBack" || obj.name == "V_013_CarSurface" || obj.name == "V_012_CarInside" || 
						 obj.name == "V_025_BackChongdian"
						){
						ObjView(obj,false);
						ObjView(Ref,true);
					}else{
						ObjView(obj,true);
						ObjView(Ref,false);
					}
				}
				setMat(Ref.name,"Car_TRAN");
			}
		}
	}
	/// <summary>
	/// Shows each collider whose name starts with s and gives it the Car_Ref material.
	/// </summary>
	public void showRefObj( string s ) {
		GameObject[] objSet = GameObject.FindGameObjectsWithTag("CarCollider");
		foreach(GameObject tarObj in objSet){
			if ( tarObj.name.Substring(0,5) == s ) {
				ObjView_Ref(tarObj,true,"Car_Ref");
			}
		}
	}
	/// <summary>
	/// Hides every collider except the eight doors and body pieces listed.
	/// </summary>
	public void hideRefObj( ) {
		GameObject[] objSet = GameObject.FindGameObjectsWithTag("CarCollider");
		foreach(GameObject tarObj in objSet){
			if ( tarObj.name != "C_015_DoorA" && tarObj.name != "C_016_DoorB" && tarObj.name != "C_017_DoorC" &&
				 tarObj.name != "C_018_DoorD" && tarObj.name != "C_023_CarFront" && tarObj.name != "C_024_CarBack" &&
				 tarObj.name != "C_013_CarSurface" && tarObj.name != "C_012_CarInside" 
				) {
				ObjView(tarObj,false);
			}
		}
	}
	
	/// <summary>
	/// Press handler. It stores the press point and strip position for UI_Stationary, then checks
	/// every Camera_UI hit within 100 units. A picture becomes both imagess and hitOjb and moves
	/// img_hig onto it, slightly nearer in z. A picture that is already hidden stays in imagess but
	/// is dropped from hitOjb, so it cannot be dragged a second time.
	/// </summary>
	public void getHitObject ( Vector3 TouchPos ) { //Touch down
		audioPlay = true;
		PosA_mouse = TouchPos;
		PosA_obj = solidObj.transform.position;
		Ray ray = CameraUI.camera.ScreenPointToRay( PosA_mouse );
		RaycastHit[] rhs = Physics.RaycastAll( ray , 100 );
		foreach( RaycastHit rh in rhs ){
			if ( rh.collider.gameObject.name == "Re_back" ) {
				GV.state = "Rebulit_sel";
			}
			if ( rh.collider.gameObject.tag == "Pic" ) {
			GV.state = "Rebulit_sel";
			imagess = rh.collider.gameObject;
			hitOjb = rh.collider.gameObject ;
			solidHig.transform.position = new Vector3( hitOjb.transform.position.x,solidHig.transform.position.y,hitOjb.transform.position.z-0.01f );
			}
		}
		if ( hitOjb != null && hitOjb.renderer.enabled != true ){
		hitOjb = null;
		}
	}
	/// <summary>
	/// Sets SoliderCheck while the drag is over the strip. If a part is being carried, dragging
	/// back over the strip shows its picture again and hides the part. offes holds the picture's x
	/// offset from the pointer.
	/// </summary>
	public void Move_soliderTest( Vector3 TouchPos ){
		SoliderCheck = false;
		Ray ray = CameraUI.camera.ScreenPointToRay( TouchPos );
		RaycastHit[] rhs = Physics.RaycastAll( ray , 100 );
		foreach( RaycastHit rh in rhs ){
			if ( rh.collider.gameObject.name == "Re_back" ) {
				SoliderCheck = true;
				GV.state = "Rebulit_sel";
				if ( hitOjb != null  && babala != null ) {
				hitOjb.renderer.enabled = true;
				Vector3 mousePos = CameraUI.camera.ScreenToWorldPoint (TouchPos);
				Vector3 objPos = hitOjb.transform.position;
				offes = objPos.x - mousePos.x;
				GameObject j = Get_obj_With_Img("V_"+hitOjb.name.Substring(4,3));
				ObjView( j,false );
				}
			}
		}
	}
	
	/// <summary>
	/// Runs only away from the strip. Fixing Stop at the strip's current x keeps the strip still
	/// while a part is dragged. A pressed picture is hidden and replaced by its part: rival wheels
	/// go to their slots, the collider is highlighted, and the part is placed under the pointer at
	/// the camera's distance from GV.target.
	/// </summary>
	public void Move_Obj_dis_move (){
		if ( SoliderCheck != true ) { 
			Stop = solidObj.transform.position;
			if ( hitOjb != null ) {
				if ( hitOjb.tag == "Car" ) {
					babala = hitOjb;
				}else if( hitOjb.tag == "Pic" ){
					hitOjb.renderer.enabled = false;
					babala = Get_obj_With_Img("V_"+hitOjb.name.Substring(4,3));
					ObjView(babala,true);
					switchWheel(babala);
					showRefObj("C_"+hitOjb.name.Substring(4,3));
				}

				float distance = Vector3.Distance(Camera.main.transform.position, GV.target.position);
				Vector3 world = Camera.main.ScreenToWorldPoint(new Vector3(PosB_mouse.x,PosB_mouse.y,distance));
				babala.transform.position = world;
			}
		}
	}
	/// <summary>
	/// Checks every main-camera hit within 1000 units. A "CarCollider" whose characters 2–4 match
	/// the picture's number (for example "C_015_DoorA" for "img_015") catches the carried part,
	/// which snaps onto it before checkTrans rebuilds what is visible.
	/// </summary>
	public void Move_matchObj ( Vector3 TouchPos ){
		Ray ray = Camera.main.ScreenPointToRay(TouchPos);
		RaycastHit[] rhs = Physics.RaycastAll( ray , 1000 );
		foreach( RaycastHit rh in rhs ){
			hitObjCar = rh.collider.gameObject;
			if( hitOjb != null ){
				//MatchC
				if ( hitObjCar.tag == "CarCollider" && hitOjb.name.Substring(4,3) == hitObjCar.name.Substring(2,3) ){
					babala.transform.position = hitObjCar.transform.position;
					checkTrans(babala);
				}
			}
		}
	}
	/// <summary>
	/// Runs in scene 3 only, and the mouse is read only when there are no touches. While CheckTimes
	/// is visible, a press still reaches UI_Began, but dragging and release are skipped.
	/// </summary>
	void Update ( ) {
		if ( GV.scences != 3 ) return;
		if ( Time.time - ctime > 0.5f ) {
			GameObject.Find("CheckTimes").renderer.enabled = false;
		}
		// Its z gives UI_Stationary the depth for converting screen points to world points.
		Vector3 localpos = transform.TransformPoint (solidObj.transform.position);
			hitObjCar = null;
				if(Input.touchCount < 1){
					if (Input.GetMouseButtonDown(0)) {  UI_Began(Input.mousePosition) ; }
					if ( GameObject.Find("CheckTimes").renderer.enabled ) return;
					if (Input.GetMouseButton(0)) {
						UI_Stationary(Input.mousePosition, localpos) ;
					}
					if (Input.GetMouseButtonUp(0)) {
						UI_Ended(Input.mousePosition);
						tttpos = Input.mousePosition;
					}
				}
				if(Input.touchCount == 1){//touch down
					if(Input.GetTouch(0).phase == TouchPhase.Began){
					UI_Began(Input.GetTouch(0).position); 
					}
					if ( GameObject.Find("CheckTimes").renderer.enabled ) return;
					if(Input.GetTouch(0).phase == TouchPhase.Moved) {
						UI_Stationary(Input.GetTouch(0).position, localpos);
					}
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						UI_Ended(Input.GetTouch(0).position);
						tttpos = Input.GetTouch(0).position;
					}
				}
		// With the button up, the strip's target is clamped: beyond Pos_St.x it goes back to
		// Pos_St.x, below Pos_Ed.x to Pos_Ed.x. The pick and the camera state are reset as well.
		if ( !Input.GetMouseButton(0) ){
			if ( solidObj.transform.position.x > Pos_St.x ) {
				Stop = new Vector3(Pos_St.x,PosA_obj.y,PosA_obj.z);
			}
			if ( solidObj.transform.position.x < Pos_Ed.x ) {
				Stop = new Vector3(Pos_Ed.x,PosA_obj.y,PosA_obj.z);
			}
			hitOjb = null;
			GV.state = "rot";
		}
		if ( SW.op4 == true ) {
			solidObj.transform.position = new Vector3(Stop.x,solidObj.transform.position.y,solidObj.transform.position.z );
		}
	}
	
	/// <summary>
	/// Drag handler. The pointer's travel since the press is measured in Camera_UI world space, and
	/// only its x moves the strip. Example: press where x maps to 2.0, drag to 2.6, strip starting
	/// at 5, gives Stop.x 5.6. The three calls must stay in this order, because the strip test
	/// decides whether the part moves and the match needs babala.
	/// </summary>
	public void UI_Stationary (Vector3 TouchPos , Vector3 worldPos){
		PosB_mouse = TouchPos;

		disPos = CameraUI.camera.ScreenToWorldPoint(new Vector3( PosB_mouse.x, PosB_mouse.y, -worldPos.z ) ) -
				 CameraUI.camera.ScreenToWorldPoint(new Vector3( PosA_mouse.x, PosA_mouse.y, -worldPos.z ) );

		Stop = new Vector3( PosA_obj.x+disPos.x, PosA_obj.y , PosA_obj.z );
		Move_soliderTest(TouchPos);
		Move_Obj_dis_move( );
		Move_matchObj(TouchPos);
		
	}
	
	/// <summary>
	/// A press counts as a double click when it comes less than 0.3 s and 23 pixels after the last
	/// release. Example: a release at 4.00 s at (300,200) and a press at 4.20 s at (310,205) are
	/// 0.2 s and about 11 pixels apart.
	/// </summary>
	public void UI_Began ( Vector3 TouchPos ) {
		getHitObject(TouchPos);
		float diff = Time.time-ttt;
		clickTest = false;
		if ( diff<0.3f && Vector3.Distance(TouchPos,tttpos)<23 ) {
			clickTest = true;
		}
		// Restarts the CheckTimes timer when a picture is pressed while startButton shows this
		// fixed label.
		if( imagess.tag == "Pic" && GameObject.Find("startButton").GetComponent<TextMesh>().text=="开始" ) {
			ctime = Time.time;
		}
	}
	
	/// <summary>
	/// A listed part (doors, lights, front, back, surface, inside or 025) makes every taken part
	/// visible. Any other part shows the listed ones as their collider shapes instead.
	/// </summary>
	public void checkTrans( GameObject babalaObj ) {
			if ( babalaObj.name == "V_015_DoorA" || babalaObj.name == "V_016_DoorB" || babalaObj.name == "V_017_DoorC" 
			  || babalaObj.name == "V_018_DoorD" || babalaObj.name == "V_019_LightA" || babalaObj.name == "V_020_LightB" 
			  || babalaObj.name == "V_021_LightC" || babalaObj.name == "V_022_LightD" || babalaObj.name == "V_023_CarFront" || babalaObj.name == "V_024_CarBack" || babalaObj.name == "V_013_CarSurface" 
			  || babalaObj.name == "V_012_CarInside" || babalaObj.name == "V_025_BackChongdian" ){
			ViewMat(true);
			}else{
			ViewMat(false);
			}
	}
		
	/// <summary>
	/// On a double click on a picture, its part is installed: a sound plays if the picture was
	/// still visible, rival wheels go to their slots, and checkTrans rebuilds what is visible.
	/// </summary>
	public void UI_Ended ( Vector3 TouchPos ) {
		
		if ( clickTest == true && imagess != null) {
			if ( imagess.tag == "Pic" ) {
				babala = Get_obj_With_Img("V_"+imagess.name.Substring(4,3));
				if ( imagess.renderer.enabled == true ) {
					SW.music_s_4.Play();
				imagess.renderer.enabled = false;
				}
			switchWheel(babala);
			ObjView(babala,true);
			checkTrans(babala);
			}
			imagess = GameObject.Find("None");
		}
			// Every part not at its own slot is sent back: the slot's children are hidden, the
			// picture shows again, and the part is moved onto the slot with its children hidden. A
			// part snapped there by Move_matchObj already matches the slot's position, so it
			// stays.
			GameObject[] objs = GameObject.FindGameObjectsWithTag("Car");
			foreach( GameObject o in objs ){
				GameObject slot = GameObject.Find("C"+o.name.Substring(1));
				if ( o.transform.position != slot.transform.position ) {
					foreach( Transform r in slot.GetComponentsInChildren<Transform>() ){
						if ( r.name != slot.name ){
							r.renderer.enabled = false;
						}
					}
				GameObject.Find("img_"+o.name.Substring(2,3)).renderer.enabled = true;
				o.transform.position = slot.transform.position;
				foreach( Transform r in o.GetComponentsInChildren<Transform>() ){
					if ( r.name != o.name ){
						r.renderer.enabled = false;
		
					}
				}
				}
			}

		// Release time for the next double-click test.
		ttt = Time.time;
	}

    void OnGUI() {
    }

}
