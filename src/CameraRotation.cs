/*
 * Orbits the camera around target, keeping yaw in x, pitch in y and radius in distance. Each
 * Update first turns the angles from a mouse drag (only when there are no touches) or a one-finger
 * drag. It then changes distance from a two-finger pinch; all three inputs act only while state is
 * "rot". Finally it places the camera on that sphere, easing toward the new pose when needDamping
 * is set. A one-finger tap toggles MenuTog.
 */
using UnityEngine;

// SpeedX / SpeedY是指旋转时速度
// SpeedS是指缩放时速度
// DampingRotation是旋转动画所使用的差值
// DampingScale是缩放动画所使用的差值

public class CameraRotation : MonoBehaviour {
	public float SpeedX = 25.0f;
	public float SpeedY = 25.0f;
	public float SpeedS = 25.0f;
	public float SpeedM = 10.0f;
	public float DampingRotation = 0.05f;
	public float DampingScale = 0.05f;
	public float DampingMove = 0.05f;
	public float distance = 500;    //默认的摄像机距离目标的距离

	public float minDistance = 200; //最小距离
	public float maxDistance = 800; //最大距离
	/// <summary>
	/// (-1,-1) means there is no previous point, so the first Moved frame of a drag only records a
	/// position instead of rotating by a jump from a stale point.
	/// </summary>
	public Vector2 tempPosition = new Vector2 (-1, -1); //临时变量，存储上个移动座标
	public float tempDistance; //临时变量，二指缩放时存储二个指头的距离
	public Transform target; //目标，也就是摄像机的望向
	public Vector3 TargetPos;
	public Vector2 tempOffest;
	public Vector2 offest;

	public float yMinLimit;  //Y轴最小角度
	public float yMaxLimit = 50;  //Y轴最大角度

	public float x;  //横向视角大小
	public float y;  //纵向视角大小

	// "rot" while orbiting; callers set another state while a control or the info panel has the pointer.
	public string state = "rot";
	public int scences;
	public string car_360;
	public string UIState;
	// 缓动位置
	private Vector3 velocity = Vector3.zero;
	// 是否需要阻尼效果
	public bool needDamping = true;
	public float damping = 5.0f;
	public float dampingScale = 5.0f;
	// 移动变化平滑因子
	public float smoothTime;
	// 平滑度, 越小越平滑
	private float m = 3;

	public string TFTest;
	public string TFTest2;

	public float dis;

	public Vector2 touchDeltaPosition;

	void Start () {
		// Seeds the angles from the current pose, so the Euler(y, x, 0) rebuild in Update does not
		// snap the camera on the first frame.
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		TFTime = Time.time;
	}

	private Vector2 oldPosition1;
	private Vector2 oldPosition2;
	private float OrgDistance;
	public bool MenuTog;

	private float TFTime;

	private Vector2 touchD1;
	private Vector2 touchD2;
	private Vector2 OtouchD1;
	private Vector2 OtouchD2;
	private Vector3 a1;

	void Update () {
		print(MenuTog);

		Vector3 center = target.position;

		Time.timeScale = (1);

		if(Input.touchCount < 1 && Input.GetMouseButton(0) && state == "rot")
		{
			x = x + Input.GetAxis("Mouse X") * SpeedX * 2;
			y = y - Input.GetAxis("Mouse Y") * SpeedY * 2; //鼠标移动角度
			y = ClampAngle(y, yMinLimit, yMaxLimit);
		}

		if (Input.touchCount == 1 && state == "rot") {
			test = ("touch: down");
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				clickTest ++;
				test = ("touch: move");
				Vector2 nowPos = Input.GetTouch (0).position;
				// The pixel delta becomes degrees, capped at 30 per axis per frame: a 10 px move
				// at SpeedX 25 and deltaTime 0.02 gives 5 degrees.
				if (tempPosition != new Vector2 (-1, -1)) {
					//算出当前位置与上一点的差值
					Vector2 deltaPos = nowPos - tempPosition;
					//使用差值算出新的旋转度
					x = x + Mathf.Clamp(deltaPos.x * SpeedX * Time.deltaTime, -30, 30); // Clamp限位
					y = y - Mathf.Clamp(deltaPos.y * SpeedX * Time.deltaTime, -30, 30);
				}
				tempPosition = nowPos;
			}
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				test = ("touch: end");
				tempPosition = new Vector2 (-1, -1);
				// clickTest counts the Moved frames of this touch, so zero at release means a tap,
				// which flips MenuTog; the count is then reset for the next touch.
				if(clickTest==0){
					if(!MenuTog){
						MenuTog = true;
					}else{
						MenuTog = false;
					}
				}
				clickTest = 0;
			}
		}
		
		print(MenuTog);

		TFTime = Time.time;

		Quaternion updevice = Quaternion.Euler (y, x, 0);
		if (Input.touchCount != 2) {
			tempDistance = 0;
		}
		if (Input.touchCount == 2 && state == "rot") {
			Vector2 zoom1 = Input.GetTouch (0).position;
			Vector2 zoom2 = Input.GetTouch (1).position;
			Vector2 midPoint = zoom1 - (zoom1 - zoom2) / 2;
			if (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (1).phase == TouchPhase.Moved) {
				// The first pinch frame only sets the baseline, and changes under 0.2 after
				// scaling are ignored. Spreading the fingers shortens distance: fingers going from
				// 100 to 110 px apart with SpeedS 25 subtract 250.
				if (tempDistance > 0 && Mathf.Abs ((Vector2.Distance (zoom1, zoom2) - tempDistance) * SpeedS) > 0.2f) {
					distance = distance - (Vector2.Distance (zoom1, zoom2) - tempDistance) * SpeedS;
				}
				tempDistance = Vector2.Distance (zoom1, zoom2);
			}
		}

		distance = Mathf.Clamp (distance, minDistance, maxDistance);
		Quaternion rotation = updevice;
		float dis = distance;
		Vector3 position = center;
		// Eases by a fixed fraction per frame: with DampingScale 0.05, a camera 500 units away and
		// a goal of 700 gives 510 this frame.
		if (needDamping) {
			// 当前角度和目标角度差值来作为阻尼的效果
			rotation = Quaternion.Slerp (transform.rotation, updevice, DampingRotation); //SLERP 差值
			// 缩放也有一个简单的缓冲效果
			dis = Mathf.Lerp (Vector3.Distance (transform.position, position), distance, DampingScale); 
		}
		//重新构建角度
		Vector3 uppoition = rotation * new Vector3 (0, 0, -dis) + position;

		// The camera sits dis units along its own −Z from the center, so with this rotation it
		// faces the target.
		transform.position = uppoition;
		transform.rotation = rotation;
	}

	// 角度限位
	static float ClampAngle (float angle, float min, float max) {
		// Brings the angle back by one turn only when it lies beyond ±360 (370 becomes 10), then
		// clamps it to [min, max].
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	//用来判定，是否是一个状态，到另一个状态的放大/缩小.
	bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2) {
		//函数传入上一次触摸两点的数据和本次触摸两点的数据，根据两次生成的距离判断用户是放大还是缩小操作
		float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
		float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
		if(leng1 < leng2)
		{
			//放大手势
			return true;
		}
		return false;
	}

	void hideMenu(bool toogle){
		// Moves MainMenu one unit per call: down while toggle is true and y is above -30, up while
		// it is false and y is below 0. It animates only if called every frame.
		GameObject MainMenu = GameObject.Find("MainMenu");
		if(toogle){
			if(MainMenu.transform.position.y>-30){
				MainMenu.transform.Translate(0,-1,0);
			}
		}
		if(!toogle){
			if(MainMenu.transform.position.y<0){
				MainMenu.transform.Translate(0,1,0);
			}
		}
	}

	void OnGUI(){
		GUI.Label(new Rect(10, 30, 180, 20), "deltaTime:"+Time.deltaTime.ToString());
		GUI.Label(new Rect(10, 50, 180, 20), "deltaPosition:"+Time.fixedDeltaTime.ToString());
		GUI.Label(new Rect(10, 70, 180, 20), "deltaTimeScale:"+Time.timeScale.ToString());
		GUI.Label(new Rect(10, 90, 180, 20), "Time:"+TFTime.ToString());
		GUI.Label(new Rect(10, 110, 180, 20), "state:"+test.ToString());
	}

	// TEST
	public int clickTest;
	/// <summary>
	/// Last touch phase text from the one-finger branch, shown by OnGUI.
	/// </summary>
	public string test = "State:";
}
