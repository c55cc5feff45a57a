using UnityEngine;

/// <summary>
/// Score state of the tuning scene, kept on "Scenes": whether the clock runs and how many parts
/// are placed.
/// </summary>
public class HigScore : MonoBehaviour {
	public bool clock;
	public int carnum;
}
