/*
 * Track-piece trigger that chains the endless path together. When the player enters, it picks a
 * random piece index from 0 to 7 that differs from the current piece's number. It then moves that
 * piece to the reference object's x at a fixed y and z, and advances the shared static trigger and
 * reference to that index. The state is static, so every trigger instance reads and updates the
 * same current piece. Update eases the camera's look-at and offset heights toward one pair of
 * targets for pieces 4 and 5 and another pair for the rest.
 */
using UnityEngine;

public class PathChanger : MonoBehaviour
{
	
	private GameObject curve0,curve1,curve2;
	public static GameObject newCurve;
	public static GameObject pathHidded;
	public static GameObject CurrentCurveTrigger;
	public static int newCurveName;
	public static int LastCurveNum;
	private int maxPath = 3;
	private int minPath = 1;
	private int nextCurveNum;
	private GameObject p2;
	private int RC;
	
	private Transform tempObj;
	private GameObject tempobj;
public static Vector3 tempPos;
public static string pathTrig;
public static int Pnum;
	private GameObject ChildFallingPath2;
	public static GameObject mainRef_dallelix = null;
public static bool crashNow;
	public static GameObject Main_pathChanger;
	void Start ()
	{
// Static fields survive scene reloads, so Start resets them and sets the piece, trigger and
// reference to the ones numbered 0.
DisplayAdditionalText = false;
	crashNow = false;

mainRef_dallelix = GameObject.Find("p0");
	newCurve = GameObject.Find("Turn0");
		CurrentCurveTrigger = GameObject.Find("PathTrigger0");
		
	nextCurveNum = 0;
	RC = 0;
		LastCurveNum = 0;
	}
	
	void Update()
	{
// The lerp factor is a small fraction of deltaTime each frame, so the camera drifts gradually
// toward the target heights rather than snapping to them.
if(newCurveName ==4 || newCurveName ==5)
{
			camfollow.mee.camlookAt = Vector3.Lerp(camfollow.mee.camlookAt, new Vector3(camfollow.mee.camlookAt.x,-86.63f,camfollow.mee.camlookAt.z), Time.deltaTime * 0.2f);
			camfollow.mee.camoffSet = Vector3.Lerp(camfollow.mee.camoffSet, new Vector3(camfollow.mee.camoffSet.x,5.6f,camfollow.mee.camoffSet.z), Time.deltaTime * 0.2f);
}
else
{
				camfollow.mee.camlookAt = Vector3.Lerp(camfollow.mee.camlookAt, new Vector3(camfollow.mee.camlookAt.x,-180,camfollow.mee.camlookAt.z), Time.deltaTime * 0.1f);
				camfollow.mee.camoffSet = Vector3.Lerp(camfollow.mee.camoffSet, new Vector3(camfollow.mee.camoffSet.x,8.1f,camfollow.mee.camoffSet.z), Time.deltaTime * 0.1f);
}
	}
	
	private void OnTriggerEnter(Collider obj)
	{

		if(obj.gameObject.tag == "Player")
		{
		 maxPath = 7;
			minPath = 0;
		// Integer Random.Range excludes the max, so nextCurveNum is 0 to 7. AllPaths_go, PathTriggers_go and
		// P_go must share this index and hold at least 8 entries.
		nextCurveNum = Random.Range(minPath,maxPath+1);
		AllPaths.mee.StartPathh.SetActive(false);
			// Expects piece names of the form "Turn" plus a number, so "Turn7" gives 7; any other
			// form makes int.Parse throw.
			newCurveName = int.Parse(newCurve.name.Substring(4,newCurve.name.Length -4));
			// Takes the first 12 characters of this trigger's name, so a shorter name throws.
			pathTrig = transform.name.Substring(0,12);
			if(pathTrig == "PathTriggerA")
			{
				print (transform.name.Substring(11,transform.name.Length -11)+ " : aa");
			// Index 11 is the "A" itself, so "PathTriggerA3" looks up "pA3".
			mainRef_dallelix = GameObject.Find("p"+transform.name.Substring(11,transform.name.Length -11));
			
			}
				
			// Counts every player entry into any trigger.
			TracksCalledtimes++;
			// Avoids repeating the current piece: nextCurveNum equal to it moves up one, and past 7 drops
			// back, so 7 becomes 6.
			if(nextCurveNum == newCurveName)
			{
				nextCurveNum++;
				if(nextCurveNum >= maxPath+1)
				{
					nextCurveNum-=2;
				}
			}
			newCurve = AllPaths.mee.AllPaths_go[nextCurveNum];
			// The reference object is first lifted to its grandparent and moved under the entered
			// trigger's parent only after newCurve is placed at the reference's world x.
			mainRef_dallelix.transform.parent = mainRef_dallelix.transform.parent.parent;
			newCurve.transform.position = new Vector3(mainRef_dallelix.transform.position.x,-0.2215651f,-20.74515f);
			mainRef_dallelix.transform.parent = CurrentCurveTrigger.transform.parent;
			// These move to the chosen index so the next entry works from the piece just placed.
			CurrentCurveTrigger = AllPaths.mee.PathTriggers_go[nextCurveNum];
			mainRef_dallelix = AllPaths.mee.P_go[nextCurveNum];
		}
		
	}
public static bool DisplayAdditionalText;
public static int TracksCalledtimes;
}
