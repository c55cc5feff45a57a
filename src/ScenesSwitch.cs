/*
 * Runs the touch and mouse interface of a car display scene. Each frame it reads one pointer,
 * raycasts presses through the Camera_UI camera, and acts on the name of the hit object: it
 * toggles menus, swaps car variants, recolors the body material, moves the camera or starts an
 * automatic part-by-part walkthrough. Scene modes are numbered -1 to 4 and kept in GV.scences;
 * each init_SC method writes that number and then calls init_scences, which sets the a–f flags and
 * shows or hides panels, parts and colliders to match. UI_Update runs after input every frame and
 * eases the menus toward the positions those flags and the too0–too4 open states choose. Nearly
 * every lookup is GameObject.Find by name or FindGameObjectsWithTag, so the scene must keep these
 * exact names and tags. The autoPlay coroutine, init_scences and the shoot_4 button share the
 * mybreak flag, which is how a scene change or a second press stops a running walkthrough.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds shared UI state: toggle flags flipped on press, component references looked up in Start,
/// and audio sources added at run time. Update reads GV, HE and those sources, so Start must have
/// run first.
/// </summary>
public class ScenesSwitch : MonoBehaviour {
/// <summary>
/// Set in every Update to 1 when the camera's width to height ratio is above 1.4 and to 0
/// otherwise. The GuiPlay coroutines multiply it by 17.415, so their slide-in x positions are
/// either unshifted or shifted left by 17.415.
/// </summary>
public float choose;
	/// <summary>
	/// Step counter for the BLBL button. Each press adds one and 3 wraps back to 0, so it only ever
	/// holds 0, 1 or 2.
	/// </summary>
	public int t_Add;
	public CameraRotation GV;
	public UI_Rebulit_2 RB;
	public HigScore HSS;
	public HeiLy HE;
	public string BLmessage;
	/// <summary>
	/// Collider hit by the latest press. UI_Ended reads it on release, so a tap acts on the object
	/// that was under the pointer when the press began, not where it ended.
	/// </summary>
	public GameObject ObjBegan;
	/// <summary>
	/// Press and release screen positions; UI_Ended compares them to tell a tap from a drag.
	/// </summary>
	public Vector3 startPos;
	public Vector3 endPos;
	public float tim;
	public AudioClip MySong_1;
	public AudioClip MySong_2;
	public bool lig;
	public AudioClip music_1;
	public AudioSource music_s_1;
	public AudioClip music_2;
	public AudioSource music_s_2;
	public AudioClip music_3;
	public AudioSource music_s_3;
	public AudioClip music_4;
	public AudioSource music_s_4;
	public AudioClip music_5;
	public AudioSource music_s_5;
	public AudioClip music_6;
	public AudioSource music_s_6;
	public AudioClip music_7;
	public AudioSource music_s_7;
	/// <summary>
	/// Created and filled in Start from Resources clips, not taken from the Inspector.
	/// </summary>
	public AudioSource AS_1;
	public AudioSource AS_2;
	public AudioSource AS_3;
	/// <summary>
	/// Material of the shoot_4 button. UI_Began reads the name of its _MainTex texture to tell
	/// whether a walkthrough is running: "stop" means it is.
	/// </summary>
	public Material au;
	public Texture playMap;
	public Texture stopMap;
	public float tempDistance;
	public float distance = 500f;
	public float minDistance = 200f;
	public float maxDistance = 800f;
	// Use this for initialization
	void Start () {
choose=0;

		t_Add=0;

		BLmessage=string.Empty;
	// Resources.Load followed by "as AudioClip" gives null when the resource is missing or of
	// another type, so a missing clip leaves the source with no clip instead of failing here.
	AudioClip song_a=Resources.Load("000a")as AudioClip; 
		AS_1=gameObject.AddComponent<AudioSource>();
		AS_1.clip=song_a;

		AudioClip song_b=Resources.Load("md")as AudioClip; 
		AS_2=gameObject.AddComponent<AudioSource>();
		AS_2.clip=song_b;

		AudioClip song_c=Resources.Load("000c")as AudioClip; 
		AS_3=gameObject.AddComponent<AudioSource>();
		AS_3.clip=song_c;
		
		// madaShow touches scene objects only by name, so it can run before the component lookups
		// below.
		madaShow(false);
		mybreak=false;

		// Only sources 1 to 4 are created here, each given the clip set in the matching Inspector
		// field. music_s_5 to music_s_7 are not created, so music_s_6 must already be assigned on
		// the component before Play is called on it below.
		music_s_1=gameObject.AddComponent<AudioSource>(); 
		music_s_2=gameObject.AddComponent<AudioSource>(); 
		music_s_3=gameObject.AddComponent<AudioSource>(); 
		music_s_4=gameObject.AddComponent<AudioSource>(); 
		music_s_1.clip=music_1; 
		music_s_2.clip=music_2; 
		music_s_3.clip=music_3; 
		music_s_4.clip=music_4; 

		// These lookups must come before init_SC_ and fortemp, because init_scences writes to GV,
		// au and music_s_2, and init_SC3 reaches HSS.
		GV = Camera.main.gameObject.GetComponent<CameraRotation>();
		HE = Camera.main.gameObject.GetComponent<HeiLy>();
		au=GameObject.Find("shoot_4").renderer.material;
		HSS=GameObject.Find("Scenes").GetComponent("HigScore") as HigScore;
 		RB=GameObject.Find("Scenes").GetComponent("UI_Rebulit_2")as UI_Rebulit_2;


music_s_6.Play();


   // init_SC_ runs before the play and stop textures are loaded. fortemp then runs init_scences
   // again through init_SC0, and that pass sets the shoot_4 button to the loaded play texture.
   // Startup ends in scene 0 with the first highlight shown by UI_Hi(1).
   init_SC_();
		playMap=Resources.Load("play")as Texture;
		stopMap=Resources.Load("stop") as Texture;
		fortemp();
		UI_Hi(1);
}

	/// <summary>
	/// true for the exterior orbit view and false for the interior view around Target2. UI_toogel
	/// flips it, init_SC1 resets it, and toogle_O_I reads it every frame to place the slider and
	/// pick the label.
	/// </summary>
	public bool too = true;
	public bool GLtoo = true;

/// <summary>
/// Shared by startup and the Main_sel button. It switches to scene 0, points GV.car_360 at the
/// first car variant, and turns the four main menu colliders back on.
/// </summary>
void fortemp()
{

	init_SC0();
	GV.car_360 = "Inif_000_car_a";
	
			GameObject.Find("Main_car").collider.enabled=true;
    		GameObject.Find("Main_enger").collider.enabled=true;
			GameObject.Find("Main_paint").collider.enabled=true;
		GameObject.Find("Main_more").collider.enabled=true;

}

	/// <summary>
	/// Open (true) or collapsed state of the main menu and the four scene menus. The Menu_*_Toogle
	/// buttons flip them, init_SC_, init_SC0 and autoPlay set some of them, and UI_Update reads
	/// them every frame.
	/// </summary>
	public bool too0 = true;
	public bool too1 = true;
	public bool too2 = true;
	public bool too3 = true;
	public bool too4 = true;
	public bool too_play = true;
	/// <summary>
	/// Per-frame order: work out choose, send at most one pointer's events to the UI_ handlers,
	/// then let UI_Update redraw text and move menus from the state those handlers just changed.
	/// </summary>
	void Update () {

// choose is reset before the ratio test, so a window that becomes narrower drops back to 0 instead
// of keeping a stale 1.
choose=0f;

if(Camera.main.pixelWidth/Camera.main.pixelHeight>1.4f)
{

choose=1f;
}
		// Mouse buttons are read only while there are no touches. With exactly one touch, its
		// Began, Stationary and Ended phases go to the same three handlers. With two or more
		// touches no handler runs that frame.
		if(Input.touchCount<1){
			if(Input.GetMouseButtonDown(0)) {
				UI_Began(Input.mousePosition);
			}
			if(Input.GetMouseButton(0)) {
				UI_Stationary(Input.mousePosition);
			}
			if(Input.GetMouseButtonUp(0)) {
				UI_Ended(Input.mousePosition);
			}
		};

		if(Input.touchCount==1){
			if(Input.GetTouch(0).phase==TouchPhase.Began){
				UI_Began(Input.GetTouch(0).position);
			}
	
			if(Input.GetTouch(0).phase==TouchPhase.Stationary){
				UI_Stationary(Input.GetTouch(0).position);
			}
			if(Input.GetTouch(0).phase==TouchPhase.Ended){
				UI_Ended(Input.GetTouch(0).position);
			}
		};
	UI_Update();

		// AS_2 is stopped on every frame outside scene 2, so any sound on it ends as soon as the
		// scene changes.
		if (GV.scences != 2){AS_2.Stop ();}
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
		
	}


/// <summary>
/// Open states of the three sliding option rows. UI_Began flips one and then starts the matching
/// GuiPlay coroutine, which picks opening or closing from that field.
/// </summary>
public bool op=true;
public bool op2=true;
public bool op3=true;
public bool op4=true;

/// <summary>
/// Called every frame from UI_Update. Mathf.Lerp with 0.5 moves the slider half the remaining way
/// each frame instead of snapping. For example, from x 0.2 toward -0.11 it goes to 0.045, then to
/// about -0.032, and keeps closing in.
/// </summary>
void toogle_O_I()
{
	GameObject togss=GameObject.Find("UI_toogle_M");
	GameObject togssText=GameObject.Find("UI_toogle_text");
	// The label text switches on the same frame the slider starts moving; it does not wait for the
	// slide to finish.
	if(too )
		{
togss.transform.localPosition=new Vector3(Mathf.Lerp(togss.transform.localPosition.x,-0.11f,0.5f),togss.transform.localPosition.y,togss.transform.localPosition.z);
togssText.GetComponent<TextMesh>().text = "外观";
		}
	else
		{
togss.transform.localPosition=new Vector3(Mathf.Lerp( togss.transform.localPosition.x,0.2f,0.5f),togss.transform.localPosition.y,togss.transform.localPosition.z);
togssText.GetComponent<TextMesh>().text = "内饰";
		}

		
}


/// <summary>
/// Makes exactly one of the three car variants visible and points GV.car_360 at its name. Values
/// other than 1, 2 and 3 change nothing. UI_Began maps Me_color_01 to 2, Me_color_02 to 1 and
/// Me_color_03 to 3.
/// </summary>
void switchCars(int i)
{
	if(i==1)
	{
	GV.car_360 = "Inif_000_car_a";
	GameObject.Find("Inif_000_car_a").renderer.enabled=true;
	GameObject.Find("Inif_000_car_b").renderer.enabled=false;
	GameObject.Find("Inif_000_car_c").renderer.enabled=false;
	}

	if(i==2)
	{
	GV.car_360 = "Inif_000_car_b";
	GameObject.Find("Inif_000_car_a").renderer.enabled=false;
	GameObject.Find("Inif_000_car_b").renderer.enabled=true;
	GameObject.Find("Inif_000_car_c").renderer.enabled=false;
	}

	if(i==3)
	{
	GV.car_360 = "Inif_000_car_c";
	GameObject.Find("Inif_000_car_a").renderer.enabled=false;
	GameObject.Find("Inif_000_car_b").renderer.enabled=false;
	GameObject.Find("Inif_000_car_c").renderer.enabled=true;
	}


}

	/// <summary>
	/// Press handler. It stores the start position for the tap test, finds the hit object and at
	/// once handles names that toggle, recolor or move the camera. Navigation between scenes waits
	/// for UI_Ended.
	/// </summary>
	void UI_Began(Vector3 touchPos){
		startPos = touchPos;
// Car_Body is loaded on every press so the Re_color buttons below can write into that material
// asset itself. Every renderer that shares it changes along with it.
Material bodyMaterial=Resources.Load ("Car_Body")as Material;
		// The ray is built from Camera_UI's view, so the screen position is matched against what
		// that camera shows, not against Camera.main.
		Ray ray = GameObject.Find("Camera_UI").camera.ScreenPointToRay(touchPos);
		RaycastHit hit;
		// A press that hits no collider clears ObjBegan, so the previous press does not run again.
		if(Physics.Raycast(ray,out hit)){
			ObjBegan = hit.collider.gameObject;
			}else{
			ObjBegan = null;
			}
		if(ObjBegan!=null){
		
			// GuiPlay chooses its branch from op, so the flag is flipped before the coroutine
			// starts. Each press therefore alternates between opening and closing the row.
			if(ObjBegan.name == "NewUI_Option_col")
			{
			
				if(op)
				{op=false;
					}
				else
				{op=true;
					}

				StartCoroutine(GuiPlay(op));
				}

			if(ObjBegan.name == "NewUI_Option_mark")
			{
				if(op2)
				{op2=false;
					}
				else
				{op2=true;
					}

				StartCoroutine(GuiPlay2(op2));
			}


			if(ObjBegan.name == "NewUI_Option_rebulit")
			{
				if(op4)
				{op4=false;
					}
				else
				{op4=true;
					}
				
				StartCoroutine(GuiPlay4(op4));
			}

			// _Re and _Fl swap between the rebuild panel and the decal panel; each shows its own
			// panel and hides the other.
			if(ObjBegan.name == "_Re")
			{  
RebuiltShow(true);FlowerShow(false);}
			if(ObjBegan.name == "_Fl")
			{  FlowerShow(true);
				RebuiltShow(false);}
			// Sr_color_01 and Sr_color_02 hide the other two variants and point car_360 at the
			// chosen one, leaving that variant's renderer as it already was.
			if(ObjBegan.name == "Sr_color_01"){
				
				GameObject.Find("Inif_000_car_a").renderer.enabled=false;
				GameObject.Find("Inif_000_car_c").renderer.enabled=false;
				GV.car_360 = "Inif_000_car_b";
			}
	
			if(ObjBegan.name == "Sr_color_02"){
				
				GameObject.Find("Inif_000_car_a").renderer.enabled=false;
				GameObject.Find("Inif_000_car_b").renderer.enabled=false;
				GV.car_360 = "Inif_000_car_c";
			}



			// Each menu toggle only flips its flag; the menu moves over the following frames when
			// UI_Update passes the new value to its showMenu method.
			if(ObjBegan.name == "Menu_main_Toogle"){
				if(too0){too0=false;}else{too0=true;}
			}
			if(ObjBegan.name == "Menu_SC1_Toogle"){
				if(too1){too1=false;}else{too1=true;}
			}
			if(ObjBegan.name == "Menu_SC2_Toogle"){
				if(too2){too2=false;}else{too2=true;}
			}

			if(ObjBegan.name == "Menu_SC3_Toogle"){
				if(too3){too3=false;}else{too3=true;}
			}
			if(ObjBegan.name == "Menu_SC4_Toogle"){
				if(too4){too4=false;}else{too4=true;}
			}

			
			if(ObjBegan.name == "Me_color_01"){
				switchCars(2);
			}
			if(ObjBegan.name == "Me_color_02"){
				switchCars(1);
			}

			if(ObjBegan.name == "Me_color_03"){
				switchCars(3);
			}

			// Each shoot button lights its own highlight, clears the other two and moves the
			// camera to a CamerasPut preset. shoot_1 uses "side", shoot_2 uses "init" and shoot_3
			// uses "top".
			if(ObjBegan.name == "shoot_1"){
				GameObject.Find ("shoot_1_b").renderer.enabled=true;
				GameObject.Find ("shoot_2_b").renderer.enabled=false;
				GameObject.Find ("shoot_3_b").renderer.enabled=false;
				CamerasPut("side");
			}
			if(ObjBegan.name == "shoot_2"){
				GameObject.Find ("shoot_1_b").renderer.enabled=false;
				GameObject.Find ("shoot_2_b").renderer.enabled=true;
				GameObject.Find ("shoot_3_b").renderer.enabled=false;
				CamerasPut("init");
			}

			if(ObjBegan.name == "shoot_3"){
				GameObject.Find ("shoot_1_b").renderer.enabled=false;
				GameObject.Find ("shoot_2_b").renderer.enabled=false;
				GameObject.Find ("shoot_3_b").renderer.enabled=true;
				CamerasPut("top");}



			// Cycles t_Add. From 0, a press gives 1, calls HE.BL_find and shows BLBL_b. The next
			// press gives 2, calls HE.BL_conn, shows BLBL_c and disables the UI_push and UI_brake
			// colliders. The third press reaches 3 and wraps to 0: it calls HE.BL_break, hides
			// both highlights, re-enables those colliders and clears the mmddd text.
			if(ObjBegan.name == "BLBL"){
				t_Add=t_Add+1;
				if(t_Add==3)
				{t_Add=0;}
				print(t_Add);
				print(ObjBegan.name);
				if(t_Add==1){
					HE.BL_find();
					GameObject.Find("BLBL_b").renderer.enabled=true;

				}
				if(t_Add==2){
					HE.BL_conn();
           				GameObject.Find("BLBL_c").renderer.enabled=true;
					GameObject.Find("UI_push").collider.enabled=false;
					   	GameObject.Find("UI_brake").collider.enabled=false;
					}

				if(t_Add==0){
					HE.BL_break();
					GameObject.Find("BLBL_b").renderer.enabled=false;
					GameObject.Find("BLBL_c").renderer.enabled=false;
					GameObject.Find("UI_push").collider.enabled=true;
					GameObject.Find("UI_brake").collider.enabled=true;
					GameObject.Find("mmddd").GetComponent<TextMesh>().text=string.Empty;
					}
				}


			
			// A stop texture means autoPlay is running. The button then switches to the play
			// texture and sets mybreak, so the coroutine ends at its next check. Otherwise the
			// button shows stop and hides the car. mybreak is cleared before autoPlay starts,
			// because init_scences leaves it true and would end the new run at its first check.
			if(ObjBegan.name == "shoot_4"){
				if(au.GetTexture("_MainTex").name=="stop")
				{
					au.SetTexture("_MainTex",playMap);
				mybreak=true;
				too0=true;
				too3 = true;}
				else
				{
					au.SetTexture("_MainTex",stopMap);
				mybreak=false;
				too0=false;	
				CarShow(false);
				StartCoroutine(autoPlay());
						}
	

}
			// Switching to the interior view sets FOV 45, targets Target2, sets distance 0 within
			// -50 to 50 and y limits -90 to 53, and puts the camera on Target2. Switching back
			// runs InitCameras and then places the camera 500 units along +z from Target with zero
			// rotation. needDamping stays false while these values are replaced and is set true
			// only afterwards.
			if(ObjBegan.name == "UI_toogel"){
				if(too){
					too = false;
					GV.needDamping=false;
					Camera.main.fieldOfView = 45;
					GV.target=GameObject.Find("Target2").transform;
					GV.y=0f;
					GV.yMinLimit=-90;
					GV.yMaxLimit=53;
					GV.distance=0f;
					GV.minDistance=-50;
					GV.maxDistance=50;
					Camera.main.gameObject.transform.position = GameObject.Find("Target2").transform.position;
				GV.needDamping=true;
				}else{
				 too = true;
					GV.needDamping=false;
					GV.target=GameObject.Find("Target").transform;
				InitCameras();
				GV.state = "rot";
					Vector3 Camera_targetPos  = GameObject.Find("Target").transform.position;
				Camera.main.gameObject.transform.position = new Vector3(Camera_targetPos.x,Camera_targetPos.y,Camera_targetPos.z + 500);
				Camera.main.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));

					GV.needDamping=true;
				}
		
			}
			// Each Re_color button writes a _MainTint and _SpecColor pair into Car_Body.
			// Re_color_051 restores the white tint and 0.4 grey specular with alpha 0.25 that
			// init_SC1 and init_SC3 also set.
			if(ObjBegan.name == "Re_color_051"){
				bodyMaterial.SetColor("_MainTint" , new Color(1f,1f,1f,1));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.4f, 0.4f, 0.4f, 0.25f));

			}

			if(ObjBegan.name == "Re_color_02"){
				bodyMaterial.SetColor("_MainTint" , new Color(0.4f,0.4f,0.4f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.6f, 0.6f, 0.6f, 0));
				}
			if(ObjBegan.name == "Re_color_03"){
				bodyMaterial.SetColor("_MainTint" , new Color(0.05f,0.05f,0.05f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.0f, 0.0f, 0.0f, 0));
				}
			if(ObjBegan.name == "Re_color_04"){
				bodyMaterial.SetColor("_MainTint" , new Color(0.3411765f,  0.03137255f,  0.01176471f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.8666667f,0.4039216f,0.3803922f, 0));
				}
			if(ObjBegan.name == "Re_color_011"){
				bodyMaterial.SetColor("_MainTint" , new Color(1f, 0.3294118f, 0f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.972549f, 0.9058824f, 0.5058824f, 0));
				}
			if(ObjBegan.name == "Re_color_061"){
				bodyMaterial.SetColor("_MainTint" , new Color(0f, 0.35f, 0.5f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.3f, 0.6f, 0.7f, 0));
				}
			if(ObjBegan.name == "Re_color_07"){
				bodyMaterial.SetColor("_MainTint" , new Color(0.0f, 0.3f, 0.55f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.0f, 0.55f, 0.7f, 0));
				}
			if(ObjBegan.name == "Re_color_08"){
				bodyMaterial.SetColor("_MainTint" , new Color(0.1f, 0.15f, 0.2f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.427451f,0.5882353f, 0.6745098f, 0));
				}
			if(ObjBegan.name == "Re_color_09"){
				bodyMaterial.SetColor("_MainTint" , new Color(0.1686275f, 0.0f, 0.2705882f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.827451f,0.6901961f, 0.8156863f, 0));
				}
			if(ObjBegan.name == "Re_color_10"){
				bodyMaterial.SetColor("_MainTint" , new Color(0.2f,0.01f,0.05f,0));
        			bodyMaterial.SetColor("_SpecColor" , new Color(0.7f, 0.6f, 0.4f, 0));
				}

			}
	}
	/// <summary>
	/// Used by init_SC2. It turns on every part under the CarCollider-tagged objects and gives them
	/// the Car_TRAN material, so the later ColliderShow(true) in init_scences shows them with that
	/// material.
	/// </summary>
	void init_mat()
	{
	GameObject[] Gab = GameObject.FindGameObjectsWithTag("CarCollider");
	foreach (GameObject BCC in Gab) {
		ObjView_Ref(BCC,true,"Car_TRAN");
		}

		}

	/// <summary>
	/// Works on each descendant whose tag differs from DisObj's tag, which skips the root and any
	/// child tagged like it. It sets that descendant's renderer visibility and fills every material
	/// slot with the material named Mat. Each such descendant must have a renderer.
	/// </summary>
	void ObjView_Ref(GameObject DisObj,bool test,string Mat)
	{
		Transform[] Gat = DisObj.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != DisObj.tag)
			{
				IMG.renderer.enabled = test;

				// The new array is as long as the current one, so a renderer with three slots gets
				// three references to the same loaded material.
				Material[] Cat = new Material[IMG.renderer.materials.Length];
				for(int i = 0; i < Cat.Length; i++)
				{
					Cat[i] = Resources.Load(Mat)as Material;
				}
				
				for(int i = 0 ; i < IMG.renderer.materials.Length; i++)
				{	
					IMG.renderer.materials=Cat;
				}
				
			}
		}
		
	}

	/// <summary>
	/// Runs after input on every frame. It copies HE.m and HE.f into two text meshes and eases the
	/// scene menus. In this class, only BLBL step 2 disables UI_push's collider, so mmddd keeps
	/// HE.f only at that step and is blanked otherwise.
	/// </summary>
	void UI_Update(){
		 
		GameObject.Find("mmdd").GetComponent<TextMesh>().text = HE.m;
		GameObject.Find("mmddd").GetComponent<TextMesh>().text = HE.f;

		if(GameObject.Find("UI_push").collider.enabled)
		{
			GameObject.Find("mmddd").GetComponent<TextMesh>().text = string.Empty;
		}

		toogle_O_I();


		////////UI show
		if(GV.scences == -1){
			showMenu_SC0(false,too0,10);
		}else{
			showMenu_SC0(true,too0,10);
		}
		// Only the menu whose scene flag is true comes on screen; the other three are pushed to
		// their hidden heights each frame.
		showMenu_SC1(c,too1,0.5f);
		showMenu_SC2(d,too2,0.5f);
		showMenu_SC3(e,too3,0.5f);
		showMenu_SC4(f,too4,0.5f);
		

		// The Me_color variant panel is on screen only in scene 0.
		if(GV.scences == 0){
			ColorShow3(true);
		}else{
			ColorShow3(false);
		}
		
	}
	void UI_Scale(){}
	void UI_Stationary(Vector3 touchPos){}


/// <summary>
/// Shows exactly one of the five mb_ highlight objects for test values 1 to 5. Any other value
/// leaves all five unchanged. Start and Main_sel pass 1, and the four scene buttons pass 2 to 5.
/// </summary>
void UI_Hi(int test)
{
	GameObject HiA = GameObject.Find("mb_1");
	GameObject HiB = GameObject.Find("mb_2");
	GameObject HiC = GameObject.Find("mb_3");
	GameObject HiD = GameObject.Find("mb_4");
	GameObject HiE = GameObject.Find("mb_5");

	if(test ==1)
	{
			HiA.renderer.enabled=true;
			HiB.renderer.enabled=false;
			HiC.renderer.enabled=false;
			HiD.renderer.enabled=false;
			HiE.renderer.enabled=false;
		}
	if(test ==2)
	{
			HiA.renderer.enabled=false;
			HiB.renderer.enabled=true;
			HiC.renderer.enabled=false;
			HiD.renderer.enabled=false;
			HiE.renderer.enabled=false;
		}
	if(test ==3)
	{
			HiA.renderer.enabled=false;
			HiB.renderer.enabled=false;
			HiC.renderer.enabled=true;
			HiD.renderer.enabled=false;
			HiE.renderer.enabled=false;
		}
	if(test ==4)
	{
			HiA.renderer.enabled=false;
			HiB.renderer.enabled=false;
			HiC.renderer.enabled=false;
			HiD.renderer.enabled=true;
			HiE.renderer.enabled=false;
		}
	if(test ==5)
	{
			HiA.renderer.enabled=false;
			HiB.renderer.enabled=false;
			HiC.renderer.enabled=false;
			HiD.renderer.enabled=false;
			HiE.renderer.enabled=true;
		}
		
	}

	/// <summary>
	/// A release counts as a tap only if it is less than 10 pixels from where the press began. A
	/// press at (100,100) released at (106,108) is exactly 10 away and does nothing. A release at
	/// (106,107) is about 9.2 away and acts.
	/// </summary>
	void UI_Ended(Vector3 touchPos){
		endPos = touchPos;
		if(Vector3.Distance(startPos, endPos) < 10){
			// Null means the press hit nothing. An object named None is also skipped.
			if(ObjBegan != null && ObjBegan.name != "None"){
	
				// Any tapped object tagged UI sets the camera component's state to "UI". The last
				// statement of this method writes "rot" on every release, tap or not.
				if(ObjBegan.tag == "UI"){
					Camera.main.gameObject.GetComponent<CameraRotation>().state = "UI";
				}

				// Main_sel goes back to scene 0 through fortemp and selects the first highlight.
				// UIState is written both before and after that call.
				if(ObjBegan.name =="Main_sel"){
					GV.UIState ="b";
					fortemp();

					GV.UIState ="b";
					UI_Hi(1);
     				}

				// Sr_home returns to the scene -1 start screen and moves Menu_SC0 away with
				// showMM(false).
				if(ObjBegan.name=="Sr_home"){
					init_SC_();
					GV.UIState ="b";
					showMM(false);
				}
				
				if(ObjBegan.name =="Main_home"){
 					init_SC0();
					GV.UIState ="b";
				}
				
				// Each scene button calls its init_SC method first and then sets the camera
				// preset. The preset's x, y and distance are therefore the last values written,
				// after the camera reset inside the init call.
				if(ObjBegan.name =="Main_car"){
					init_SC1();
					GV.needDamping = false;
 					CamerasPut("left");

					UI_Hi(2);
				}
				if(ObjBegan.name =="Main_enger"){
					init_SC2();
					GV.needDamping = false;
                                        CamerasPut("top");
					
					UI_Hi(3);
				}
				if(ObjBegan.name =="Main_paint"){
					init_SC3();
					GV.needDamping = false;
					CamerasPut("init");


					UI_Hi(4);
				}
				if(ObjBegan.name =="Main_more"){
					init_SC4();

					UI_Hi(5);
				}
				// More_Links hands a fixed web address to Application.OpenURL.
				if(ObjBegan.name =="More_Links"){
					
					Application.OpenURL("http://www.carmaker.example/");
				}

				}
			}
		GV.state = "rot";
		
	}
#region Scences
	/// <summary>
	/// Scene -1 is the start screen. init_scences sets only flag a, too0 is cleared, and
	/// Menu_main_Toogle snaps to y 100 because a Lerp t of 10 clamps to 1.
	/// </summary>
	public void init_SC_() {
		GV.scences = -1;
		init_scences();
		too0 = false;
		GameObject arrOpen0UI = GameObject.Find("Menu_main_Toogle");
		arrOpen0UI.transform.position = Vector3.Lerp(arrOpen0UI.transform.position, new Vector3(arrOpen0UI.transform.position.x, 100,arrOpen0UI.transform.position.z), 10f);
		
	}
	/// <summary>
	/// too0 is set after init_scences has already drawn the main menu with the old value. The menu
	/// opens on the next frame, when UI_Update passes the new too0.
	/// </summary>
	public void init_SC0() {
		GV.scences = 0;
		init_scences();
		too0 = true;
	}
	/// <summary>
	/// Resets too, so the exterior label and slider come back. It also resets the camera for scene
	/// 1, hides the mada labels and tints, and puts the body material back to the clear texture
	/// with white tint.
	/// </summary>
	public void init_SC1(){
		GV.scences = 1;
		GV.state = "rot";
		too = true;
		InitCameras_SC1();
		init_scences();
		madaShow(false);
		
		Material bodyMaterial=Resources.Load ("Car_Body")as Material;
		Texture clearMap=Resources.Load("clear")as Texture;
		bodyMaterial.SetTexture("_MainTex" , clearMap);
		bodyMaterial.SetColor("_MainTint" , new Color(1f,1f,1f,1));
        	bodyMaterial.SetColor("_SpecColor" , new Color(0.4f, 0.4f, 0.4f, 0.25f));
	}
	
	/// <summary>
	/// Order matters here. init_mat gives the collider parts Car_TRAN before init_scences shows
	/// them. WheelsShow(true) and Shader_a come after init_scences, because that method parks the
	/// wheel and hides Shader_a for every scene except 1.
	/// </summary>
	public void init_SC2(){
		GV.scences = 2;
		init_mat();

		InitCameras_SC2();
		InitCameras();
		init_scences();
		WheelsShow(true);
	
		madaShow(true);

		GameObject.Find("Shader_a").renderer.enabled=true;	
	}
	
	/// <summary>
	/// Scene 3 resets the camera and body material like scene 1, hides Shader_a and the mada tints,
	/// and sets the clock to its start state. HSS.clock is cleared both inside ClockSwitch(true)
	/// and again afterwards.
	/// </summary>
	public void init_SC3(){
		GV.scences = 3;
		init_scences();

		InitCameras_SC1();

		Material bodyMaterial=Resources.Load ("Car_Body")as Material;
		Texture clearMap=Resources.Load("clear")as Texture;
		bodyMaterial.SetTexture("_MainTex" , clearMap);
		bodyMaterial.SetColor("_MainTint" , new Color(1f,1f,1f,1));
        	bodyMaterial.SetColor("_SpecColor" , new Color(0.4f, 0.4f, 0.4f, 0.25f));

		GameObject.Find("Shader_a").renderer.enabled=false;	
		madaShow(false);	
		ClockSwitch(true);
		HSS.clock=false;}
	/// <summary>
	/// init_scences has just set f true, so this call shows the main menu at full speed in scene 4.
	/// </summary>
	public void init_SC4(){
		GV.scences = 4;
		init_scences();
		showMenu_SC0(f,too0,100);
	}
	
	/// <summary>
	/// The shared reset behind every init_SC method. It cancels any walkthrough, resets the power
	/// panel and part icons, sets the one-hot scene flags, and then shows or hides each panel and
	/// part group by those flags.
	/// </summary>
	public void init_scences() {
			// Setting mybreak together with the play texture means a running autoPlay stops at its
			// next check whenever the scene changes.
			mybreak=true;
		     	au.SetTexture("_MainTex",playMap);
		music_s_2.mute = true;
		///******Power start init_scences
		GameObject UI_EV=GameObject.Find("UI_EV");
		GameObject UI_HEV=GameObject.Find("UI_HEV");
		GameObject UI_ECO=GameObject.Find("UI_ECO");
		GameObject UI_SP=GameObject.Find("UI_SP");
		UI_Power UIP=GameObject.Find("Scenes").GetComponent("UI_Power")as UI_Power;
		UIP.Speed = 0f;
		UI_EV.renderer.enabled=true;
		UIP.EV=true;
		UI_HEV.renderer.enabled=false;
		UIP.HEV=false;
		UIP.H=false;
		UI_ECO.renderer.enabled=true;
		UI_SP.renderer.enabled=false;
		UIP.Sport=false;
		UIP.ECO=true;
		UIP.ECO_Sport=1f;
		///******Power End init_scences
		rebulitCar_init();
		
		GameObject.Find("CheckTimes").renderer.enabled=false;
		
		GameObject.Find ("Inif_000_car_a").renderer.enabled=false;
		GameObject.Find ("Inif_000_car_b").renderer.enabled=false;
		GameObject.Find ("Inif_000_car_c").renderer.enabled=false;
		
		
		
		// For scenes -1 to 4, exactly one of a–f is true. Scene 2 gives d, which below shows the
		// colliders, mada parts, power panel and power lines. Any other scene number leaves the
		// flags from the previous call.
		if(GV.scences == -1){a=true;b=false;c=false;d=false;e=false;f=false;}
		if(GV.scences == 0){a=false;b=true;c=false;d=false;e=false;f=false;}
		if(GV.scences == 1){a=false;b=false;c=true;d=false;e=false;f=false;}
		if(GV.scences == 2){a=false;b=false;c=false;d=true;e=false;f=false;}
		if(GV.scences == 3){a=false;b=false;c=false;d=false;e=true;f=false;}//for clock
		if(GV.scences == 4){a=false;b=false;c=false;d=false;e=false;f=true;}
		
		// These calls use speed 100, which clamps to 1, so the menus jump to place on a scene
		// change. After that, UI_Update keeps easing them at 0.5.
		showMenu_SC0(b,too0,100);//主页
		showMenu_SC1(c,too1,100);//车身
		showMenu_SC2(d,too2,100);//动力
		showMenu_SC3(e,too3,100);//调校
		showMenu_SC4(f,too4,100);//更多
		
		
		// initCar first turns on every Car part. CarShow(c) then turns them off again in every
		// scene except 1.
		initCar();
		
		// The start-screen model shows only in scene -1, Inif_000_bb only in 0, Inif_000_c only in
		// 4, and Shader_a only in 1.
		GameObject.Find("Inif_000_a").renderer.enabled = a;
		GameObject.Find("Inif_000_bb").renderer.enabled = b;
		GameObject.Find("Inif_000_c").renderer.enabled = f;
		GameObject.Find("Shader_a").renderer.enabled = c;
		
		SelectCarsShow(a);
		CarShow(c);//显示车模
		MarksShow(c);
		WheelsShow(c);
		// Colliders on the root Car and CarCollider objects are enabled only in scene 3; every
		// other scene disables them.
		collHide(e);
		ColliderShow(d);
		MadaShow(d);
		PowerShow(d);//能量
		PowerLineShow(d);
		Rebuilt_INDEX_Show(e);
		WheelsPowerShow(e);
		ClockShow(e);


		RebuiltShow(e);
		// The score panel, lights and lists are hidden on every scene change, whatever the scene.
		ScoreShow(false);
		Light_On(false);
		GameObject.Find("lists").renderer.enabled=false;
		
	}
	#endregion  Scences



	/// <summary>
	/// One-hot flags for scenes -1, 0, 1, 2, 3 and 4, in that order. init_scences sets them and
	/// UI_Update reads c to f to choose which scene menu to show.
	/// </summary>
	public bool a, b, c, d, e, f; 
	
	/// <summary>
	/// A Lerp t of 100 clamps to 1, so both objects jump. true puts Menu_SC0 at y 0 and the toggle
	/// at x 100; false puts Menu_SC0 at y 250 and the toggle at x 0.
	/// </summary>
	public void showMM(bool toogle){
		GameObject SC0 = GameObject.Find("Menu_SC0");
		GameObject arrOpen0_A = GameObject.Find("Menu_main_Toogle");
		if(toogle) {
			SC0.transform.position = Vector3.Lerp(SC0.transform.position, new Vector3(SC0.transform.position.x, 0,SC0.transform.position.z), 100);
			arrOpen0_A.transform.position = Vector3.Lerp(arrOpen0_A.transform.position, new Vector3(100, arrOpen0_A.transform.position.y,arrOpen0_A.transform.position.z), 100);
		}else{
			SC0.transform.position = Vector3.Lerp(SC0.transform.position, new Vector3(SC0.transform.position.x, 250,SC0.transform.position.z), 100);
			arrOpen0_A.transform.position = Vector3.Lerp(arrOpen0_A.transform.position, new Vector3(0, arrOpen0_A.transform.position.y,arrOpen0_A.transform.position.z), 100);
		}
	}

	/// <summary>
	/// test decides whether the menu and its toggle are on screen at all. toogel decides whether
	/// the menu is open (y 0) or tucked at y 100. The arr_0 arrow's y scale sign is flipped to
	/// match, and its sign is the reverse of the one the four scene menus use.
	/// </summary>
	public void showMenu_SC0(bool test, bool toogel,float sp){
		GameObject SC0 = GameObject.Find("Menu_main");
		GameObject arrOpen0 = GameObject.Find("Menu_main_Toogle");
		GameObject close0 = GameObject.Find("arr_0");
		if(test) {
			arrOpen0.transform.position = Vector3.Lerp(arrOpen0.transform.position, new Vector3(arrOpen0.transform.position.x, 0,arrOpen0.transform.position.z), sp);
			///open or close
			if(toogel){
				SC0.transform.position = Vector3.Lerp(SC0.transform.position, new Vector3(SC0.transform.position.x, 0,SC0.transform.position.z), sp);
				close0.transform.localScale=new Vector3( close0.transform.localScale.x,-9.013843f,close0.transform.localScale.z) ;
			}else{
				SC0.transform.position = Vector3.Lerp(SC0.transform.position, new Vector3(SC0.transform.position.x, 100,SC0.transform.position.z), sp);
				close0.transform.localScale=new Vector3( close0.transform.localScale.x,9.013843f,close0.transform.localScale.z) ;
			}
			
		}else{
			SC0.transform.position = Vector3.Lerp(SC0.transform.position, new Vector3(SC0.transform.position.x, 100,SC0.transform.position.z), sp);
			arrOpen0.transform.position = Vector3.Lerp(arrOpen0.transform.position, new Vector3(arrOpen0.transform.position.x, 100,arrOpen0.transform.position.z), sp);
		}
	}
	
	/// <summary>
	/// Same pattern as the main menu, but this menu and its toggle hide at y -200. Scene menus 2
	/// and 3 use the same heights, and menu 4 uses -100.
	/// </summary>
	public void showMenu_SC1(bool test, bool toogel,float sp){
		GameObject SC1 = GameObject.Find("Menu_SC1");
		GameObject arrOpen1 = GameObject.Find("Menu_SC1_Toogle");
		GameObject close1 = GameObject.Find("arr_1");
		if(test) {
			arrOpen1.transform.position = Vector3.Lerp(arrOpen1.transform.position, new Vector3(arrOpen1.transform.position.x, 0,arrOpen1.transform.position.z), sp);
			///open or close
			if(toogel){
				SC1.transform.position = Vector3.Lerp(SC1.transform.position, new Vector3(SC1.transform.position.x, 0,SC1.transform.position.z), sp);
				close1.transform.localScale=new Vector3( close1.transform.localScale.x,9.013843f,close1.transform.localScale.z) ;
			}else{
				SC1.transform.position = Vector3.Lerp(SC1.transform.position, new Vector3(SC1.transform.position.x, -200,SC1.transform.position.z), sp);
				close1.transform.localScale=new Vector3( close1.transform.localScale.x,-9.013843f,close1.transform.localScale.z) ;
			}
		}else{
			SC1.transform.position = Vector3.Lerp(SC1.transform.position, new Vector3(SC1.transform.position.x, -200,SC1.transform.position.z), sp);
			arrOpen1.transform.position = Vector3.Lerp(arrOpen1.transform.position, new Vector3(arrOpen1.transform.position.x, -200,arrOpen1.transform.position.z), sp);
		}
	}
	
	public void showMenu_SC2(bool test, bool toogel,float sp){
		GameObject SC2 = GameObject.Find("Menu_SC2");
		GameObject arrOpen2 = GameObject.Find("Menu_SC2_Toogle");
		GameObject close2 = GameObject.Find("arr_2");
		if(test) {
			arrOpen2.transform.position = Vector3.Lerp(arrOpen2.transform.position, new Vector3(arrOpen2.transform.position.x, 0,arrOpen2.transform.position.z), sp);
			///open or close
			if(toogel){
				SC2.transform.position = Vector3.Lerp(SC2.transform.position, new Vector3(SC2.transform.position.x, 0,SC2.transform.position.z), sp);
				close2.transform.localScale=new Vector3( close2.transform.localScale.x,9.013843f,close2.transform.localScale.z) ;
			}else{
				SC2.transform.position = Vector3.Lerp(SC2.transform.position, new Vector3(SC2.transform.position.x, -200,SC2.transform.position.z), sp);
				close2.transform.localScale=new Vector3( close2.transform.localScale.x,-9.013843f,close2.transform.localScale.z) ;
			}
		}else{
			SC2.transform.position = Vector3.Lerp(SC2.transform.position, new Vector3(SC2.transform.position.x, -200,SC2.transform.position.z), sp);
			arrOpen2.transform.position = Vector3.Lerp(arrOpen2.transform.position, new Vector3(arrOpen2.transform.position.x, -200,arrOpen2.transform.position.z), sp);
		}
	}
	
	public void showMenu_SC3(bool test, bool toogel,float sp){
		GameObject SC3 = GameObject.Find("Menu_SC3");
		GameObject arrOpen3 = GameObject.Find("Menu_SC3_Toogle");
		GameObject close3 = GameObject.Find("arr_3");
		if(test) {
			arrOpen3.transform.position = Vector3.Lerp(arrOpen3.transform.position, new Vector3(arrOpen3.transform.position.x, 0,arrOpen3.transform.position.z), sp);
			///open or close
			if(toogel){
				SC3.transform.position = Vector3.Lerp(SC3.transform.position, new Vector3(SC3.transform.position.x, 0,SC3.transform.position.z), sp);
				close3.transform.localScale=new Vector3( close3.transform.localScale.x,9.013843f,close3.transform.localScale.z) ;
			}else{
				SC3.transform.position = Vector3.Lerp(SC3.transform.position, new Vector3(SC3.transform.position.x, -200,SC3.transform.position.z), sp);
				close3.transform.localScale=new Vector3( close3.transform.localScale.x,-9.013843f,close3.transform.localScale.z) ;
			}
		}else{
			SC3.transform.position = Vector3.Lerp(SC3.transform.position, new Vector3(SC3.transform.position.x, -200,SC3.transform.position.z), sp);
			arrOpen3.transform.position = Vector3.Lerp(arrOpen3.transform.position, new Vector3(arrOpen3.transform.position.x, -200,arrOpen3.transform.position.z), sp);
		}
	}
	
	/// <summary>
	/// Menu 4 hides at y -100, half the -200 that menus 1 to 3 use.
	/// </summary>
	public void showMenu_SC4(bool test, bool toogel,float sp){
		GameObject SC4 = GameObject.Find("Menu_SC4");
		GameObject arrOpen4 = GameObject.Find("Menu_SC4_Toogle");
		GameObject close4 = GameObject.Find("arr_4");
		if(test) {
			arrOpen4.transform.position = Vector3.Lerp(arrOpen4.transform.position, new Vector3(arrOpen4.transform.position.x, 0,arrOpen4.transform.position.z), sp);
			///open or close
			if(toogel){
				SC4.transform.position = Vector3.Lerp(SC4.transform.position, new Vector3(SC4.transform.position.x, 0,SC4.transform.position.z), sp);
				close4.transform.localScale=new Vector3( close4.transform.localScale.x,9.013843f,close4.transform.localScale.z) ;
			}else{
				SC4.transform.position = Vector3.Lerp(SC4.transform.position, new Vector3(SC4.transform.position.x, -100,SC4.transform.position.z), sp);
				close4.transform.localScale=new Vector3( close4.transform.localScale.x,-9.013843f,close4.transform.localScale.z) ;
			}
		}else{
			SC4.transform.position = Vector3.Lerp(SC4.transform.position, new Vector3(SC4.transform.position.x, -100,SC4.transform.position.z), sp);
			arrOpen4.transform.position = Vector3.Lerp(arrOpen4.transform.position, new Vector3(arrOpen4.transform.position.x, -100,arrOpen4.transform.position.z), sp);
		}
	}
	
	/// <summary>
	/// Shows or hides the MDT1, 2 and 4 to 7 labels; there is no MDT3. When shown, it colors three
	/// parts red, green and blue, and otherwise white. Reading renderer.materials gives each
	/// renderer its own material copies, so these colors do not reach other objects that share the
	/// original material.
	/// </summary>
	public void madaShow(bool test) {
		GameObject.Find ("MDT1").renderer.enabled = test;
		GameObject.Find ("MDT2").renderer.enabled = test;
		GameObject.Find ("MDT4").renderer.enabled = test;
		GameObject.Find ("MDT5").renderer.enabled = test;
		GameObject.Find ("MDT6").renderer.enabled = test;
		GameObject.Find ("MDT7").renderer.enabled = test;

		if (test) {	
			GameObject.Find ("V_FaDongji").renderer.materials [0].SetColor ("_Color", new Color (1.0f, 0.0f, 0.0f, 1.0f));
				GameObject.Find ("V_Biansuqi").renderer.materials [0].SetColor ("_Color", new Color (0.0f, 1.0f, 0.0f, 1.0f));
				GameObject.Find ("V_DianDongji").renderer.materials [0].SetColor ("_Color", new Color (0.0f, 0.0f, 1.0f, 1.0f));
		} else {
				GameObject.Find ("V_FaDongji").renderer.materials [0].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 1.0f));
			GameObject.Find ("V_Biansuqi").renderer.materials [0].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 1.0f));//变速器
			GameObject.Find ("V_DianDongji").renderer.materials [0].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 1.0f));
		}
	}

	/// <summary>
	/// A Lerp t of 100 clamps to 1, so both logos jump. Blue's target is built from Red's position
	/// after Red has moved. With test true, Red ends at y 85 and Blue at Red's x and z with y 250.
	/// </summary>
	public void MainLogo(bool test){
		GameObject UI_Main_Priralor_Red = GameObject.Find("UI_Main_Priralor_Red");
		GameObject UI_Main_Priralor_Blue = GameObject.Find("UI_Main_Priralor_Blue");
		if(test){
			UI_Main_Priralor_Red.transform.position = Vector3.Lerp(UI_Main_Priralor_Red.transform.position, new Vector3(UI_Main_Priralor_Red.transform.position.x, 85,UI_Main_Priralor_Red.transform.position.z), 100);
			UI_Main_Priralor_Blue.transform.position = Vector3.Lerp(UI_Main_Priralor_Red.transform.position, new Vector3(UI_Main_Priralor_Red.transform.position.x, 250,UI_Main_Priralor_Red.transform.position.z), 100);
		}else{
			UI_Main_Priralor_Red.transform.position = Vector3.Lerp(UI_Main_Priralor_Red.transform.position, new Vector3(UI_Main_Priralor_Red.transform.position.x, 250,UI_Main_Priralor_Red.transform.position.z), 100);
			UI_Main_Priralor_Blue.transform.position = Vector3.Lerp(UI_Main_Priralor_Red.transform.position, new Vector3(UI_Main_Priralor_Red.transform.position.x, 85,UI_Main_Priralor_Red.transform.position.z), 100);
		}
	}
	
	/// <summary>
	/// AllMainBack sits at y 0 when shown and y 250 when hidden.
	/// </summary>
	public void SelectCarsShow(bool test){
		GameObject TheShow=GameObject.Find("AllMainBack");
		if(test){
			TheShow.transform.position = Vector3.Lerp(TheShow.transform.position, new Vector3(TheShow.transform.position.x, 0,TheShow.transform.position.z), 100);
		}
		else{
			TheShow.transform.position = Vector3.Lerp(TheShow.transform.position, new Vector3(TheShow.transform.position.x, 250,TheShow.transform.position.z), 100);
		}
	}

	/// <summary>
	/// Turns on the renderer of every descendant of a Car-tagged object, except descendants that
	/// are themselves tagged Car. Each of those descendants must have a renderer.
	/// </summary>
	public void initCar(){
		GameObject[] c = GameObject.FindGameObjectsWithTag("Car");
		
		
		
		
		foreach (GameObject CC in c)
		{
			Transform[] Gab = CC.GetComponentsInChildren<Transform>();
			
			foreach(Transform IMG in Gab)
			{
				if(IMG.gameObject.tag != "Car")
					IMG.gameObject.renderer.enabled = true;
			}
		}
	}
	
	//---------------------------------------显示UI控制群
	
	
	
	
	#region 
	
	
	public void HideBGImages(bool test){
		// Every descendant of BG whose name is not BG gets its renderer disabled, whatever the
		// argument.
		GameObject img=GameObject.Find("BG"); 
		Transform[] Gab = img.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gab)
		{
			if(IMG.name != "BG")IMG.renderer.enabled = false;
		}		
	}
	
	
	/// <summary>
	/// The named object must exist and have a renderer.
	/// </summary>
	public void showInif(string inifName ,bool isShow){
		GameObject OBJpos=GameObject.Find(inifName);
		OBJpos.renderer.enabled = isShow;
	}
	
	public void sphereShow(bool test){
		GameObject a=GameObject.Find("000"); 
		a.renderer.enabled = test;
	}
	#endregion //车体透明度切换
	
	/// <summary>
	/// Changes the shader of the Car_TRAN asset itself. Every renderer that setMat or ObjView_Ref
	/// gave Car_TRAN switches together: to Particles/Additive with a cyan tint at alpha 0.05, or to
	/// Transparent/Specular with grey at alpha 0.
	/// </summary>
	public void CarRefSwitch(bool test){
		if(test){
			Material carTran=Resources.Load ("Car_TRAN")as Material;
			
			Shader shader = Shader.Find ("Particles/Additive");
			carTran.shader=shader;
			carTran.SetColor("_TintColor",new Color(0f,1f,1f,0.05f) );}
		
		else{
			Material carTran=Resources.Load ("Car_TRAN")as Material;
			Shader shader = Shader.Find ("Transparent/Specular");
			carTran.shader=shader;
			carTran.SetColor("_Color",new Color(0.5f,0.5f,0.5f,0) );
		}
	}
	#region 

	/// <summary>
	/// UI_Power sits at y 0 when shown and is moved down to y -350 when hidden.
	/// </summary>
	public void PowerShow(bool test)
	{
		GameObject panel=GameObject.Find("UI_Power");
		if(test)
		{
			panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 0f,panel.transform.position.z), 100);
		}else
		{

			panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -350f,panel.transform.position.z), 100);

		}
	}

	/// <summary>
	/// UI_Rebuilt_INDEX sits at y 0 when shown and y -100 when hidden.
	/// </summary>
	public void Rebuilt_INDEX_Show(bool test)
	{
		GameObject panel=GameObject.Find("UI_Rebuilt_INDEX");
		if(test)
		{
			panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 0f,panel.transform.position.z), 100);
		}else
		{
			
			panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -100f,panel.transform.position.z), 100);
			
		}
	}

	#endregion
	
	#region 
	public void RebuiltShow(bool test)
	{
		GameObject panel=GameObject.Find("UI_rebuilt");

		if(test)
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 0f,panel.transform.position.z), 100);
			}else
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -100f,panel.transform.position.z), 100);
			
		}
	}



	
	/// <summary>
	/// Shows every Pic icon again. autoPlay hides an icon when it reveals that part, and ViewMat
	/// treats hidden icons as revealed parts, so this clears that record.
	/// </summary>
	public void IconRebulitShow()
	{
		
		GameObject[] pics=GameObject.FindGameObjectsWithTag("Pic");
		foreach (GameObject gg2 in pics)
		{
        			gg2.renderer.enabled=true;
		}
	}
#endregion

	#region 
	/// <summary>
	/// ColorShow and ColorShow2 move the same Re_color panel. ColorShow shows it at y -100 and
	/// ColorShow2 at y 0; both hide it at -500.
	/// </summary>
	public void ColorShow(bool test)
	{
		GameObject panel=GameObject.Find("Re_color");

		if(test)
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -100,panel.transform.position.z), 100);
			}else
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -500,panel.transform.position.z), 100);
			
		}
	}
	 /// <summary>
	 /// Moves the Me_color variant panel. UI_Update calls this every frame, showing it only in
	 /// scene 0.
	 /// </summary>
	 public void ColorShow3(bool test)
	{
		GameObject panel=GameObject.Find("Me_color");
		
		if(test)
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 0,panel.transform.position.z), 100);
		}else
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -500,panel.transform.position.z), 100);
			
		}
	}
	
	public void ColorShow2(bool test)
	{
		GameObject panel=GameObject.Find("Re_color");
		
		if(test)
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 0,panel.transform.position.z), 100);
		}else
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -500,panel.transform.position.z), 100);
			
		}
	}
	
	/// <summary>
	/// The decal panel shows at y 300 and hides at -500. UI_Began's _Fl and _Re buttons switch it
	/// against the rebuild panel.
	/// </summary>
	public void FlowerShow(bool test)
	{
		GameObject panel=GameObject.Find("UI_Decal");
		
		if(test)
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 300,panel.transform.position.z), 100);
		}else
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, -500,panel.transform.position.z), 100);
			
		}
	}

	/// <summary>
	/// The score panel hides at y 300, above its shown position of 0.
	/// </summary>
	public void ScoreShow(bool test)
	{
		GameObject panel=GameObject.Find("UI_Score");
		
		if(test)
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 0,panel.transform.position.z), 100);
		}else
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 300,panel.transform.position.z), 100);
			
		}
	}
	public void ClockShow(bool test)
	{
		GameObject panel=GameObject.Find("UI_Clocks_");
		
		if(test)
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 0,panel.transform.position.z), 100);
		}else
		{panel.transform.position = Vector3.Lerp(panel.transform.position, new Vector3(panel.transform.position.x, 150,panel.transform.position.z), 100);
			
		}
	}
	
	/// <summary>
	/// true puts the clock in its start state: HSS.clock cleared, the start label and a white face.
	/// false sets the stop label and a black face, shows all part icons again, and hides the
	/// lights, Shader_a, the collider parts and the car.
	/// </summary>
	public void ClockSwitch(bool test)
	{
		GameObject clockFace=GameObject.Find("UI_Clocks");
		GameObject startButton=GameObject.Find("startButton");

		if(test)
		{
			HSS.clock=false;
			startButton.GetComponent<TextMesh>().text ="开始";

			clockFace.renderer.material.color= new Color(1f, 1f, 1f, 1f);
		}else
		{	
			startButton.GetComponent<TextMesh>().text ="停止";
			clockFace.renderer.material.color= new Color(0f, 0f, 0f, 1f);
			IconRebulitShow();
			Light_On(false);
			lig=false;
	GameObject.Find ("Shader_a").renderer.enabled=false;
			ColliderShow(false);
			CarShow(false);
		}
	}

	/// <summary>
	/// Resets the rebuild view. It shows every part icon and hides the lights, Shader_a, the lists
	/// object and all collider parts; init_scences runs it on every scene change.
	/// </summary>
	public void rebulitCar_init()
	{
		IconRebulitShow();Light_On(false);GameObject.Find ("Shader_a").renderer.enabled=false;GameObject.Find("lists").renderer.enabled=false; ColliderShow(false);}
	#endregion
	
	#region 车模型显示开关
	/// <summary>
	/// Hides the renderer of every descendant of Gab that is not tagged CarCollider.
	/// </summary>
	public void dis_dis(GameObject Gab)
	{
		Transform[] Gat = Gab.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.gameObject.tag != "CarCollider")IMG.gameObject.renderer.enabled = false;
		}
	}

	/// <summary>
	/// After every CarCollider part is set to test, eight named C_ parts are forced hidden through
	/// dis_dis. Those eight stay invisible even when test is true.
	/// </summary>
	public void ColliderShow(bool test)
	{
		GameObject[] Gab = GameObject.FindGameObjectsWithTag("CarCollider");
		foreach (GameObject BCC in Gab)
		{
			Transform[] Gat = BCC.GetComponentsInChildren<Transform>();
			foreach(Transform IMG in Gat)
			{
				if(IMG.gameObject.tag != "CarCollider")IMG.gameObject.renderer.enabled = test;
			}
			
		}
		
		dis_dis(GameObject.Find("C_004_RoolFront"));
		dis_dis(GameObject.Find("C_005_RoolBack"));
		dis_dis(GameObject.Find("C_006_P_Fadongji"));
		dis_dis(GameObject.Find("C_007_P_Biansuqi"));
		dis_dis(GameObject.Find("C_008_P_Diandongji"));
		dis_dis(GameObject.Find("C_009_P_DianjiCtrl"));
		dis_dis(GameObject.Find("C_010_P_Dianchi"));
		dis_dis(GameObject.Find("C_011_P_DianchiCtrl"));
	}
	
	/// <summary>
	/// After every Car part is set to test, the three V_ wheel objects are forced hidden. They stay
	/// invisible even when the rest of the car is shown.
	/// </summary>
	public void CarShow(bool test)
	{
		GameObject[] carss=GameObject.FindGameObjectsWithTag("Car");
		foreach (GameObject carName in carss)
		{
			Transform[] Gab = carName.GetComponentsInChildren<Transform>();
			foreach(Transform IMG in Gab)
			{	
				if(IMG.gameObject.tag != "Car")IMG.gameObject.renderer.enabled = test;
			}
			
		}
		
		
		GameObject WheelA=GameObject.Find("V_001_Wheel_A");
		Transform[] WheelAB = WheelA.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in WheelAB)
		{
			if(IMG.gameObject.tag != "Car")IMG.gameObject.renderer.enabled = false;
		}
		
		GameObject WheelB=GameObject.Find("V_002_Wheel_B");
		Transform[] WheelBB = WheelB.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in WheelBB)
		{
			if(IMG.gameObject.tag != "Car")IMG.gameObject.renderer.enabled = false;
		}
		
		GameObject WheelC=GameObject.Find("V_003_Wheel_C");
		Transform[] WheelCC = WheelC.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in WheelCC)
		{
			if(IMG.gameObject.tag != "Car")IMG.gameObject.renderer.enabled = false;
		}
		
	}
	
	/// <summary>
	/// The three C_ wheel objects are moved rather than hidden: y -1969.128 when shown, parked at y
	/// 1000 otherwise.
	/// </summary>
	public void WheelsPowerShow(bool test)
	{
		GameObject CheckWA=GameObject.Find ("C_001_Wheel_A");
		GameObject CheckWB=GameObject.Find ("C_002_Wheel_B");
		GameObject CheckWC=GameObject.Find ("C_003_Wheel_C");
		if(test)
		{
			CheckWA.transform.position = new Vector3(CheckWA.transform.position.x, -1969.128f,CheckWA.transform.position.z);
			CheckWB.transform.position = new Vector3(CheckWB.transform.position.x, -1969.128f,CheckWB.transform.position.z);
			CheckWC.transform.position = new Vector3(CheckWC.transform.position.x, -1969.128f,CheckWC.transform.position.z);
		}else
		{
			CheckWA.transform.position = new Vector3(CheckWA.transform.position.x, 1000f,CheckWA.transform.position.z);
			CheckWB.transform.position = new Vector3(CheckWB.transform.position.x, 1000f,CheckWB.transform.position.z);
			CheckWC.transform.position = new Vector3(CheckWC.transform.position.x, 1000f,CheckWC.transform.position.z);
		}
	}
	
	/// <summary>
	/// Turns the renderers of six named V_ parts on or off together. It is distinct from madaShow,
	/// which handles the MDT labels and tints.
	/// </summary>
	public void MadaShow(bool test){
		GameObject va=GameObject.Find ("V_FaDongji");
		GameObject vb=GameObject.Find ("V_Biansuqi");
		GameObject vc=GameObject.Find ("V_DianDongji");
		GameObject cb=GameObject.Find ("V_DianjiCtrl");
		GameObject vd=GameObject.Find ("V_Dianchi");
		GameObject ve=GameObject.Find ("V_DianchiCtrl");
		
		va.renderer.enabled =test;
		vb.renderer.enabled =test;
		vc.renderer.enabled =test;
		cb.renderer.enabled =test;
		vd.renderer.enabled =test;
		ve.renderer.enabled =test;
	}
	
	/// <summary>
	/// The rotation wheel is moved to y 0 or parked at y 1000 rather than toggled.
	/// </summary>
	public void WheelsShow(bool test)
	{
		GameObject Wheel=GameObject.Find ("Wheel_for_rotation");
		if(test)
		{
			Wheel.transform.position = new Vector3(Wheel.transform.position.x, 0,Wheel.transform.position.z);
		}else
		{
			Wheel.transform.position = new Vector3(Wheel.transform.position.x, 1000f,Wheel.transform.position.z);
		}
	}
	
	
	/// <summary>
	/// Turns on or off the renderer of every descendant of FX, except objects named FX.
	/// </summary>
	public void PowerLineShow(bool test)
	{
		
		GameObject pp=GameObject.Find ("FX");
		Transform[] Gab = pp.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gab)
		{
			if(IMG.gameObject.name != "FX")IMG.gameObject.renderer.enabled = test;
		}
		
	}
	
	/// <summary>
	/// Mark is moved to y 0 when shown and parked at y 1000 otherwise.
	/// </summary>
	public void MarksShow(bool test)
	{
		GameObject Mark=GameObject.Find ("Mark");
		
		if(test)
		{Mark.transform.position = new Vector3(Mark.transform.position.x, 0,Mark.transform.position.z);
		}else
		{Mark.transform.position = new Vector3(Mark.transform.position.x, 1000f,Mark.transform.position.z);
		}
	}
	
	/// <summary>
	/// Sets only the collider of each root Car and CarCollider object, not the colliders of their
	/// children.
	/// </summary>
	public void collHide(bool test){
		
		GameObject[] Gab = GameObject.FindGameObjectsWithTag("CarCollider");
		foreach (GameObject BCC in Gab)
		{BCC.collider.enabled = test;}
		
		
		GameObject[] c = GameObject.FindGameObjectsWithTag("Car");
		foreach (GameObject CC in c){CC.collider.enabled = test;}}
	
	
	
	
	#endregion 
	
	
	
	public void BG_Show_1(bool test){
		GameObject bg_1=GameObject.Find ("bg_1");
		if(test){bg_1.transform.position = new Vector3(bg_1.transform.position.x, 0,bg_1.transform.position.z);
		}else{bg_1.transform.position = new Vector3(bg_1.transform.position.x, 200,bg_1.transform.position.z);}
	}
public void Light_On(bool test){
		GameObject lights=GameObject.Find("Light_On"); 
		if(test){lights.transform.position = new Vector3(lights.transform.position.x, 0,lights.transform.position.z);
		}else{lights.transform.position = new Vector3(lights.transform.position.x, -200,lights.transform.position.z);}
	}


	public void GLShow(bool test){ }

	/// <summary>
	/// Targets Target, sets distance 500 within 400 to 600 and y limits 0 to 90, and resets the
	/// camera to (0,-1900,-500) with no rotation.
	/// </summary>
	public void InitCameras_SC1()
	{
		GV.target=GameObject.Find("Target").transform;
		GV.distance=500;
		GV.minDistance=400;
		GV.maxDistance=600;
		GV.yMinLimit=0;
		GV.yMaxLimit=90;

		Camera.main.gameObject.transform.position = new Vector3(0,-1900,-500);
		Camera.main.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
	}
	
	/// <summary>
	/// Sets the target and y limits, leaves distance alone, and places the camera at a fixed angled
	/// pose. needDamping is off during the change and on again afterwards.
	/// </summary>
	public void InitCameras_SC2()
	{
		GV.needDamping=false;
		GV.target=GameObject.Find("Target").transform;
		GV.yMinLimit=0;
		GV.yMaxLimit=90;
		Camera.main.gameObject.transform.position = new Vector3(200,-1792,-345);
		Camera.main.gameObject.transform.rotation = Quaternion.Euler(new Vector3(20,330,0));
		GV.needDamping=true;
	}
	
	/// <summary>
	/// Same target, limits and pose as InitCameras_SC1, but GV.distance is left unchanged and the
	/// field of view is set to 45.
	/// </summary>
	public void InitCameras(){
		GV.target=GameObject.Find("Target").transform;
		GV.minDistance=400;
		GV.maxDistance=600;
		GV.yMinLimit=0;
		GV.yMaxLimit=90;
		Camera.main.gameObject.transform.position = new Vector3(0,-1900,-500);
		Camera.main.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
		Camera.main.fieldOfView = 45;
	}
	/// <summary>
	/// Automatic walkthrough. Each step frames a camera preset, waits pause seconds, reveals one
	/// part, hides its icon, plays the click sound and moves the pointer.
	/// </summary>
	IEnumerator autoPlay(){

		// Each step writes a pointer position to UIRE.Stop. The x value steps through -274, 274,
		// 36 and -148 as the walkthrough moves through its part groups.
		UI_Rebulit_2 UIRE=GameObject.Find("Scenes").GetComponent("UI_Rebulit_2") as UI_Rebulit_2;
		GV.needDamping=true;
		GV.yMinLimit=0;
		GV.yMaxLimit=180;
		// Every icon is shown first, so the icons hidden during this run mark exactly the parts
		// revealed so far, which is what ViewMat reads.
		GameObject[] icons=GameObject.FindGameObjectsWithTag("Pic");
		foreach (GameObject tt in icons)
			{			tt.renderer.enabled=true;}
		HSS.carnum=0;
		GameObject.Find ("Shader_a").renderer.enabled=false;
		float pause = 1f;
		UIRE.Stop=new Vector3(-274,-82.55096f,0);
		CamerasPut("0");
		yield return new WaitForSeconds(pause);
		// This check follows every wait. When mybreak is set, it is cleared and the run ends, so a
		// cancel takes effect within one pause of 1 second and the flag is left false for the next
		// run.
		if (mybreak==true){mybreak=false;yield break;}
		GameObject cars=GameObject.Find("V_013_CarSurface"); 
		// The icon name comes from the part name: "V_013_CarSurface".Substring(2,3) is "013",
		// giving img_013. Every part name used here must keep that V_ plus three-digit prefix.
		GameObject img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Transform[] Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		// Runs after the reveal and after the icon is hidden, so ViewMat counts this part among
		// the revealed ones.
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("7");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_015_DoorA"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_016_DoorB"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("8");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_017_DoorC"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_018_DoorD"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("5");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_023_CarFront"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("6");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_024_CarBack"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("9");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_025_BackChongdian"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("0");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_012_CarInside"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(274,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("5");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_006_P_Fadongji"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(36,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("5");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_007_P_Biansuqi"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(36,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("5");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_008_P_Diandongji"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(36,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("00");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_004_RoolFront"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(36,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("00");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_005_RoolBack"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(36,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("0");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_003_Wheel_C"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(36,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("5");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_009_P_DianjiCtrl"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(-148,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("3");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_021_LightC"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(-148,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("4");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_022_LightD"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(-148,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("3");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_014_Chair"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(-148,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("4");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_010_P_Dianchi"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(-148,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("6");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_011_P_DianchiCtrl"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(-148,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("1");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_019_LightA"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		UIRE.Stop=new Vector3(-148,-82.55096f,0);
		if (mybreak==true){mybreak=false;yield break;}
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("2");
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		cars=GameObject.Find("V_020_LightB"); 
		img=GameObject.Find("img_"+cars.name.Substring(2,3)); 
		img.renderer.enabled=false;
		Gat = cars.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != "Car")	IMG.renderer.enabled = true;
		}
		music_s_4.Play();
		checkTrans(cars);
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		// At the end of a full run, the camera returns to the init preset, the y limits go back to
		// 0 to 90, damping is turned off, the button shows play again, and the main and scene 3
		// menus are marked open.
		CamerasPut("init");
		
		
		yield return new WaitForSeconds(pause);
		if (mybreak==true){mybreak=false;yield break;}
		CamerasPut("init");

		GV.yMinLimit=0f;
		GV.yMaxLimit=90;
		GV.needDamping=false;
		au.SetTexture("_MainTex",playMap);
		too0 = true;
		too3 = true;

	}
/// <summary>
/// Tells ViewMat whether the part just revealed is one of the thirteen listed V_ parts; the same
/// list appears in ViewMat.
/// </summary>
public void checkTrans(GameObject babalaObj){
		if(babalaObj.name == "V_015_DoorA"
		   ||babalaObj.name == "V_016_DoorB"
		   ||babalaObj.name == "V_017_DoorC"
		   ||babalaObj.name == "V_018_DoorD"
		   ||babalaObj.name == "V_019_LightA"
		   ||babalaObj.name == "V_020_LightB"
		   ||babalaObj.name == "V_021_LightC"
		   ||babalaObj.name == "V_022_LightD"
		   ||babalaObj.name == "V_023_CarFront"
		   ||babalaObj.name == "V_024_CarBack"
		   ||babalaObj.name == "V_013_CarSurface"
		   ||babalaObj.name == "V_012_CarInside"
		   ||babalaObj.name == "V_025_BackChongdian")
		{
			ViewMat(true);
		}else{
			ViewMat(false);
		}
	}

	/// <summary>
	/// A hidden Pic icon marks a revealed part. "img_013".Substring(4,3) gives "013", which finds
	/// V_013 and C_013. With test true, every revealed V_ part is shown and its C_ counterpart
	/// hidden. With test false, listed V_ parts swap to their C_ counterparts and the rest show
	/// normally. Each C_ part then gets Car_TRAN.
	/// </summary>
	public void ViewMat(bool test)
	{
		GameObject[] Gab = GameObject.FindGameObjectsWithTag("Pic");
		foreach(GameObject IMG in Gab)
		{
			if(!IMG.renderer.enabled)
			{
				// The icon name must be at least seven characters long, and a matching V_ and C_
				// object must exist, because both results are used without a null check.
				GameObject BCC = Get_obj_With_Img("V_" + IMG.name.Substring(4,3));
				GameObject BCD = Get_obj_With_Img_C("C_" + IMG.name.Substring(4,3));
				if(test)
				{
					ObjView(BCC,true);
					ObjView(BCD,!test);
				}else
				{
					if(BCC.name == "V_015_DoorA"
					   ||BCC.name == "V_016_DoorB"
					   ||BCC.name == "V_017_DoorC"
					   ||BCC.name == "V_018_DoorD"
					   ||BCC.name == "V_019_LightA"
					   ||BCC.name == "V_020_LightB"
					   ||BCC.name == "V_021_LightC"
					   ||BCC.name == "V_022_LightD"
					   ||BCC.name == "V_023_CarFront"
					   ||BCC.name == "V_024_CarBack"
					   ||BCC.name == "V_013_CarSurface"
					   ||BCC.name == "V_012_CarInside"
					   ||BCC.name == "V_025_BackChongdian")
					{
						ObjView(BCC,false);
						ObjView(BCD,true);
					}else
					{
						ObjView(BCC,true);
						ObjView(BCD,false);
					}
				}
				setMat(BCD.name,"Car_TRAN");
			}

		}

	}
	/// <summary>
	/// Returns the first Car-tagged object whose name begins with the five characters in t; for
	/// example, "V_013" matches "V_013_CarSurface". It returns null when none matches. Every
	/// Car-tagged name must be at least five characters long.
	/// </summary>
	public GameObject Get_obj_With_Img(string t)
	{
		GameObject[] rr=GameObject.FindGameObjectsWithTag("Car"); 
		
		foreach(GameObject gg in rr)
		{
			if(gg.name.Substring(0,5) ==t)return gg;
		}
		return null;
	}
	
	/// <summary>
	/// Same search as Get_obj_With_Img over CarCollider-tagged objects, used for the C_
	/// counterparts.
	/// </summary>
	public GameObject Get_obj_With_Img_C(string t)
	{
		GameObject[] rr=GameObject.FindGameObjectsWithTag("CarCollider"); 
		
		foreach(GameObject gg in rr)
		{
			if(gg.name.Substring(0,5) ==t)return gg;
		}
		return null;
	}
	/// <summary>
	/// Sets renderer visibility on every descendant whose tag differs from DisObj's; the root is
	/// skipped because its tag always matches.
	/// </summary>
	public void ObjView(GameObject DisObj,bool test)
	{
		Transform[] Gat = DisObj.GetComponentsInChildren<Transform>();
		foreach(Transform IMG in Gat)
		{
			if(IMG.tag != DisObj.tag)
			{
				IMG.renderer.enabled = test;
			}
		}
	}
/// <summary>
/// Finds the object again by name, so if several objects share that name, only the one
/// GameObject.Find returns is changed. Every slot of each matching renderer gets the material named
/// mat.
/// </summary>
public void setMat(string obj,string mat)
{
	GameObject DisObj=GameObject.Find(obj);
	Transform[] Gat = DisObj.GetComponentsInChildren<Transform>();
	foreach(Transform IMG in Gat)
	{
		if(IMG.tag != DisObj.tag)
		{
			Material[] Cat = new Material[IMG.renderer.materials.Length];
			for(int i = 0; i < Cat.Length; i++)
			{
				Cat[i] = Resources.Load(mat) as Material;
			}
	
			for(int i = 0 ; i < IMG.renderer.materials.Length; i++)
			{	
				IMG.renderer.materials=Cat;
			}
	
		}
	}
}
	/// <summary>
	/// A table of camera presets. Each writes GV.x and GV.y and sets distance 500. A string with no
	/// match leaves GV unchanged. "side" and "left" give the same values, and so do "top", "front"
	/// and "00".
	/// </summary>
	public void CamerasPut(string where){
		
		if(where=="init") {
		GV.x = 20;
		GV.y = 44;
		GV.distance=500;
		}
		if(where=="top") {
		GV.x = 0;
		GV.y = 90;
		GV.distance=500;
		}
		if(where=="side") {
		GV.x =0;
		GV.y = 0;
		GV.distance=500;
		}
		if(where=="left") {
		GV.x =0;
		GV.y = 0;
		GV.distance=500;
		}
		if(where=="right") {
		GV.x =180;
		GV.y = 0;
		GV.distance=500;
		}
		if(where=="front") {
		GV.x =0;
		GV.y = 90;
		GV.distance=500;
		}
		if(where=="back") {
		GV.x =0;
		GV.y = 270;
		GV.distance=500;
		}
		if(where=="0") {
		GV.x = 32;
		GV.y = 7;
		GV.distance=500;
		}
				if(where=="00") {
					GV.x = 0;
					GV.y = 90;
					GV.distance=500;
					}
		
				if(where=="1") {
					GV.x = -300;
					GV.y = 7;
					GV.distance=500;
					}				

				
				if(where=="2") {
					GV.x = -240;
					GV.y = 7;
					GV.distance=500;
					}				
				
				if(where=="3") {
					GV.x = -60;
					GV.y = 7;
					GV.distance=500;
					}				
					
				if(where=="4") {
					GV.x = -120;
					GV.y = 7;
					GV.distance=500;
					}				
					
				if(where=="5") {
					GV.x = 90;
					GV.y = 23;
					GV.distance=500;
					}				
					
				if(where=="6") {
					GV.x = -90;
					GV.y = 13;
					GV.distance=500;
					}				
			
				if(where=="7") {
					GV.x = 15;
					GV.y = 27;
					GV.distance=500;
					}
				if(where=="8") {
					
					GV.x = 155;
					GV.y = 27;
					GV.distance=500;
			}
				if(where=="9") {
					GV.x = -90;
					GV.y = 3;
					GV.distance=500;
			}
		
	}	
	/// <summary>
	/// Locks the distance at 500, with minimum and maximum both 500, and locks both y limits at 90,
	/// then places the camera at a fixed pose.
	/// </summary>
	public void InitCameras2()
	{
		GV.target=GameObject.Find("Target").transform;
		GV.distance=500;
		GV.minDistance=500;
		GV.maxDistance=500;
		GV.yMinLimit=90;
		GV.yMaxLimit=90;
		Camera.main.gameObject.transform.position = new Vector3(-204,-1786,-500);
		Camera.main.gameObject.transform.rotation = Quaternion.Euler(new Vector3(13,26,0));
	}
	/// <summary>
	/// Stop request for autoPlay. init_scences and the shoot_4 button set it, and autoPlay clears
	/// it when it stops.
	/// </summary>
	public bool mybreak;
	/// <summary>
	/// Opening moves Me_color_info, then 02, 03 and 01, each to two x positions in turn, 0.02
	/// seconds apart and shifted by T_of. With choose 1, Me_color_01 ends at 7.728803 - 17.415 =
	/// -9.686197. Closing sends all four to x -150 with no T_of shift.
	/// </summary>
	IEnumerator GuiPlay(bool GuiTest){
		float pause = 0.02f;
		float T_of= 17.415f*choose;
		GameObject Gui_a = GameObject.Find("Me_color_01");
		GameObject Gui_b = GameObject.Find("Me_color_03");
		GameObject Gui_c = GameObject.Find("Me_color_02");
		GameObject Gui_d = GameObject.Find("Me_color_info");
		
		if(op){
			Gui_d.transform.position = new Vector3(-102.759670f-T_of, Gui_d.transform.position.y, Gui_d.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_d.transform.position = new Vector3(-92.31596f-T_of, Gui_d.transform.position.y, Gui_d.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_c.transform.position = new Vector3(-77.2189f-T_of, Gui_c.transform.position.y, Gui_c.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_c.transform.position = new Vector3(-61.33938f-T_of, Gui_c.transform.position.y, Gui_c.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-40f-T_of, Gui_b.transform.position.y, Gui_b.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-26.73705f-T_of, Gui_b.transform.position.y, Gui_b.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_a.transform.position = new Vector3(-7.728803f-T_of, Gui_a.transform.position.y, Gui_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_a.transform.position = new Vector3(7.728803f-T_of, Gui_a.transform.position.y, Gui_a.transform.position.z);
		}
		else{
			Gui_a.transform.position = new Vector3(-150, Gui_a.transform.position.y, Gui_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-150, Gui_b.transform.position.y, Gui_b.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_c.transform.position = new Vector3(-150, Gui_c.transform.position.y, Gui_c.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_d.transform.position = new Vector3(-150, Gui_d.transform.position.y, Gui_d.transform.position.z);
		}
	}
	
	/// <summary>
	/// Uses op2 to choose opening or closing. Opening slides UI_toogel, Cars_ToggleInfos and then
	/// Cars_ToggleMarks in two steps each; closing sends all three to x -200.
	/// </summary>
	IEnumerator GuiPlay2(bool GuiTest){
		float pause = 0.02f;
		float T_of= 17.415f*choose;
		GameObject Gui_a = GameObject.Find("Cars_ToggleMarks");
		GameObject Gui_b = GameObject.Find("Cars_ToggleInfos");
		GameObject Gui_c = GameObject.Find("UI_toogel");
		if(op2){
			Gui_c.transform.position = new Vector3(-104.2634f-T_of, Gui_c.transform.position.y, Gui_c.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_c.transform.position = new Vector3(-83.31476f-T_of, Gui_c.transform.position.y, Gui_c.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-73.17827f-T_of, Gui_b.transform.position.y, Gui_b.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-52.68507f-T_of, Gui_b.transform.position.y, Gui_b.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_a.transform.position = new Vector3(-28.15581f-T_of, Gui_a.transform.position.y, Gui_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_a.transform.position = new Vector3(-3.108562f-T_of, Gui_a.transform.position.y, Gui_a.transform.position.z);
		}
		else{
			Gui_a.transform.position = new Vector3(-200, Gui_a.transform.position.y, Gui_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-200, Gui_b.transform.position.y, Gui_b.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_c.transform.position = new Vector3(-200, Gui_c.transform.position.y, Gui_c.transform.position.z);
			yield return new WaitForSeconds(pause);
		}
	}
	
	/// <summary>
	/// Uses op4. Re_back moves alongside the color buttons through x -400, -200, 0, 200, 400 and
	/// 557, each minus T_of. Closing moves the buttons to -200 and Re_back through -360, -514 and
	/// -657; unlike GuiPlay, these closing positions are also shifted by T_of.
	/// </summary>
	IEnumerator GuiPlay4(bool GuiTest){
		float pause = 0.02f;
		float T_of= 17.415f*choose;
		GameObject Gui_a = GameObject.Find("Re_color_011");
		GameObject Gui_b = GameObject.Find("Re_color_061");
		GameObject Gui_c = GameObject.Find("Re_color_051");
		GameObject re_a = GameObject.Find("Re_back");
		if(op4){
			Gui_c.transform.position = new Vector3(-103f-T_of, Gui_c.transform.position.y, Gui_c.transform.position.z);
			re_a.transform.position = new Vector3(-400-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_c.transform.position = new Vector3(-89.98257f-T_of, Gui_c.transform.position.y, Gui_c.transform.position.z);
			re_a.transform.position = new Vector3(-200-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-76.0619f-T_of, Gui_b.transform.position.y, Gui_b.transform.position.z);
			re_a.transform.position = new Vector3(0-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-63.6706f-T_of, Gui_b.transform.position.y, Gui_b.transform.position.z);
			re_a.transform.position = new Vector3(200-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_a.transform.position = new Vector3(-49.5034f-T_of, Gui_a.transform.position.y, Gui_a.transform.position.z);
			re_a.transform.position = new Vector3(400-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_a.transform.position = new Vector3(-36.49075f-T_of, Gui_a.transform.position.y, Gui_a.transform.position.z);
			re_a.transform.position = new Vector3(557-T_of, re_a.transform.position.y, re_a.transform.position.z);
		}
		else{
			Gui_a.transform.position = new Vector3(-200-T_of, Gui_a.transform.position.y, Gui_a.transform.position.z);
			re_a.transform.position = new Vector3(-360-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_b.transform.position = new Vector3(-200-T_of, Gui_b.transform.position.y, Gui_b.transform.position.z);
			re_a.transform.position = new Vector3(-514-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
			Gui_c.transform.position = new Vector3(-200-T_of, Gui_c.transform.position.y, Gui_c.transform.position.z);
			re_a.transform.position = new Vector3(-657-T_of, re_a.transform.position.y, re_a.transform.position.z);
			yield return new WaitForSeconds(pause);
		}
	}
	
}
