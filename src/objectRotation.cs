using UnityEngine;

/// <summary>
/// Sits on each garage car and turns it about its vertical axis while HighwayMenu swaps cars: one way
/// for next (PosNegative 1) and the other for previous (-1).
/// </summary>
public class objectRotation : MonoBehaviour {
	public static int PosNegative = 1;
	float SpeedRot = 240f;

	void Update () {
		if(HighwayMenu.runnRotation){
			transform.rotation = transform.rotation * Quaternion.Euler(0, PosNegative * SpeedRot * Time.deltaTime, 0);
		}
	}
}
