/*
 * Prints "Case 1" every frame, because oss switches on a local variable that is always 1.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	
	void oss() {
		int switchOn = 1;
		switch(switchOn) {
			case 1:
			print("Case 1");
			break;
			case 2:
			print("Case 2");
			break;
			default:
			print("Default case");
			break;
		}
	}
	
	void Start () {
	
	}

	void Update () {
		oss();
	}
}
