using UnityEngine;


/// <summary>
/// Holds a single shared string through a lazily created instance.
/// </summary>
public class SceneCheck : MonoBehaviour
{
	private static SceneCheck instance;
	public static SceneCheck getInstance
	{
		get
		{
			if(instance == null){
				// Creates the component with new rather than AddComponent, so it is not attached
				// to any GameObject.
				instance = new SceneCheck();
			}
			return instance;
		}
	}

	public string myString;
}
