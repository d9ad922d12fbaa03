/*
 * Zeroes this object's rigidbody velocity every frame once carControlls.TheifDied is set.
 */
using UnityEngine;

public class KillingThief : MonoBehaviour {
	
	Vector3 temForward;

	void Update () {
		
		if(carControlls.TheifDied){
			rigidbody.velocity = Vector3.zero;
		}
		
	}
}
