using UnityEngine;

/// <summary>
/// The police car's controls. Of them only the caught-thief flag is used here: the chase sets it,
/// KillingThief holds the car still while it is set and HighwayMenu clears it.
/// </summary>
public class carControlls : MonoBehaviour {
	public static bool TheifDied = false;
}
