/*
 * Moves the object along the waypoints at a fixed speed each physics step, heading for the next
 * waypoint once it is within waypointRadius of the current one. After the last waypoint it goes
 * back to the first, or disables itself when loop is off. It can also keep facing targettolook,
 * and it draws the route as gizmos in the editor.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class arjwayCheck : MonoBehaviour
{
   public Transform[] waypoints;
   public float waypointRadius = 1f;
   public float speed = 2f;
   public bool loop = false;

   private Vector3 currentHeading;
   private Vector3 targetHeading;
   private int targetwaypoint;
   private Transform _transform;

	private bool isstart;
	public GameObject targettolook;
	private int count;
	
	private GameObject lookat;
	void Start () 
	{
        _transform = transform;
        targetwaypoint = 0;
		
		isstart = true;
		
		count = 0;

    }
	public int waittime;

	
    void FixedUpdate()
    {
		if(isstart)
		{
      // waypoints must be non-empty, or indexing throws.
      if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
			{
            targetwaypoint++;
            if (targetwaypoint >= waypoints.Length)
            {
				
                targetwaypoint = 0;
                // Disabling the component stops FixedUpdate, so the object halts at the last
                // waypoint.
                if (!loop) {
                    this.enabled = false;
                    return;
                }
           
            }
      }
		
     // The step is deltaTime times speed, for example 0.02 times 2 gives 0.04 units per physics
     // step, and MoveTowards never overshoots the waypoint.
     _transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
		}
		// Facing runs even when movement is paused.
		if(targettolook)
		{
			transform.LookAt(targettolook.transform);
		}
    }

   public void OnDrawGizmos()
   {
      if (waypoints == null)
      {
         return;
      }

      for (int i = 0; i <waypoints.Length; i++)
      {
         // A translucent sphere marks each arrival radius, and the lines join consecutive
         // waypoints only, with no closing segment back to the first.
         Gizmos.color = new Color(0.9f, 0, 0, 0.3f);
         Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
         Gizmos.color = Color.red;
         Vector3 pos = waypoints[i].position;
         if (i > 0)
         {
            Vector3 prev = waypoints[i - 1].position;
            Gizmos.DrawLine(prev, pos);
         }
      }
   }
	
	/// <summary>
	/// When run as a coroutine, this waits waittime seconds and then lets FixedUpdate move the
	/// object again.
	/// </summary>
	private IEnumerator wait()
	{
		
		yield return new WaitForSeconds(waittime);
		isstart = true;
		
		}
}
