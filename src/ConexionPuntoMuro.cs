/*
 * Marks one point in a singly linked chain of waypoints and draws the editor link to its next
 * point: white normally, blue while the object is selected.
 */
using System;
using UnityEngine;

[Serializable]
public class ConexionPuntoMuro : MonoBehaviour
{
	public ConexionPuntoMuro next;
	
	
	public virtual void  Awake (){
		// Only logs a warning when next is unset; both gizmo methods then skip drawing.
		if (!next)
			Debug.Log("This waypoint is not connected, you need to set the next waypoint!", this);
	}
	
	
	public virtual void  OnDrawGizmos (){
		if (next)
		{
			// Draw a line from this waypoint to it's next one
			Gizmos.color = Color.white;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}
	
	
	public  virtual void  OnDrawGizmosSelected (){
		if (next)
		{
			// Draw a blue line for the selected waypoint
			Gizmos.color = Color.blue;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}
}
