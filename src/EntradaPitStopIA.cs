/*
 * Pit stop trigger for the AI car whose tag equals tag_ia. When that car enters, it is stopped and
 * frozen, this trigger's collider is disabled, and a message with the driver's name is shown.
 * FinalizarPitStop then unfreezes the car after tiempo_parada seconds and, four seconds later,
 * marks the stop as done so ControlMonoplazaIA leaves the pit-lane mode.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EntradaPitStopIA : MonoBehaviour
{
	public string tag_ia;

	private GameObject player_ia;

	public float tiempo_parada;

	private ControlMonoplazaIA script_control_monoplaza_ia;

	private GUICarrera script_gui_carrera;

	public virtual void Start()
	{
		script_gui_carrera = (GUICarrera)GameObject.Find("GameLogic").GetComponent(typeof(GUICarrera));
		if (VariablesGlobales.modo_juego == "WORLD_CHAMPIONSHIP")
		{
			// The AI car script is looked up only in this mode; OnTriggerEnter takes it from the car
			// that enters, in any mode.
			script_control_monoplaza_ia = (ControlMonoplazaIA)GameObject.FindGameObjectWithTag(tag_ia).GetComponent(typeof(ControlMonoplazaIA));
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == tag_ia)
		{
			player_ia = other.gameObject;
			script_control_monoplaza_ia = (ControlMonoplazaIA)player_ia.GetComponent(typeof(ControlMonoplazaIA));
			player_ia.rigidbody.velocity = Vector3.zero;
			// FreezeAll also keeps the car's stuck timer from counting during the stop.
			player_ia.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			((Collider)GetComponent(typeof(Collider))).enabled = false;
			script_gui_carrera.MostrarNuevoMensaje(script_control_monoplaza_ia.GetNombrePiloto() + " in PitStop", 2f);
			StartCoroutine_Auto(FinalizarPitStop(tiempo_parada));
		}
	}

	public virtual IEnumerator FinalizarPitStop(float t)
	{
		yield return new WaitForSeconds(t);
		player_ia.rigidbody.constraints = RigidbodyConstraints.None;
		// During these 4 seconds the car drives again but is still in pit-lane mode, so its torque
		// uses the fixed divisor of 3.
		yield return new WaitForSeconds(4f);
		script_control_monoplaza_ia.SetParadaPitlaneEfectuada(true);
	}
}
