using UnityEngine;

/// <summary>
/// Holds the road: the start piece, and under one index each piece, its trigger and its end marker.
/// PathChanger picks indexes 0 to 7, so each array holds at least 8.
/// </summary>
public class AllPaths : MonoBehaviour {
	public static AllPaths mee;
	public GameObject StartPathh;
	public GameObject[] AllPaths_go;
	public GameObject[] PathTriggers_go;
	public GameObject[] P_go;

	void Awake () {
		mee = this;
	}
}
