using UnityEngine;

/// <summary>
/// Scrolls the main texture of three materials loaded from Resources by the same offset each frame.
/// </summary>
public class PowerRun : MonoBehaviour {
	public float speed = -0.01f;
	public float x;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Offset grows by speed every frame, so scroll rate depends on frame rate; at -0.01 it
		// moves one full texture width every 100 frames.
		x = x + speed;
		Vector2 myVector = new Vector2(x, 0);
		
		( Resources.Load ("Flash_001") as Material ).SetTextureOffset("_MainTex", myVector);
		( Resources.Load ("Flash_002") as Material ).SetTextureOffset("_MainTex", myVector);
		( Resources.Load ("Flash_003") as Material ).SetTextureOffset("_MainTex", myVector);
	}
}
