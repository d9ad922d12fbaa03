/*
 * Marks the level as failed on start. A click is raycast from the main camera, and hitting an
 * object named "play" loads NewMenu; any hit object's name is printed.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {
	
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	
	public static bool LevelFailed = false;
	
	void Start(){
		LevelFailed = true;
	}
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
			print(hit.transform.name);
				if(hit.transform.name == "play"){
					Application.LoadLevel("NewMenu");
				}
			}
		}
	}
}
