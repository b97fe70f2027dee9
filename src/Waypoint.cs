/*
 * Node in a linked chain of track waypoints. CalcularSiguienteWaypoint normally returns next. When
 * GameLogic says stops are on, the node has pit-lane entries and the car has not pitted, it
 * instead flags the car as in the pit lane and returns a pit-lane waypoint chosen by the car's
 * tag. The gizmo methods draw the link to next in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class Waypoint : MonoBehaviour
{
	public Waypoint next;

	public Waypoint[] array_waypoints_pitlane;

	private GameLogic script_gamelogic;

	public virtual void Awake()
	{
		if (!next)
		{
			// Without next, CalcularSiguienteWaypoint returns null outside the pit-lane branch.
			Debug.Log("This waypoint is not connected, you need to set the next waypoint!", this);
		}
	}

	public virtual void Start()
	{
		// script_gamelogic is read in CalcularSiguienteWaypoint, so an object named "GameLogic"
		// with GameLogic must exist.
		script_gamelogic = (GameLogic)GameObject.Find("GameLogic").GetComponent(typeof(GameLogic));
	}

	public virtual Waypoint CalcularSiguienteWaypoint(GameObject player_ia, bool parada_pitlane_efectuada)
	{
		Waypoint result;
		if (script_gamelogic.GetEfectuarParadas() && array_waypoints_pitlane.Length > 0 && !parada_pitlane_efectuada)
		{
			((ControlMonoplazaIA)player_ia.GetComponent(typeof(ControlMonoplazaIA))).SetEnPitlane(true);
			// Tag Player_IA_N picks index N, and any other tag falls through to index 10, so a
			// pit-lane node needs eleven entries.
			result = ((!(player_ia.gameObject.tag == "Player_IA_0")) ? ((!(player_ia.gameObject.tag == "Player_IA_1")) ? ((!(player_ia.gameObject.tag == "Player_IA_2")) ? ((!(player_ia.gameObject.tag == "Player_IA_3")) ? ((!(player_ia.gameObject.tag == "Player_IA_4")) ? ((!(player_ia.gameObject.tag == "Player_IA_5")) ? ((!(player_ia.gameObject.tag == "Player_IA_6")) ? ((!(player_ia.gameObject.tag == "Player_IA_7")) ? ((!(player_ia.gameObject.tag == "Player_IA_8")) ? ((!(player_ia.gameObject.tag == "Player_IA_9")) ? array_waypoints_pitlane[10] : array_waypoints_pitlane[9]) : array_waypoints_pitlane[8]) : array_waypoints_pitlane[7]) : array_waypoints_pitlane[6]) : array_waypoints_pitlane[5]) : array_waypoints_pitlane[4]) : array_waypoints_pitlane[3]) : array_waypoints_pitlane[2]) : array_waypoints_pitlane[1]) : array_waypoints_pitlane[0]);
		}
		else
		{
			result = next;
		}
		return result;
	}

	public virtual void OnDrawGizmos()
	{
		if (next)
		{
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		if (next)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}
}
