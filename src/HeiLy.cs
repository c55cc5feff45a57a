/*
 * Connects an Android Bluetooth plugin to a dashboard scene. Start fetches the current Android
 * activity, which the BL_ methods call into, hides eight cached flow objects and loads five flash
 * materials. getLYList collects a '|'-separated list into blLists. getLYData splits a
 * '|'-separated list of key=value entries and, per key, updates text meshes, needle rotations,
 * mode icons and UI_Power flags. Energy-state entries go through viewPower, which picks the
 * visible flow objects and scrolls the materials by a step taken from SpeedRot, set by the last
 * speed entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HeiLy : MonoBehaviour {
	/// <summary>
	/// Set in Start; the BL_ methods use it, so they work only after Start has run.
	/// </summary>
	AndroidJavaObject jo;
	
	public float SpeedRot;
	
	public string infos;
	public string blLists;

	/// <summary>
	/// Letters keep the last value of some keys: a speed, b battery index, c average consumption, f
	/// energy-state text, g work mode, l raw status. m is written by both run-mode and status
	/// entries, so the later entry in a message wins.
	/// </summary>
	public string a=string.Empty;
	public string b=string.Empty;
	public string c=string.Empty;
	public string d=string.Empty;
	public string e=string.Empty;
	public string f=string.Empty;
	public string g=string.Empty;
	public string h=string.Empty;
	public string i=string.Empty;
	public string j=string.Empty;
	public string k=string.Empty;
	public string l=string.Empty;
	public string m=string.Empty;

	public string vv;

	public UI_Power UIP;

	void Start () {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		Debug.Log("start");
		
		// Each lookup needs an active scene object with exactly this name, since the renderers are
		// used right after.
		Sa1 = GameObject.Find("SOD_a1");
		Sa2 = GameObject.Find("SOD_a2");
		Sb1 = GameObject.Find("SOD_b1");
		Sb2 = GameObject.Find("SOD_b2");
		Sc1 = GameObject.Find("SOD_c1");
		Sc2 = GameObject.Find("SOD_c2");
		Sd1 = GameObject.Find("SOD_d1");
		Sd2 = GameObject.Find("SOD_d2");

		Sa1.renderer.enabled = false;
		Sa2.renderer.enabled = false;
		Sb1.renderer.enabled = false;
		Sb2.renderer.enabled = false;
		Sc1.renderer.enabled = false;
		Sc2.renderer.enabled = false;
		Sd1.renderer.enabled = false;
		Sd2.renderer.enabled = false;

        // Loaded by name from a Resources folder, and 'as Material' yields null for an asset of
        // another type; viewPower scrolls these materials' texture offsets.
        aa = Resources.Load("Flash_001") as Material;
        bb = Resources.Load("Flash_002") as Material;
        cc = Resources.Load("Flash_003") as Material;
        dd = Resources.Load("Flash_004") as Material;
        ee = Resources.Load("Flash_005") as Material;
	}

	/// <summary>
	/// n holds the last entry other than a status entry, as &amp;key&amp;value&amp;.
	/// </summary>
	public string n=string.Empty;
	public string BLmessage=string.Empty;
	void Update () {


	}

	public void BL_find(){
		// Invokes the Java method with this name on the activity; connectBluetooth below is passed
		// 0 as its one argument.
		jo.Call("initBluetooth");
	}
	public void BL_conn(){
		jo.Call("connectBluetooth",0);
	}
	public void BL_break(){
		jo.Call("disConnect");
	}



	

	#region GUI
	void OnGUI () {

	}
	
	#endregion
	
	#region function
	
	/// <summary>
	/// Dropping the last piece assumes a trailing '|': "A|B|" splits into A, B and an empty piece,
	/// leaving A and B. blLists is appended to and never cleared here, so repeated calls
	/// accumulate.
	/// </summary>
	public void getLYList(string val){
		List<string> tags = val.Split('|').ToList();
		tags.RemoveAt(tags.Count-1);
		foreach(string s in tags){
			blLists=blLists+s+"\n";
			Debug.Log("ly"+s);
		}
	}
	
	/// <summary>
	/// Every entry must contain '=', since tag[1] is read: "车速=35.2" gives key 车速 and value 35.2.
	/// Keys are tested independently, so one message can update several displays in order.
	/// </summary>
	public void getLYData(string val){
		List<string> tags = val.Split('|').ToList();
			
		foreach(string s in tags){
			string[] tag = s.Split('=');
			infos=infos+tag[0]+tag[1]+"\n";
			
			// Maps each known energy-state value to a viewPower pattern, with several values
			// sharing "a2". An unlisted value leaves the flow unchanged, though its text still
			// reaches mmddd; "无显示" clears the flow and blanks the text.
			if(tag[0]=="整车能量状态"){
				if(tag[1] == string.Empty){viewPower("a3");}
				if(tag[1] == "纯电动驱动"){viewPower("a1");}
				if(tag[1] == "纯电动回馈"){viewPower("a2");}
				if(tag[1] == "混合动力小功率输出"){viewPower("a2");}
				if(tag[1] == "混合动力全动力输出"){viewPower("a2");}
				if(tag[1] == "混合动力回馈"){viewPower("b3");}
				if(tag[1] == "无显示"){viewPower("clear");}
				if(tag[1] == "纯燃油怠速运行"){viewPower("a2");}
				if(tag[1] == "纯燃油驱动"){viewPower("a2");}
				if(tag[1] == "滑行回馈"){viewPower("a2");}
				if(tag[1] == "匀速行驶，电机未输出"){viewPower("b2");}
				if(tag[1] == "电力不足"){viewPower("clear");}

				f = tag[1];
				if(tag[1] == "无显示"){
					f = string.Empty;
				}

				GameObject mmddd = GameObject.Find("mmddd");
				mmddd.GetComponent<TextMesh>().text = f;
			}




			// Each recognized work mode shows one icon, hides the other and mirrors the choice in
			// the UIP flags; any other value only updates g.
			if(tag[0]=="整车工作模式"){
				GameObject UI_EV = GameObject.Find("UI_EV");
				GameObject UI_HEV = GameObject.Find("UI_HEV");
				if(tag[1]=="Fuel"){
				UI_EV.renderer.enabled=true;
				UI_HEV.renderer.enabled=false;
					UIP.EV = true;
					UIP.HEV = false;
				}
				if(tag[1]=="HEV"){
					UI_EV.renderer.enabled=false;
					UI_HEV.renderer.enabled=true;
					UIP.EV = false;
					UIP.HEV = true;
				}
				g = tag[1];
			}
			
			if(tag[0]=="整车运行模式"){
				GameObject UI_ECO = GameObject.Find("UI_ECO");
				GameObject UI_SP = GameObject.Find("UI_SP");

				Renderer ECOr = UI_ECO.renderer;
				Renderer SPr = UI_SP.renderer;

				if(tag[1]=="Motile"){
					ECOr.enabled = false;
					SPr.enabled = true;
					UIP.Sport = true;
					UIP.ECO = false;
					// ECO_Sport is 3 for sport and 1 for economy. Each branch sets its own flag and
					// clears the other.
					UIP.ECO_Sport = 3;
				}
				if(tag[1]=="Economical"){
					ECOr.enabled = true;
					SPr.enabled = false;
					UIP.ECO = true;
					UIP.Sport = false;
					UIP.ECO_Sport = 1;
				}
				m=tag[1];

			}

			
			if( tag[0]=="车速" ){
				a = tag[1];
				string SPEED="0";
				
				// Keeps the digits before a '.' at index 1, 2 or 3, e.g. "35.2" gives "35" and
				// "120.0" gives "120". A value with no '.' in those places stays "0".
				if(tag[1].Length>1 && tag[1].Substring(1,1)=="."){
					SPEED=tag[1].Substring(0,1);
				}
				if(tag[1].Length>2 && tag[1].Substring(2,1)=="."){
					SPEED=tag[1].Substring(0,2);
				}
				if(tag[1].Length>3 && tag[1].Substring(3,1)=="."){
					SPEED=tag[1].Substring(0,3);
				}
				GameObject watchDisplay_1 = GameObject.Find("W1");
				watchDisplay_1.GetComponent<TextMesh>().text = SPEED;
				int speed = int.Parse(SPEED);
				// Integer arithmetic maps 0–240 onto 0 to −210 degrees: 35 gives −35 × 210 =
				// −7350, divided by 240 and truncated to −30. viewPower later reads this value for
				// its scroll step.
				SpeedRot = (-speed)*210/240 ;
				GameObject watchPoint_1=GameObject.Find("watchPoint_1");
				watchPoint_1.transform.localRotation = Quaternion.Euler(0,0,SpeedRot);
			}
			
			if( tag[0]=="电池组当前容量指数" ){
				b = tag[1];
				GameObject watchDisplay_3 = GameObject.Find("W3");
				watchDisplay_3.GetComponent<TextMesh>().text = (tag[1]+"%");
			}
			
			if( tag[0]=="平均电耗" ){
				c = tag[1];
				string XH="0";
				
				// Same truncation, but with only one or two digits before the point: "12.5" gives
				// 12, and the needle turns −12 × 1.1 = −13.2 degrees.
				if(tag[1].Length>1 && tag[1].Substring(1,1)=="."){
					XH=tag[1].Substring(0,1);
				}
				if(tag[1].Length>2 && tag[1].Substring(2,1)=="."){
					XH=tag[1].Substring(0,2);
				}
				
				GameObject watchDisplay_2 = GameObject.Find("W2");
				watchDisplay_2.GetComponent<TextMesh>().text = XH;
				int xh = int.Parse(XH);
				GameObject watchPoint_2=GameObject.Find("watchPoint_2");
				watchPoint_2.transform.localRotation = Quaternion.Euler(0,0,-xh*1.1f);
			}
			
			
			
			if( tag[0]=="油门深度" ){
				// Drops the final character before parsing, e.g. "20%" gives 20, so the value
				// needs at least one character and the rest must be an integer. A positive depth
				// lights UI_push_hi, zero or less hides it; the brake entry below works the same
				// way.
				string UI_YM_t=tag[1].Substring(0,tag[1].Length-1);//去掉最后一位
				int UI_YM=int.Parse(UI_YM_t);
				if(UI_YM>0){
					GameObject UI_push = GameObject.Find("UI_push_hi");
					UI_push.renderer.enabled = true;
				}else{
					GameObject UI_push = GameObject.Find("UI_push_hi");
					UI_push.renderer.enabled = false;
				}
			}
			
			
			if( tag[0]=="制动深度" ){
				string UI_ZDSD_t=tag[1].Substring(0,tag[1].Length-1);//去掉最后一位
				int UI_ZDSD=int.Parse(UI_ZDSD_t);
				if(UI_ZDSD>0){
					GameObject UI_brake = GameObject.Find("UI_brake_hi");
					UI_brake.renderer.enabled =true;
				}else{
					GameObject UI_brake = GameObject.Find("UI_brake_hi");
					UI_brake.renderer.enabled =false;
				}
			}
			
			
			
			// The else below belongs only to this status test, so every other key overwrites n.
			// For status, l and mmdd get the raw text, and m gets a short form when the text
			// matches one of three states, staying empty otherwise.
			if( tag[0]=="状态" ){
				l = tag[1];
				m = string.Empty;
				if( tag[1]=="正在连接中：" ){
					m="正在连接中";
				}
				if( tag[1]=="蓝牙连接失败：" ){
					m="蓝牙连接失败";
				}
				if( tag[1].Length>=4 && tag[1].Substring(0,4)=="已连接：" ){
					m="已连接";
				}
				GameObject mmdd =GameObject.Find("mmdd");
				mmdd.GetComponent<TextMesh>().text = tag[1];
			}else{
				n = "&"+tag[0]+"&"+tag[1]+"&";
			}
		}

	}

	void parse(string val){
		
		// Logs only four keys and ignores all others; for those four, val needs an '=' since
		// tag[1] is read.
		string[] tag = val.Split('=');
		switch (tag[0]) {
		case "机油油位":
			Debug.Log(tag[0]+tag[1]);
			break;
		case "电池组当前容量指数":
			Debug.Log(tag[0]+tag[1]);
			break;
		case "功率":
			Debug.Log(tag[0]+tag[1]);
			break;
		case "车速":
			Debug.Log(tag[0]+tag[1]);
			break;
		
		}
		
	}
	
	#endregion




	public float UVx;
	public float UVy;
	
    public Material aa;
    public Material bb;
    public Material cc;
    public Material dd;
    public Material ee; 
    public Material ff;
	
	public GameObject Sa1;
	public GameObject Sa2;
	public GameObject Sb1;
	public GameObject Sb2;
	public GameObject Sc1;
	public GameObject Sc2;
	public GameObject Sd1;
	public GameObject Sd2;


	private static Dictionary<string,int> ab;
	string val="xxxxx";
/// <summary>
/// Inside viewPower the string parameter of the same name hides this field.
/// </summary>
public GameObject PowerType;
	public void viewPower(string PowerType){

		// SpeedRot is zero or negative for parsed speeds, so UVx grows by −SpeedRot × 0.001 per
		// call: at SpeedRot −30 it advances 0.03. The flow scrolls faster at higher speed and
		// moves only when an energy-state entry arrives.
		UVx=UVx-SpeedRot*0.001f;
		UVy=UVy+SpeedRot*0.001f;
		
		// Only the X offset changes. aa, bb and ee scroll by +offset while cc and dd scroll the
		// opposite way, and every pattern sets all five the same way.
		Vector2 offset = new Vector2(UVx,0);
		
		// Each pattern picks which objects show: a1 Sd pair and Sa2; a2 Sc pair and Sa1; a3 Sb
		// pair only; clear none; b1 Sb pair, Sd pair and Sa2; b2 Sb and Sd pairs; b3 and a9 Sb
		// pair, Sc pair and Sa1. Any other string changes neither visibility nor offsets.
		if(PowerType == "a1"){
            Sb1.renderer.enabled = false;
            Sb2.renderer.enabled = false;

            bb.SetTextureOffset("_MainTex",offset);    
           
            Sc1.renderer.enabled = false;
            Sc2.renderer.enabled = false;
            
            Sd1.renderer.enabled = true;
            Sd2.renderer.enabled = true;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = false;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = true;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
		if(PowerType == "a2"){
            Sb1.renderer.enabled = false;
            Sb2.renderer.enabled = false;
            bb.SetTextureOffset("_MainTex",offset);
            
            Sc1.renderer.enabled = true;
            Sc2.renderer.enabled = true;
            
            Sd1.renderer.enabled = false;
            Sd2.renderer.enabled = false;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = true;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = false;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
		if(PowerType == "a3"){
            Sb1.renderer.enabled = true;
            Sb2.renderer.enabled = true;
            bb.SetTextureOffset("_MainTex",offset);
            
            Sc1.renderer.enabled = false;
            Sc2.renderer.enabled = false;
            
            Sd1.renderer.enabled = false;
            Sd2.renderer.enabled = false;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = false;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = false;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
		if(PowerType == "clear"){
            Sb1.renderer.enabled = false;
            Sb2.renderer.enabled = false;
            bb.SetTextureOffset("_MainTex",offset);
            
            Sc1.renderer.enabled = false;
            Sc2.renderer.enabled = false;
            
            Sd1.renderer.enabled = false;
            Sd2.renderer.enabled = false;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = false;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = false;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
		if(PowerType == "b1"){
            Sb1.renderer.enabled = true;
            Sb2.renderer.enabled = true;
            bb.SetTextureOffset("_MainTex",offset);
            
            Sc1.renderer.enabled = false;
            Sc2.renderer.enabled = false;
            
            Sd1.renderer.enabled = true;
            Sd2.renderer.enabled = true;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = false;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = true;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
		if(PowerType == "b2"){
            Sb1.renderer.enabled = true;
            Sb2.renderer.enabled = true;
            bb.SetTextureOffset("_MainTex",offset);
            
            Sc1.renderer.enabled = false;
            Sc2.renderer.enabled = false;
            
            Sd1.renderer.enabled = true;
            Sd2.renderer.enabled = true;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = false;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = false;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
		if(PowerType == "b3"){
            Sb1.renderer.enabled = true;
            Sb2.renderer.enabled = true;
            bb.SetTextureOffset("_MainTex",offset);
            
            Sc1.renderer.enabled = true;
            Sc2.renderer.enabled = true;
            
            Sd1.renderer.enabled = false;
            Sd2.renderer.enabled = false;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = true;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = false;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
		if(PowerType == "a9"){
            Sb1.renderer.enabled = true;
            Sb2.renderer.enabled = true;
            bb.SetTextureOffset("_MainTex",offset);
            
            Sc1.renderer.enabled = true;
            Sc2.renderer.enabled = true;
            
            Sd1.renderer.enabled = false;
            Sd2.renderer.enabled = false;
            
            aa.SetTextureOffset("_MainTex",offset);
            cc.SetTextureOffset("_MainTex",-offset);
            
            Sa1.renderer.enabled = true;
            ee.SetTextureOffset("_MainTex",offset);
            Sa2.renderer.enabled = false;
            dd.SetTextureOffset("_MainTex",-offset);
        }
		
	}
	
}
