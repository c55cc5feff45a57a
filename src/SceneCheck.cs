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
				// Made with AddComponent on an object of its own, so the instance is a live component
				// and the null check above sees it on the next access.
				instance = new GameObject("SceneCheck").AddComponent<SceneCheck>();
			}
			return instance;
		}
	}

	public string myString;
}
