/*
 * Moves a visible wheel model to follow its WheelCollider each physics step: a downward ray finds
 * the contact, the steer angle turns the model, and a child object spins about its x axis.
 * solo_giro keeps only the spin; es_IA skips the spin-state lookup on the player car.
 */
using UnityEngine;

[System.Serializable]
public class Rueda : MonoBehaviour {

	//RUEDA
	public WheelCollider wheel_collider_rueda;
	private Vector3 centro_collider_rueda;
	public GameObject rueda_rotacion_x;
	private RaycastHit hit;
	private float smooth;

	//SCRIPT EFECTOS COCHE
	private EfectosCoche script_efectos_coche;

	//RIGIDBODY COCHE
	private Rigidbody rigidbody_car;

	//IA, CIRCUITO
	public bool es_IA;	
	public GameObject player;
	public bool solo_giro;
	//FUNCIONES
	public Rueda () {
		smooth = 10;
	}

	public virtual void Start () {
		if (!es_IA)
			script_efectos_coche = (EfectosCoche)player.GetComponent(typeof(EfectosCoche));
		
		rigidbody_car = player.rigidbody;
	}

	public virtual void FixedUpdate () {

		if (!solo_giro) {

			centro_collider_rueda = wheel_collider_rueda.transform.TransformPoint(wheel_collider_rueda.center);
			
			// Ray length is suspension travel plus radius; on a hit the model sits one radius
			// above the contact, otherwise it hangs at full suspension extension.
			if (Physics.Raycast(centro_collider_rueda, -wheel_collider_rueda.transform.up, out hit, wheel_collider_rueda.suspensionDistance + wheel_collider_rueda.radius)) {
				transform.position = hit.point + wheel_collider_rueda.transform.up * wheel_collider_rueda.radius;
			} 
			else {
				transform.position = centro_collider_rueda - wheel_collider_rueda.transform.up * wheel_collider_rueda.suspensionDistance;
			}
			
			// Blends toward the collider's rotation plus steer angle by smooth times the step, 0.2
			// per step with Unity's default 0.02 s fixed step.
			transform.rotation = Quaternion.Lerp(transform.rotation, wheel_collider_rueda.transform.rotation * Quaternion.Euler(0, wheel_collider_rueda.steerAngle, 0), smooth * Time.fixedDeltaTime);
		}
		
		if (!es_IA) {
			// While spinning the wheel turns at a fixed 5000 degrees per second; otherwise at car
			// speed times 100 per second, with direction taken from the sign of wheel rpm.
			if (script_efectos_coche.GetHaciendoTrompo()) {
				if (wheel_collider_rueda.rpm > 0)
					rueda_rotacion_x.transform.Rotate(Vector3.right * 5000 * Time.fixedDeltaTime);
				else
					rueda_rotacion_x.transform.Rotate(-Vector3.right * 5000 * Time.fixedDeltaTime);
			}
			else {
				if (wheel_collider_rueda.rpm > 0)
					rueda_rotacion_x.transform.Rotate(Vector3.right * rigidbody_car.velocity.magnitude * 100 * Time.fixedDeltaTime);
				else
					rueda_rotacion_x.transform.Rotate(-Vector3.right * rigidbody_car.velocity.magnitude * 100 * Time.fixedDeltaTime);
			}
		}
		else {
			if (wheel_collider_rueda.rpm > 0)
				rueda_rotacion_x.transform.Rotate(Vector3.right * rigidbody_car.velocity.magnitude * 100 * Time.fixedDeltaTime);
			else
				rueda_rotacion_x.transform.Rotate(-Vector3.right * rigidbody_car.velocity.magnitude * 100 * Time.fixedDeltaTime);
		}

	}
}
