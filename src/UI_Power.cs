/*
 * Runs an interactive car dashboard that is active only in scene 2. Mouse or first-touch input,
 * raycast through the UI camera, picks buttons that set flags (Push, Stop, H, EV/HEV, ECO_Sport,
 * x). Each frame UI_Update turns those flags into Speed, Eng and SOC, then drives the gauge
 * needles, text readouts, wheel spin and engine audio. PowerRun then picks a power-flow state from
 * the same values, writes a status note, and calls viewPower to show flow renderers and scroll
 * their textures. Update runs input first, then UI_Update, then PowerRun, so each stage sees
 * values already changed this frame.
 */
using UnityEngine;

public class UI_Power : MonoBehaviour 
{
	
	public GameObject  			CameraUI					;
	/// <summary>
	/// Shared raycast result, overwritten by both UI_Began and UI_Stationary.
	/// </summary>
	public RaycastHit  			hit;
	/// <summary>
	/// Object under the pointer when the press began; the hold logic acts on it for the whole
	/// press, and UI_Ended resets it to the "None" scene object.
	/// </summary>
	public GameObject 			ObjBegan					;
	public GameObject 			ObjTouch					;
	public GameObject 			watchPoint_1				;
	public GameObject 			watchPoint_2				;
	public GameObject 			watchPoint_3				;
	public GameObject			watchDisplay_1				;
	public GameObject			watchDisplay_2				;
	public GameObject			watchDisplay_3				;
	public GameObject			timeValue					;
	/// <summary>
	/// Per-frame speed step set by the button handlers or by UI_Update; UI_Update multiplies it by
	/// 10 before adding it to Speed.
	/// </summary>
	public float 				DeltaSpeed 					;
	/// <summary>
	/// Speed stays between 0 and 240; SpeedRot is its needle angle.
	/// </summary>
	public float 				Speed 						;
	public float 				SpeedRot 					;
	public float 				DeltaEng 					;
	/// <summary>
	/// Engine gauge value; positive while accelerating, negative for coasting or braking. UI_Update
	/// pins it between -19 and 47.
	/// </summary>
	public float 				Eng 						;
	public float 				EngRot 						;
	public float				DeltaSOC 					;
	/// <summary>
	/// Battery state of charge in percent (0–100); SOCRot is its needle angle.
	/// </summary>
	public float				SOC 						;
	public float				SOCRot 						;
	public float				pointRot_2 					;
	public float				pointRot_3 					;
	public float				stopScale 					;
	public float 				stTime						;	
	public float				runTime						;
	public Vector3				SCO_pos						;
	/// <summary>
	/// Rate multiplier: 1 in ECO and 3 in Sport, set by the UI_Switch button.
	/// </summary>
	public float				ECO_Sport					;
	/// <summary>
	/// Materials loaded from Resources in Start; viewPower scrolls their main texture offsets.
	/// </summary>
	public Material				a							;
	public Material				b							;
	public Material				c							;
	public Material				dd							;
	public Material				ee							;
	public Material				d							;
	public Material				e							;
	public Material				f							;
	/// <summary>
	/// Four pairs of flow renderers, hidden in Start; viewPower shows or hides them by power state.
	/// </summary>
	public GameObject			Sa1							;
	public GameObject			Sa2							;
	public GameObject			Sb1							;
	public GameObject			Sb2							;
	public GameObject			Sc1							;
	public GameObject			Sc2							;
	public GameObject			Sd1							;
	public GameObject			Sd2							;
	public GameObject			PowerType					;
	public GameObject 			WheelA						;
	public GameObject 			WheelB						;
	public GameObject 			Road						;
	public GameObject 			Ground						;
	public GameObject 			bakcGround					;
	
	
	/// <summary>
	/// Running wheel angle in degrees, grown each frame in UI_Update.
	/// </summary>
	public float				PassMove					;
	/// <summary>
	/// Status text that PowerRun writes into the PowerType TextMesh at its end.
	/// </summary>
	public string				Notes						;
	public CameraRotation 		GV							;
	public ScenesSwitch 		SW							;
	/// <summary>
	/// EV and HEV are always set as an opposite pair, by UI_Began and by PowerRun's low-charge
	/// switch.
	/// </summary>
	public bool					EV							;
	public bool					HEV							;
	public bool					ECO							;
	public bool					Sport						;
	/// <summary>
	/// Cruise flag; the UI_H button toggles it, and holding push or brake clears it.
	/// </summary>
	public bool					H							;
	public bool					Push						;
	public bool					Stop						;
	/// <summary>
	/// Accumulated texture scroll used by viewPower for the offset.
	/// </summary>
	public float				UVx							;
	public float				UVy							;
	public bool					clock						;
	/// <summary>
	/// Per-frame charge adjustment from the UI_pps buttons; UI_Update adds it to SOC and UI_Ended
	/// sets it back to 0.
	/// </summary>
	public float				x							;
	
	void Start () 
	{  	
		// GV supplies the active scene number checked in Update and the camera state string the
		// handlers set.
		GV 					= Camera.main.gameObject.GetComponent<CameraRotation>();
		SW 					= GameObject.Find( "Scenes" ).GetComponent( "ScenesSwitch" ) as ScenesSwitch;
		
										clock 				= false;
										SOC   				= 50.00f;
										Time.timeScale		= 1.0f;
										EV					= true;
										HEV					= false;
										ECO					= true;
										Sport				= false;
										H					= false;
										Push				= false;
										Stop				= false;
										Notes				=string.Empty;
		CameraUI							= GameObject.Find("Camera_UI")					   	  ;
		PowerType							= GameObject.Find("PowerType")					   	  ;	
		// The "None" object stands in before any hit, so ObjBegan.name can be read on the first
		// press.
		ObjBegan		  					= GameObject.Find("None")					        ;
		ObjTouch							= GameObject.Find("None")					   		  ;
		timeValue							= GameObject.Find("TimeValue")				   		  ;
		watchDisplay_1						= GameObject.Find("W1")							      ;
		watchDisplay_2						= GameObject.Find("W2")							      ;
		watchDisplay_3						= GameObject.Find("W3")							      ;	
		watchPoint_1						= GameObject.Find("watchPoint_1")					  ;	
		watchPoint_2						= GameObject.Find("watchPoint_2")					  ;	
		watchPoint_3						= GameObject.Find("watchPoint_3")					  ;	
		Sa1									= GameObject.Find("SOD_a1")							  ;	
		Sa2									= GameObject.Find("SOD_a2")							  ;	
		Sb1									= GameObject.Find("SOD_b1")							  ;	
		Sb2									= GameObject.Find("SOD_b2")							  ;	
		Sc1									= GameObject.Find("SOD_c1")							  ;	
		Sc2									= GameObject.Find("SOD_c2")							  ;
		Sd1									= GameObject.Find("SOD_d1")							  ;	
		Sd2									= GameObject.Find("SOD_d2")							  ;	
		Sa1.renderer.enabled				=false								   ;
		Sa2.renderer.enabled				=false								   ;
		Sb1.renderer.enabled				=false								   ;
		Sb2.renderer.enabled				=false								   ;
		Sc1.renderer.enabled				=false								   ;
		Sc2.renderer.enabled				=false								   ;
		Sd1.renderer.enabled				=false								   ;
		Sd2.renderer.enabled				=false							 	   ;
		a									=Resources.Load("Flash_001")  as Material 	  ;	
		b									=Resources.Load("Flash_002")  as Material 	  ;
		c									=Resources.Load("Flash_003")  as Material 	  ;
		dd									=Resources.Load("Flash_004")  as Material 	  ;	
		ee									=Resources.Load("Flash_005")  as Material 	  ;	
		d									=Resources.Load("hh4")  as Material 	  	  ;	
		e									=Resources.Load("backgroundBall")  as Material 	  ;	
		f									=Resources.Load("grounddd")  as Material 	  	  ;	
		WheelA								=GameObject.Find("Car_Wheel_Front")   	  	 	  ;	
		WheelB								=GameObject.Find("Car_Wheel_Back")    	  	 	  ;
		Road 								=GameObject.Find("road")    	  				  ;	
		Ground 								=GameObject.Find("Globle")    	  				  ;	
		bakcGround 							=GameObject.Find("GlobleBack")    	  			  ;		
										Speed 				= 0;
										ECO_Sport			= 1.0f;
										PassMove			= 0;
										
		// Both engine loops start playing muted here; UI_Update only mutes and unmutes them, so
		// they never need restarting.
		SW.music_s_2.loop 					= true                                         	  ;	
		SW.music_s_2.mute 					= true                                         	  ;
		SW.music_s_2.Play()                                                             	  ;	
		SW.music_s_3.loop 					= true                                         	  ;	
		SW.music_s_3.mute 					= true                                         	  ;
		SW.music_s_3.Play()                                                             	  ;	
											
	}

	void Update () 
	{	
		// The dashboard is idle outside scene 2 and while the BLBL_c renderer is visible.
		if(GV.scences != 2)                                             return                ;
		if(GameObject.Find("BLBL_c").renderer.enabled)                                        return;
		// Mouse path: while the button is held, UI_Stationary runs every frame, including the
		// press frame right after UI_Began.
		if(Input.touchCount < 1)
		{
			if(Input.GetMouseButtonDown(0))     UI_Began     (Input.mousePosition)             ;
			if(Input.GetMouseButton    (0))     UI_Stationary(Input.mousePosition)			  ;
			if(Input.GetMouseButton    (0))     UI_Moved     ()					        	  ;
			if(Input.GetMouseButtonUp  (0))     UI_Ended     ()                   			  ;
		}
		// Only the first touch counts. In the Moved phase only the empty UI_Moved runs, so push,
		// brake and battery buttons act only while the finger is still.
		if(Input.touchCount >= 1)
		{		
			if(Input.GetTouch(0).phase==TouchPhase.Began		)UI_Began	 (Input.GetTouch(0).position);
			if(Input.GetTouch(0).phase==TouchPhase.Moved		)UI_Moved    (                          );	
			if(Input.GetTouch(0).phase==TouchPhase.Stationary   )UI_Stationary(Input.GetTouch(0).position);
			if(Input.GetTouch(0).phase==TouchPhase.Ended		||Input.GetTouch(0).phase==TouchPhase.Canceled)UI_Ended    (                          );
		}
													// Runs every active frame, even with no input, so
													// coasting, cruise and charge change continuously.
													UI_Update    ()       				               ;		
													PowerRun     ()	                                   ;
	}
	
	void UI_Moved()
	{
		
	}

	/// <summary>
	/// Picks the pressed object by raycasting from the UI camera. If nothing is hit, ObjBegan keeps
	/// its earlier value, which is "None" after a release.
	/// </summary>
	void UI_Began(Vector3 touchPos)
	{
		var ray = CameraUI.camera.ScreenPointToRay(touchPos);
		if( Physics.Raycast(ray,out hit))	{	ObjBegan = hit.collider.gameObject;		}
		if(ObjBegan.tag=="UI")
		{	
			Camera.main.gameObject.GetComponent<CameraRotation>().state="SOC_sel";
		}
		
		GameObject UI_EV      	= GameObject.Find( "UI_EV"      )	   					  ;
		GameObject UI_HEV   	= GameObject.Find( "UI_HEV"     )	   					  ;
		GameObject UI_ECO     	= GameObject.Find( "UI_ECO"     )	   					  ;
		GameObject UI_SP    	= GameObject.Find( "UI_SP"    )	 						  ;
		if(ObjBegan.name =="UI_brake"){}
		// Starting a push from Eng 0 makes the hold ramp in UI_Stationary begin from zero.
		if(ObjBegan.name =="UI_push" ){	Eng = 0;  }

		if(ObjBegan.name ==	"UI_H"){if(H==true){H=false;}else{H=true;}}


		if( ObjBegan.name == "UI_EV" ) 
		{ 	
		UI_EV.renderer.enabled  = true;
		UI_HEV.renderer.enabled = false;		
		EV = true;	
		HEV= false;		
		}		
		if( ObjBegan.name == "UI_HEV" ) 		
		{
		UI_EV.renderer.enabled  = false;
		UI_HEV.renderer.enabled = true;			
		EV = false;	
		HEV= true;		
		}		
		// Treats UI_ECO's visible renderer as the current mode. Visible means switch to Sport
		// (ECO_Sport 3), otherwise back to ECO (ECO_Sport 1).
		if( ObjBegan.name == "UI_Switch") 
		{	Renderer r1 = UI_ECO.renderer;		
			Renderer r2 = UI_SP.renderer;		
			if( r1. enabled ==true)
			{	
				r1.enabled = false;			
				r2.enabled = true;			
				Sport      = true;		
				ECO        = false;
				ECO_Sport  = 3.0f;}
			else
			{	
				r1.enabled = true;				
				r2.enabled = false;				
				ECO        = true;			
				Sport      = false;
				ECO_Sport  = 1.0f;}
		}
	}
	
	/// <summary>
	/// Applies the effect of a held button each frame.
	/// </summary>
	void UI_Stationary(Vector3 touchPos)
	{
		var ray = CameraUI.camera.ScreenPointToRay(touchPos);
		if( Physics.Raycast(ray,out hit))	{	ObjTouch = hit.collider.gameObject;		}
		// Push accelerates only while SOC is above 5. At 60 fps in ECO, DeltaSpeed is about
		// 0.0167, so Speed rises about 10 per second after UI_Update's ×10, three times that in
		// Sport, and Eng gains about 0.25 per frame up to 300.
		if(ObjBegan.name =="UI_push" && SOC>5.0f)
		{	GameObject   UI_push_hi = GameObject.Find( "UI_push_hi" );
			UI_push_hi.renderer.enabled=true     ;		
			H					 =false					  ;
			Push				 =true                    ;
			DeltaSpeed			 = Time.deltaTime*ECO_Sport    ;
			Eng 			     =Eng+DeltaSpeed	      *15.0f  ;		
			if(Eng>300.0f)         {Eng=300.0f;}
		}
		if(ObjBegan.name =="UI_brake" )
		{	GameObject   UI_brake_hi = GameObject.Find( "UI_brake_hi" );
			UI_brake_hi.renderer.enabled=true    ;		
			H					 =false					  ;
			Stop				 =true                    ;
			// Braking in ECO gives about -50 speed per second after the ×10. Eng moves 10% of the
			// way toward -100 each frame.
			DeltaSpeed			 =-5.0f*Time.deltaTime*ECO_Sport  ;
			Eng 			     =Mathf.Lerp(Eng,-100.0f,0.1f)  ;
			// Once the car has stopped, braking leaves the engine gauge at 0.
			if(Speed==0){Eng=0;}
		}
		if(ObjBegan != null)	{		
		// Holding a battery button changes x by 0.08 every frame and x keeps growing, so SOC moves
		// faster the longer it is held. After 3 frames, x is 0.24 and SOC has gained
		// 0.08+0.16+0.24.
		if(ObjBegan.name =="UI_pps_1" )		{if(Input.touchCount<1	&&	Input.GetMouseButton(0)){x=x+0.08f;GV.state="bat";};
											 if(Input.touchCount==1                                           ){x=x+0.08f;GV.state="bat";};}
		if(ObjBegan.name =="UI_pps_2" )		{if(Input.touchCount<1  &&  Input.GetMouseButton(0)){x=x-0.08f;GV.state="bat";};												     
											 if(Input.touchCount==1										  ){x=x-0.08f;GV.state="bat";};}}
													
	}
	
	/// <summary>
	/// On release, clears the highlights and push/brake flags, returns ObjBegan to "None", stops
	/// the battery adjustment and sets the camera back to state "rot".
	/// </summary>
	void UI_Ended()
	{
		GameObject   UI_brake_hi = GameObject.Find( "UI_brake_hi" );
		GameObject   UI_push_hi = GameObject.Find( "UI_push_hi" );
		UI_brake_hi.renderer.enabled=false                  ;		
		UI_push_hi.renderer.enabled=false                  ;		
		Push				 =false					;
		Stop				 =false					;		
		ObjTouch 		 	 = GameObject.Find("None")				;
		ObjBegan 		 	 = GameObject.Find("None")				;
		Camera.main.gameObject.GetComponent<CameraRotation>().state="rot";
		x=0; GV.state="rot";
	}

	/// <summary>
	/// Turns the flags into gauge values, needles, wheel spin and audio every active frame.
	/// </summary>
	void UI_Update()
	{
		GameObject   UI_H       = GameObject.Find( "UI_H"     );

		// With no pedal held, cruise holds speed (DeltaSpeed 0, Eng = Speed/3). Otherwise the car
		// coasts down about 10 per second in ECO, and Eng = -Speed/3 shows regeneration.
		if(Push==false&&Stop==false)
		{		
		if(H){DeltaSpeed=0;     Eng=Speed/3;      UI_H.renderer.enabled=true;}
		else {DeltaSpeed=-1.0f*Time.deltaTime			*	ECO_Sport;Eng=-Speed/3;UI_H.renderer.enabled=false;}
		}

		// Speed changes only while SOC is above 5, so a flat battery freezes it here; PowerRun
		// then decays it.
		if(SOC>5     )    Speed 	=Mathf.Clamp ( Speed+DeltaSpeed*10.0f,0,240);
		// Maps 0–240 onto 0 to -210 degrees; for example, Speed 120 gives -105.
		SpeedRot  =-Speed		*210.0f	/240.0f;
		EngRot    =-Eng			*1.1f;

		// These checks pin Eng with a 0–2 random jitter. Values below -17 become -17 to -19 (this
		// also replaces the braking result), and values above 45 become 45 to 47.
		if(Stop==true&&Eng<-45)
		{
			Eng    = -45-Random.Range(0,3);
			EngRot =-Eng			*1.1f	;
		}

		if(Eng<-17)
		{
			Eng    = -17-Random.Range(0,3);
			EngRot =-Eng			*1.1f	;
		}
		
		if(Eng>45)
		{
			Eng    = 45+Random.Range(0,3);
			EngRot =-Eng			*1.1f	;
		}
		
		
		// Positive Eng drains and negative Eng charges, per frame. Eng 45 costs 0.0045% per frame;
		// Eng -17 adds 0.0017%.
		DeltaSOC  = 	-   Eng			/	10000;
		SOC       =Mathf.Clamp(	SOC	+	DeltaSOC,	0,100);
		// The battery-button term is added after the clamp, so the range is enforced again on the
		// next line.
		SOC       =				SOC	+	x	;
		if(SOC>100){SOC=100;}; if(SOC<0){SOC=0;};
		// 100% charge turns the needle 150 degrees.
		SOCRot    =				SOC *1.5f	;
			
			
		// Top speed with jitter: EV ends between 145 and 151, HEV between 185 and 191.
		if( EV&& Speed>145  ){ Speed  = 145        +Random.Range(0,7);}
		if(HEV&& Speed>185  ){ Speed  = 185        +Random.Range(0,7);}
		
		
		// Wheels turn by -SpeedRot degrees per frame, capped at 40. Speed 24 gives 21 per frame;
		// any speed above about 45.7 gives 40.
		float X				=SpeedRot;
		if(X	<	-40)
		{			X	=		-40;}
		
		PassMove			=PassMove-X;			
		
		// The wheels are looked up by name every frame, not through WheelA/WheelB.
		GameObject.Find( "wheel_a" ).transform.localRotation= Quaternion.Euler(0,0,PassMove		)		    ;	
		GameObject.Find( "wheel_b" ).transform.localRotation= Quaternion.Euler(0,0,PassMove		)		    ;	
		
			
		watchDisplay_1		  .GetComponent<TextMesh>().text = Mathf.Round(Speed) .ToString()	  ;
		watchPoint_1.transform.localRotation				 = Quaternion.Euler(0,0,SpeedRot		)		    ;	
		watchDisplay_2		  .GetComponent<TextMesh>().text = Mathf.Round(Eng)   .ToString()     ;	
		watchPoint_2.transform.localRotation			 = Quaternion.Euler(0,0,EngRot		    )		    ;	
		watchDisplay_3		  .GetComponent<TextMesh>().text = Mathf.Round(SOC)   .ToString()+"%" ;	
		watchPoint_3.transform.localRotation			 = Quaternion.Euler(0,0,SOCRot		    )		    ;	

		// Pitch rises with speed: 0.5 at standstill, 2.5 at 150.
		SW.music_s_2.pitch 			= Speed / 75.0f + 0.5f				   ;
		// Later lines override earlier ones. EV always mutes the first loop even when pushing, and
		// braking while moving mutes the first loop and unmutes the second.
		if( Speed  == 0 ) {SW.music_s_2.mute = true;SW.music_s_3.mute = true;}
		if( !Stop		) {SW.music_s_3.mute = true;                         }
		if( Push		) {SW.music_s_2.mute = false;                        }
		if( EV			) {SW.music_s_2.mute = true;                         }
		if( Stop		) {if(Speed!=0)SW.music_s_2.mute = true;             }
		if( Stop		) {if(Speed!=0)SW.music_s_3.mute = false;            }
		
	}
	
	void BLView    (string PowerType)
	{	if(PowerType =="a1")
		{
		}
	}
	
		
	/// <summary>
	/// Advances the shared scroll and applies one visibility pattern. SpeedRot is negative when
	/// moving, so Speed 120 adds 0.105 to UVx per call. PowerRun can call this several times a
	/// frame, and every call scrolls again. An unmatched PowerType only advances UVx.
	/// </summary>
	public  void viewPower(string PowerType)
	{	
		UVx								=	UVx-SpeedRot*(0.001f)						;
		UVy     						=   UVy+SpeedRot*(0.001f)						;
		Vector2   offset                   =   new Vector2(UVx,0  )						;
		// Shows the Sd pair and Sa2 only.
		if(PowerType=="a1")
		{/*a*/Sb1.renderer.enabled=false;Sb2.renderer.enabled=false;b.SetTextureOffset ("_MainTex", offset);
		/*b*/Sc1.renderer.enabled=false;Sc2.renderer.enabled=false;
		 /*c*/Sd1.renderer.enabled=true ;Sd2.renderer.enabled=true ;a.SetTextureOffset ("_MainTex", offset); 
		 // Scrolls opposite to a and b.
		 c.SetTextureOffset ("_MainTex", -offset);
		/*d*/Sa1.renderer.enabled=false;	     ee.SetTextureOffset("_MainTex", offset);	
		/*e*/Sa2.renderer.enabled=true ;      dd.SetTextureOffset("_MainTex",-offset);	
		}
		// Shows the Sc pair and Sa1 only.
		if(PowerType=="a2")
		{	/*a*/Sb1.renderer.enabled=false;Sb2.renderer.enabled=false;b.SetTextureOffset ("_MainTex", offset);
			/*b*/Sc1.renderer.enabled=true ;Sc2.renderer.enabled=true ;
				 /*c*/Sd1.renderer.enabled=false ;Sd2.renderer.enabled=false ;a.SetTextureOffset ("_MainTex", offset); 
				 c.SetTextureOffset ("_MainTex", -offset);
			/*d*/Sa1.renderer.enabled=true ;       ee.SetTextureOffset("_MainTex", offset);	
			/*e*/Sa2.renderer.enabled=false;       dd.SetTextureOffset("_MainTex",-offset);	
		}
		// Shows only the Sb pair.
		if(PowerType=="a3")
		{	/*a*/Sb1.renderer.enabled=true ;Sb2.renderer.enabled=true ;b.SetTextureOffset ("_MainTex", offset);
			/*b*/Sc1.renderer.enabled=false;Sc2.renderer.enabled=false;
				 /*c*/Sd1.renderer.enabled=false;Sd2.renderer.enabled=false;a.SetTextureOffset ("_MainTex", offset); 
				 c.SetTextureOffset ("_MainTex", -offset);
			/*d*/Sa1.renderer.enabled=false;       ee.SetTextureOffset("_MainTex", offset);	
			/*e*/Sa2.renderer.enabled=false;       dd.SetTextureOffset("_MainTex",-offset);	
		}
		
		// Hides every flow renderer but keeps scrolling the materials.
		if(PowerType=="clear")
		{	/*a*/Sb1.renderer.enabled=false;Sb2.renderer.enabled=false;b.SetTextureOffset ("_MainTex", offset);
			/*b*/Sc1.renderer.enabled=false;Sc2.renderer.enabled=false;
				 /*c*/Sd1.renderer.enabled=false;Sd2.renderer.enabled=false;a.SetTextureOffset ("_MainTex", offset); 
				 c.SetTextureOffset ("_MainTex", -offset);
			/*d*/Sa1.renderer.enabled=false;       ee.SetTextureOffset("_MainTex", offset);	
			/*e*/Sa2.renderer.enabled=false;       dd.SetTextureOffset("_MainTex",-offset);	

		}		
		// Shows the Sb and Sd pairs and Sa2, and scrolls e/d in place of ee/dd.
		if(PowerType=="b1")
		{	/*a*/Sb1.renderer.enabled=true ;Sb2.renderer.enabled=true ;b.SetTextureOffset ("_MainTex", offset);
			/*b*/Sc1.renderer.enabled=false;Sc2.renderer.enabled=false;
				 /*c*/Sd1.renderer.enabled=true;Sd2.renderer.enabled=true;a.SetTextureOffset ("_MainTex", offset); 
				 c.SetTextureOffset ("_MainTex", -offset);
			/*d*/Sa1.renderer.enabled=false;	     e.SetTextureOffset("_MainTex", offset);	
			/*e*/Sa2.renderer.enabled=true ;      d.SetTextureOffset("_MainTex", -offset);	
		}
		// Shows the Sb and Sd pairs, scrolling e/d.
		if(PowerType=="b2")
		{	/*a*/Sb1.renderer.enabled=true ;Sb2.renderer.enabled=true ;b.SetTextureOffset ("_MainTex", offset);
			/*b*/Sc1.renderer.enabled=false;Sc2.renderer.enabled=false ;
				 /*c*/Sd1.renderer.enabled=true ;Sd2.renderer.enabled=true ;a.SetTextureOffset ("_MainTex", offset); 
				 c.SetTextureOffset ("_MainTex", -offset);
			/*d*/Sa1.renderer.enabled=false ;       e.SetTextureOffset("_MainTex", offset);	
			/*e*/Sa2.renderer.enabled=false;       d.SetTextureOffset("_MainTex", -offset);	
		}
		// Shows the Sb and Sc pairs and Sa1, scrolling ee/dd.
		if(PowerType=="b3")
		{	/*a*/Sb1.renderer.enabled=true ;Sb2.renderer.enabled=true ;b.SetTextureOffset ("_MainTex", offset);
			/*b*/Sc1.renderer.enabled=true ;Sc2.renderer.enabled=true ;
				 /*c*/Sd1.renderer.enabled=false;Sd2.renderer.enabled=false;a.SetTextureOffset ("_MainTex", offset); 
				 c.SetTextureOffset ("_MainTex", -offset);
			/*d*/Sa1.renderer.enabled=true ;	     ee.SetTextureOffset("_MainTex", offset);	
			/*e*/Sa2.renderer.enabled=false ;      dd.SetTextureOffset("_MainTex", -offset);	
		}
		
		// Same visibility as b3, but scrolls e/d.
		if(PowerType=="a9")
		{	/*a*/Sb1.renderer.enabled=true ;Sb2.renderer.enabled=true ;b.SetTextureOffset ("_MainTex", offset);
			/*b*/Sc1.renderer.enabled=true ;Sc2.renderer.enabled=true ;
				 /*c*/Sd1.renderer.enabled=false;Sd2.renderer.enabled=false;a.SetTextureOffset ("_MainTex", offset); 
				 c.SetTextureOffset ("_MainTex", -offset);
			/*d*/Sa1.renderer.enabled=true ;	    e.SetTextureOffset("_MainTex", offset);	
			/*e*/Sa2.renderer.enabled=false ;      d.SetTextureOffset("_MainTex", -offset);	
		}		
		
	}

	/// <summary>
	/// Picks the power-flow display from mode and gauge values. Later viewPower calls in the same
	/// frame override earlier ones, and the last Notes assignment is the one shown.
	/// </summary>
	void PowerRun()
	{
		// Outside speeds 40–120 the cruise button's collider is off so it cannot be hit, but an
		// active H is not cleared.
		if(Speed<40||Speed>120){GameObject.Find("UI_H_no").renderer.enabled=true;  GameObject.Find("UI_H").collider.enabled=false;}
		else                   {GameObject.Find("UI_H_no").renderer.enabled=false; GameObject.Find("UI_H").collider.enabled=true; }
		if(EV==true)                    //EV
		{	
			// At 15% charge or less, EV hands over to HEV. The rest of this block and the HEV
			// block below both still run this frame.
			if(SOC<=15    )
			{
				GameObject  UI_EV      		= GameObject.Find( "UI_EV"      );
				GameObject  UI_HEV     		= GameObject.Find( "UI_HEV"     );
			
				UI_EV.renderer.enabled		=false	  ;
				UI_HEV.renderer.enabled		=true     ;
				EV							=false    ;
				HEV							=true     ;
			}
			if(SOC>5)
			{
			if( Push == true)			{Notes="纯电动驱动"; viewPower("a1");}	
			// && binds tighter than ||, so this reads (not pushing and not cruising) or braking.
			if( Push == false && H == false|| Stop == true)
			{if( Speed > 15 && Speed < 150) {Notes="滑行回馈"; viewPower("a2");}	
			if( SOC   > 90 )           {Notes=string.Empty;viewPower("a3");}}
			}
			if(SOC<=5)
			{			
			// With the battery nearly empty, Speed and Eng decay 10% toward 0 each frame.
			Notes="电力不足";Speed=Mathf.Lerp(Speed,0,0.1f);Eng=Mathf.Lerp(Eng,0,0.1f);			
			viewPower("clear");
			}
		}
		
		if(HEV== true)                  //HEV
		{ 	
			// Checked in order, with later matches winning. Example: HEV, ECO, Speed 20, push
			// held, SOC 50 shows a1, then b1; b3 needs Speed above 25, so b1 stays.
			if(ECO && Speed > 15 	&& Speed < 30)       {if( Push ==true   || H ==true  )     {Notes="纯电动驱动"; viewPower("a1");}
												     if( Push ==false  && H ==false ||Stop==true)        {Notes="滑行回馈";   viewPower("a2");}}
			if( Push == true                      )       {Notes="混合大功率输出"; viewPower("b1");}
			if( Stop == false && Push == false && H )     {Notes="混合小功率输出（匀速行驶，电机未输出）"; viewPower("b2");}
			if( Speed > 25&& SOC < 90 && Push== true)     {Notes="混合动力行车发电"; viewPower("b3");}
			if( Speed > 15 && Push== false && SOC <90)		 {Notes="滑行回馈"; viewPower("a2");}		
	
		}

		// These overrides apply after the mode blocks in this order: brake, high-speed push,
		// standstill, flat battery, then cruise.
		if(Stop==true)                                    {Notes="制动回馈";viewPower("a2");}
		if(Speed>153&&Push==true)                         {Notes=string.Empty;viewPower("a3");}	
		if(Speed<1                                      ) {Notes=string.Empty;viewPower("clear");}
		if(SOC<=5	                                    ) {Notes="电力不足";Speed=Mathf.Lerp(Speed,0,0.1f);Eng=Mathf.Lerp(Eng,0,0.1f);			
		viewPower("clear");}
		// Cruise always sets its note, but only changes the display inside these speed ranges.
		if(H==true)	                                    {Notes="定速巡航";
		if(EV ==true&& Speed>0 && Speed <153)		    {viewPower("a1");}
		if(HEV==true&& Speed>0 && Speed <120)		    {viewPower("b3");}
	    }
		// Shows whichever note was set last this frame.
		PowerType.GetComponent<TextMesh>().text  =   Notes;
	}

}
