/*
 * Holds two static values, with aaaa starting at 125; no instance is needed to reach them.
 */
using UnityEngine;

public class GlobalStatic : MonoBehaviour {
	public static int aaaa = 125;
	public static string bbbb ;
}
