using UnityEngine;

/// <summary>
/// The game camera: it sits camoffSet away from the car and faces by the angles in camlookAt.
/// PathChanger eases both for each road piece.
/// </summary>
public class camfollow : MonoBehaviour {
	public static camfollow mee;
	public Transform target;
	public Vector3 camlookAt;
	public Vector3 camoffSet;

	void Awake () {
		mee = this;
	}

	void Update () {
		transform.position = target.position + camoffSet;
		transform.rotation = Quaternion.Euler(camlookAt);
	}
}
