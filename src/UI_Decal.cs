/*
 * Reads one-finger touch or left-mouse input, but only while the main camera's CameraRotation
 * reports scene 3, and uses it to drag the "Re_Flower" slider sideways and to pick items by
 * raycast. Update sends a press to UI_Began, a held or moving pointer to UI_Stationary and a
 * release to UI_Ended. These share PosA_mouse, PosA_obj, SoliderCheck, hitOjb and Stop. UI_Began
 * decides whether the press grabbed the slider, chose a "Flower"-tagged item or set a body colour,
 * and UI_Stationary turns pointer motion into a target x in Stop. UI_Ended puts the chosen item's
 * texture on the body material, and Update copies Stop.x onto the slider every frame.
 */
using UnityEngine;

public class UI_Decal : MonoBehaviour {
	public Vector3 PosA_obj;
	public GameObject solidHig;
	public GameObject solidObj;
	public GameObject hitOjb;
	public GameObject CameraUI;
	public CameraRotation GV;
	public Material bodyMaterial;
	
	
	public bool FL_Show;
	public Vector3 PosA_mouse;
	public Vector3 PosB_mouse;
	
	/// <summary>
	/// World-space pointer movement since the press, measured through the UI camera.
	/// </summary>
	public Vector3 disPos;
	public Vector3 PosC_mouse;
	public Vector3 Pos_St;
	public Vector3 Pos_Ed;
	/// <summary>
	/// Target for the slider, but only its x is ever written back to the slider.
	/// </summary>
	public Vector3 Stop;
	public bool GL_Show=true;
	public float speed;
	/// <summary>
	/// True only while the current press began on the Re_Flower collider, and it gates dragging in
	/// UI_Stationary.
	/// </summary>
	public bool SoliderCheck;
	// Use this for initialization
	void Start () {
		solidObj = GameObject.Find ("Re_Flower");
		hitOjb = GameObject.Find ("None");
		solidHig = GameObject.Find("HIG_F");
		GV=Camera.main.gameObject.GetComponent<CameraRotation>();
		CameraUI=GameObject.Find("Camera_UI");
		bodyMaterial= Resources.Load("Car_Body") as Material;
		PosA_obj=solidObj.transform.position;
		PosA_obj=new Vector3(PosA_obj.x,548,PosA_obj.z);
		FL_Show=false;
		// Starting Stop at the slider's own position keeps the first Update from moving it.
		Stop=solidObj.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(GV.scences!=3){
			return ;
		}
		// Mouse input is read only when no finger is down. Exactly one finger drives the same
		// three handlers, and two or more fingers are ignored.
		if (Input.touchCount<1) {
			if (Input.GetMouseButtonDown(0)) {
				UI_Began(Input.mousePosition);
			}
			if (Input.GetMouseButton(0)) {
				UI_Stationary(Input.mousePosition);
			}
			if (Input.GetMouseButtonUp(0)) {
				UI_Ended();
			}
			
		}
		if (Input.touchCount==1) {
			if ( Input.GetTouch(0).phase == TouchPhase.Began ) {
				UI_Began(Input.GetTouch(0).position);
			}
			if ( Input.GetTouch(0).phase == TouchPhase.Moved ) {
				UI_Stationary(Input.GetTouch(0).position);
			}
			if ( Input.GetTouch(0).phase == TouchPhase.Ended ) {
				UI_Ended();
			}
		}
		
		// Once the button is up, the target is clamped so that Pos_St.x is the upper limit and
		// Pos_Ed.x the lower. For example, with Pos_St.x = 200 and the slider at 230, Stop.x
		// becomes 200.
		if(!Input.GetMouseButton(0)){
			if(solidObj.transform.position.x>Pos_St.x){
				Stop=new Vector3(Pos_St.x,solidObj.transform.position.y,PosA_obj.z);
			}
			if(solidObj.transform.position.x<Pos_Ed.x){
				Stop=new Vector3(Pos_Ed.x,solidObj.transform.position.x,PosA_obj.z);
			}
		}
		// Only x is driven; the slider keeps its own y and z.
		solidObj.transform.position=new Vector3(Stop.x,solidObj.transform.position.y,solidObj.transform.position.z);
	}
	
	void UI_Stationary(Vector3 TouchPos) {
		if(SoliderCheck){
			Vector3 pos = transform.TransformPoint (solidObj.transform.position);
			PosB_mouse=TouchPos;
			// Both screen points are converted at the same depth, so their difference is the drag
			// distance. If the pointer's world x moved by 30 since the press, Stop.x becomes
			// PosA_obj.x + 30.
			disPos=CameraUI.camera.ScreenToWorldPoint(new Vector3(PosB_mouse.x,PosB_mouse.y,-pos.z))-CameraUI.camera.ScreenToWorldPoint(new Vector3(PosA_mouse.x,PosA_mouse.y,-pos.z));
			Stop=new Vector3(PosA_obj.x+disPos.x,solidObj.transform.position.x,PosA_obj.z);
		}
	}
	void UI_Began(Vector3 TouchPos) {
		// hitOjb is reset on each press, so UI_Ended only applies a texture picked by this press.
		hitOjb = GameObject.Find ("None");
		SoliderCheck=false;
		PosA_mouse=TouchPos;
		PosA_obj=solidObj.transform.position;
		// Picking happens only when the slider sits less than 10 units right of its target.
		if(solidObj.transform.position.x-Stop.x<10){
			Ray ray = CameraUI.camera.ScreenPointToRay (PosA_mouse);
			RaycastHit[] hits = Physics.RaycastAll(ray, 100.0f);
			foreach (RaycastHit hit in hits) {
				if(hit.collider.gameObject.name=="FL_Arrow"){
					if(FL_Show){
						FL_Show=false;
						// This toggles FL_Show and shifts the stored y by 100, which Update never
						// applies to the slider.
						PosA_obj=new Vector3(PosA_obj.x,PosA_obj.y-100,PosA_obj.z);
					}else{
						FL_Show=true;
						PosA_obj=new Vector3(PosA_obj.x,PosA_obj.y+100,PosA_obj.z);
					}
				
				}
				if(hit.collider.gameObject.name=="Re_Flower"){
					
					GV.state="Rebulit_sel";
					SoliderCheck=true;
					
				}
				if(hit.collider.gameObject.tag=="Flower"){
					hitOjb=hit.collider.gameObject;
					// The highlight is placed on the picked item, 0.01 lower in z.
					solidHig.transform.position=new Vector3(hitOjb.transform.position.x,hitOjb.transform.position.y,hitOjb.transform.position.z-0.01f);
				}
				// Colours are set on the loaded Car_Body asset itself, so every renderer sharing
				// it changes.
				Material mat = Resources.Load("Car_Body") as Material;
				if(hit.collider.gameObject.name=="Re_color_01"){
					mat.SetColor("_MainTint",new Color (0.8f, 0.8f,0.8f,0f));
	           		mat.SetColor("_SpecColor",new Color (1f, 1f,1f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_02"){
					mat.SetColor("_MainTint",new Color (0.4f, 0.4f,0.4f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.6f, 0.6f,0.6f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_03"){
					mat.SetColor("_MainTint",new Color (0f, 0f,0f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.05f, 0.05f,0.05f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_04"){
					mat.SetColor("_MainTint",new Color (0.6f, 0.1f,0.1f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.6f, 0.2f,0.2f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_05"){
					mat.SetColor("_MainTint",new Color (1f, 0.32941176470588235294117647058824f,0f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.97254901960784313725490196078431f, 0.90588235294117647058823529411765f,0.50588235294117647058823529411765f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_06"){
					mat.SetColor("_MainTint",new Color (0f, 0.35f,0.5f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.3f, 0.6f,0.7f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_07"){
					mat.SetColor("_MainTint",new Color (0f, 0.3f,0.55f,0f));
	           		mat.SetColor("_SpecColor",new Color (0f, 0.55f,0.7f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_08"){
					mat.SetColor("_MainTint",new Color (0.1f, 0.15f,0.2f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.35f, 0.45f,0.5f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_09"){
					mat.SetColor("_MainTint",new Color (0.35f, 0.15f,0.4f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.5f, 0.4f,0.6f,0f));
				}
				if(hit.collider.gameObject.name=="Re_color_10"){
					mat.SetColor("_MainTint",new Color (0.4f, 0.2f,0.2f,0f));
	           		mat.SetColor("_SpecColor",new Color (0.7f, 0.6f,0.4f,0f));
				}
			}
		}
	}
	
	void UI_Ended() {
		// The texture is applied only if the slider moved less than 10 units since the press, so a
		// drag that ends over an item is not a pick. The texture is looked up in Resources by
		// name.
		if(Mathf.Abs(solidObj.transform.position.x-PosA_obj.x)<10 && hitOjb.name!="None"){
			
			Texture tx= Resources.Load(hitOjb.renderer.material.mainTexture.name) as Texture;
			bodyMaterial.SetTexture("_MainTex",tx);
		}
		// The camera state returns to rotation after every release.
		GV.state="rot";
		
	}
	
	void OnGUI() {
		
	}
}
