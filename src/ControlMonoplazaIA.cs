/*
 * Drives an AI car along a chain of Waypoint objects using four WheelColliders. Each FixedUpdate
 * reads the front right wheel rpm, sets drag from speed, picks a gear and checks ground contact.
 * Once GestionarSalida allows the start, NavigateTowardsWaypoint sets input_motor and input_giro,
 * calling EvitarColision to adjust them from raycasts or DesatascarVehiculo to reverse when stuck.
 * These inputs then become equal motor torque on all four wheels and a steering angle on the front
 * pair. Waypoint and the pit stop trigger use the setters to switch the pit-lane torque mode on
 * and end it, and Update drives engine sound and hides distant meshes.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlMonoplazaIA : MonoBehaviour
{
	public WheelCollider rueda_delantera_izquierda;

	public WheelCollider rueda_delantera_derecha;

	public WheelCollider rueda_trasera_izquierda;

	public WheelCollider rueda_trasera_derecha;

	private WheelHit ground_hit_rueda_delantera_izquierda;

	private WheelHit ground_hit_rueda_delantera_derecha;

	private WheelHit ground_hit_rueda_trasera_izquierda;

	private WheelHit ground_hit_rueda_trasera_derecha;

	private float revoluciones_rueda_delantera_derecha;

	private float revoluciones_rueda_delantera_izquierda;

	public float[] array_marchas;

	private int marcha_actual;

	private int marcha_adecuada;

	/// <summary>
	/// Together with min_revoluciones this is the window that revoluciones_actuales (wheel rpm
	/// times the current gear ratio) is kept in; CambioDeMarchas changes gear only when the value
	/// leaves it.
	/// </summary>
	private float max_revoluciones = 2500f;

	private float min_revoluciones = 1000f;

	private float revoluciones_actuales;

	/// <summary>
	/// Drag is speed divided by this value, so drag grows linearly with speed; the value must be
	/// non-zero.
	/// </summary>
	public float divisor_drag;

	public float engine_torque;

	private float empuje;

	private float velocidad_rigidbody;

	private float input_motor;

	private float input_giro;

	/// <summary>
	/// Steering angle in degrees is 10 times input_giro: within -10..10 while following a waypoint
	/// ahead, and 20 or -20 when input_giro is set to 2 or -2.
	/// </summary>
	private float input_giro_maximo = 10f;

	/// <summary>
	/// Negative throttle used near a waypoint at high speed, so the wheel torque pushes against the
	/// motion and acts as a brake.
	/// </summary>
	private float input_frenada = -0.5f;

	/// <summary>
	/// A waypoint closer than this counts as reached and the next one is requested.
	/// </summary>
	private float distancia_minima_punto = 40f;

	/// <summary>
	/// Inside this distance to the waypoint the car brakes if its speed is at least
	/// velocidad_minima_frenada.
	/// </summary>
	private float distancia_reduccion_velocidad = 80f;

	private float velocidad_minima_frenada = 40f;

	private bool aplicamos_fuerza_auxiliar;

	private bool desatascando_vehiculo;

	/// <summary>
	/// Seconds spent nearly stopped; above 2 the car starts reversing, and tiempo_desatascar counts
	/// the 2 seconds of reversing.
	/// </summary>
	private float tiempo_parado;

	private float tiempo_desatascar;

	private bool en_pitlane;

	private bool parada_pitlane_efectuada;

	private RaycastHit hit;

	private Vector3 raycast_frontal;

	private Vector3 raycast_lateral;

	private float distancia_detectar_colision;

	public Transform[] array_puntos_raycast_frontales;

	public Transform[] array_puntos_raycast_laterales;

	private GameObject objeto_waypoint;

	public Waypoint active_waypoint;

	public string waypoint_string;

	private Vector3 posicion_relativa_a_waypoint;

	private Vector3 posicion_relativa_a_player;

	private GameObject player;

	private float distancia_al_player;

	public GameObject mesh_car;

	public GameObject ruedas;

	public GameObject shadow;

	public AudioSource sonido_motor;

	private GestionarSalida script_gestionar_salida;

	public virtual string GetNombrePiloto()
	{
		return nombre_piloto;
	}

	public virtual float GetDistanciaAlPlayer()
	{
		return distancia_al_player;
	}

	public virtual bool GetParadaPitlaneEfectuada()
	{
		return parada_pitlane_efectuada;
	}

	/// <summary>
	/// The int torque is stored into the float field.
	/// </summary>
	public virtual void SetEngineTorque(int eng)
	{
		engine_torque = eng;
	}

	public virtual float GetEngineTorque()
	{
		return engine_torque;
	}

	public virtual void SetNombrePiloto(string n)
	{
		nombre_piloto = n;
	}

	public virtual void SetParadaPitlaneEfectuada(bool b)
	{
		parada_pitlane_efectuada = b;
	}

	public virtual void SetEnPitlane(bool b)
	{
		en_pitlane = b;
	}

	/// <summary>
	/// waypoint_string must name a scene object with a Waypoint component, and an object named
	/// "GameLogic" must carry GestionarSalida, or these lookups throw; doing them in Awake sets
	/// active_waypoint before Start and the physics steps.
	/// </summary>
	public virtual void Awake()
	{
		objeto_waypoint = GameObject.Find(waypoint_string);
		active_waypoint = (Waypoint)objeto_waypoint.GetComponent("Waypoint");
		script_gestionar_salida = (GestionarSalida)GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));
	}

	public virtual void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		// centerOfMass is a struct property, so it is copied, changed and written back; a local
		// height of -0.52 lowers the car to resist rolling.
		Vector3 centerOfMass = gameObject.rigidbody.centerOfMass;
		centerOfMass.y = -0.52f;
		gameObject.rigidbody.centerOfMass = centerOfMass;
	}

	public virtual void Update()
	{
		// Pitch is rpm/1000 and volume is 0.15 times the unclamped pitch: at 3000 rpm pitch is 3
		// and volume 0.45, then pitch is clamped to 2; at 200 rpm volume is 0.03 and pitch rises
		// to 0.5.
		sonido_motor.pitch = Mathf.Abs(revoluciones_rueda_delantera_derecha / 1000f);
		sonido_motor.volume = sonido_motor.pitch * 0.15f;
		sonido_motor.volume = Mathf.Clamp(sonido_motor.volume, 0f, 1f);
		sonido_motor.pitch = Mathf.Clamp(sonido_motor.pitch, 0.5f, 2f);
		MejorarRendimientoJuego();
	}

	public virtual void FixedUpdate()
	{
		revoluciones_rueda_delantera_derecha = rueda_delantera_derecha.rpm;
		velocidad_rigidbody = gameObject.rigidbody.velocity.magnitude;
		gameObject.rigidbody.drag = velocidad_rigidbody / divisor_drag;
		// The front right wheel rpm stands for the whole car; e.g. 500 rpm in a gear with ratio 4
		// gives 2000, inside the 1000..2500 window.
		revoluciones_actuales = revoluciones_rueda_delantera_derecha * array_marchas[marcha_actual];
		CambioDeMarchas();
		ComprobarContactoSuperficie();
		// While any wheel is off the ground, each physics step adds a downward velocity change of
		// 0.5 to push the car back down.
		if (aplicamos_fuerza_auxiliar)
		{
			gameObject.rigidbody.AddForce(-Vector3.up * 0.5f, ForceMode.VelocityChange);
		}
		// Before the start is allowed, the inputs keep their previous values, zero at first, so no
		// torque is applied.
		if (script_gestionar_salida.GetSalidaPermitida())
		{
			NavigateTowardsWaypoint();
		}
		// Once the pit stop is done, the pit-lane flag is cleared every step, so later
		// SetEnPitlane(true) calls have no lasting effect.
		if (parada_pitlane_efectuada)
		{
			en_pitlane = false;
		}
		if (en_pitlane)
		{
			// In the pit lane torque ignores the gear: engine_torque 300 at full throttle gives
			// 100 per wheel.
			empuje = engine_torque / 3f * input_motor;
			rueda_delantera_izquierda.motorTorque = empuje;
			rueda_delantera_derecha.motorTorque = empuje;
			rueda_trasera_izquierda.motorTorque = empuje;
			rueda_trasera_derecha.motorTorque = empuje;
		}
		else
		{
			// Outside the pit lane torque is divided by the current gear ratio: 300 with ratio 2
			// at full throttle gives 150 per wheel, and negative input_motor gives reverse torque.
			empuje = engine_torque / array_marchas[marcha_actual] * input_motor;
			rueda_delantera_izquierda.motorTorque = empuje;
			rueda_delantera_derecha.motorTorque = empuje;
			rueda_trasera_izquierda.motorTorque = empuje;
			rueda_trasera_derecha.motorTorque = empuje;
		}
		rueda_delantera_izquierda.steerAngle = input_giro_maximo * input_giro;
		rueda_delantera_derecha.steerAngle = rueda_delantera_izquierda.steerAngle;
	}

	/// <summary>
	/// On over-revving, the loop scans gears from index 0 upward and takes the first whose ratio
	/// brings rpm below the maximum; on under-revving it scans from the last index down for the
	/// first above the minimum; if none fits, the gear stays. E.g. ratios [4,3,2,1], rpm 800, gear
	/// 0: 3200 is too high, index 1 gives 2400, so gear 1. array_marchas must not be empty.
	/// </summary>
	public virtual void CambioDeMarchas()
	{
		if (revoluciones_actuales >= max_revoluciones)
		{
			marcha_adecuada = marcha_actual;
			for (int i = 0; i < array_marchas.Length; i++)
			{
				if (!(revoluciones_rueda_delantera_derecha * array_marchas[i] >= max_revoluciones))
				{
					marcha_adecuada = i;
					break;
				}
			}
			marcha_actual = marcha_adecuada;
		}
		else if (revoluciones_actuales <= min_revoluciones)
		{
			marcha_adecuada = marcha_actual;
			for (int i = array_marchas.Length - 1; i >= 0; i--)
			{
				if (!(revoluciones_rueda_delantera_derecha * array_marchas[i] <= min_revoluciones))
				{
					marcha_adecuada = i;
					break;
				}
			}
			marcha_actual = marcha_adecuada;
		}
	}

	public virtual void NavigateTowardsWaypoint()
	{
		// The waypoint is moved to the car's own height before conversion to local space, so only
		// the horizontal offset counts: x is to the right, z is ahead.
		posicion_relativa_a_waypoint = transform.InverseTransformPoint(new Vector3(active_waypoint.transform.position.x, transform.position.y, active_waypoint.transform.position.z));
		// Time stopped counts only when the body is not frozen, so a car held by the pit stop's
		// FreezeAll never starts reversing; while unsticking the timer is not reset, so
		// DesatascarVehiculo keeps running until it finishes.
		if (Mathf.Abs(velocidad_rigidbody) < 1f && gameObject.rigidbody.constraints != RigidbodyConstraints.FreezeAll)
		{
			tiempo_parado += Time.fixedDeltaTime;
		}
		else if (!desatascando_vehiculo)
		{
			tiempo_parado = 0f;
		}
		// The early return skips steering, collision checks and waypoint advance while the car is
		// reversing.
		if (tiempo_parado > 2f)
		{
			DesatascarVehiculo();
			return;
		}
		if (posicion_relativa_a_waypoint.z >= 0f)
		{
			// x divided by the distance gives the sine of the angle to the waypoint: a waypoint 3
			// right and 4 ahead gives 0.6, so 6 degrees of steering.
			input_giro = posicion_relativa_a_waypoint.x / posicion_relativa_a_waypoint.magnitude;
			if (!(Vector3.Distance(active_waypoint.gameObject.transform.position, transform.position) >= distancia_reduccion_velocidad))
			{
				input_motor = ((velocidad_rigidbody >= velocidad_minima_frenada) ? input_frenada : 1);
			}
			else
			{
				input_motor = 1f;
			}
			EvitarColision();
		}
		else
		{
			// With the waypoint behind, the car steers at twice the maximum toward the right-hand
			// side at full throttle until the waypoint comes back in front.
			input_giro = 2f;
			input_motor = 1f;
		}
		// This distance uses full 3D positions, unlike the flattened offset; the pit flag lets the
		// waypoint send the car into the pit lane only before its stop.
		if (!(Vector3.Distance(active_waypoint.gameObject.transform.position, transform.position) >= distancia_minima_punto))
		{
			active_waypoint = active_waypoint.CalcularSiguienteWaypoint(gameObject, parada_pitlane_efectuada);
		}
	}

	/// <summary>
	/// Front rays reach 8 units below speed 8, otherwise speed plus 20 (speed 30 gives 50); the
	/// three front rays are tried in order, and hit keeps the first one that hits. Both point
	/// arrays need at least three entries.
	/// </summary>
	public virtual void EvitarColision()
	{
		raycast_frontal = transform.TransformDirection(Vector3.forward);
		raycast_lateral = transform.TransformDirection(Vector3.right);
		distancia_detectar_colision = (velocidad_rigidbody < 8f) ? 8f : velocidad_rigidbody + 20f;
		if (Physics.Raycast(array_puntos_raycast_frontales[0].position, raycast_frontal, out hit, distancia_detectar_colision) || Physics.Raycast(array_puntos_raycast_frontales[1].position, raycast_frontal, out hit, distancia_detectar_colision) || Physics.Raycast(array_puntos_raycast_frontales[2].position, raycast_frontal, out hit, distancia_detectar_colision))
		{
			// Braking scales with speed: at speed 30 input_motor becomes -0.3; for the player the
			// car also steers hard to the other side.
			if (hit.collider.gameObject.name == "PlayerIA")
			{
				input_motor = -velocidad_rigidbody * 0.01f;
			}
			else if (hit.collider.gameObject.tag == "Player")
			{
				input_motor = -velocidad_rigidbody * 0.01f;
				input_giro = -2f;
			}
			else
			{
				// Anything else ahead keeps the throttle, or the braking, chosen for the waypoint.
				input_motor = Mathf.Min(input_motor, 1f);
			}
		}
		// Side rays are 3 units long; the left side is checked only when nothing is hit on the
		// right, and only the player makes the car steer slightly away.
		if (Physics.Raycast(array_puntos_raycast_laterales[0].position, raycast_lateral, out hit, 3f) || Physics.Raycast(array_puntos_raycast_laterales[1].position, raycast_lateral, out hit, 3f) || Physics.Raycast(array_puntos_raycast_laterales[2].position, raycast_lateral, out hit, 3f))
		{
			if (hit.collider.gameObject.tag == "Player")
			{
				input_giro = -0.2f;
			}
		}
		else if (Physics.Raycast(array_puntos_raycast_laterales[0].position, -raycast_lateral, out hit, 3f) || Physics.Raycast(array_puntos_raycast_laterales[1].position, -raycast_lateral, out hit, 3f) || Physics.Raycast(array_puntos_raycast_laterales[2].position, -raycast_lateral, out hit, 3f))
		{
			if (hit.collider.gameObject.tag == "Player")
			{
				input_giro = 0.2f;
			}
		}
	}

	/// <summary>
	/// Called each physics step while stuck: reverses straight until 2 seconds have accumulated,
	/// then clears both timers and the flag so normal driving resumes.
	/// </summary>
	public virtual void DesatascarVehiculo()
	{
		desatascando_vehiculo = true;
		if (tiempo_desatascar < 2f)
		{
			tiempo_desatascar += Time.fixedDeltaTime;
			input_motor = -1f;
			input_giro = 0f;
			if (tiempo_desatascar >= 2f)
			{
				tiempo_parado = 0f;
				tiempo_desatascar = 0f;
				desatascando_vehiculo = false;
			}
		}
	}

	public virtual void ComprobarContactoSuperficie()
	{
		// The checks stop at the first wheel without ground contact; any such wheel turns on the
		// extra downward force and hides the shadow.
		if (!rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha) || !rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda) || !rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha) || !rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda))
		{
			aplicamos_fuerza_auxiliar = true;
			shadow.SetActive(false);
		}
		else
		{
			aplicamos_fuerza_auxiliar = false;
			shadow.SetActive(true);
		}
	}

	/// <summary>
	/// Also stores the distance read by GetDistanciaAlPlayer; beyond 200 units only the body and
	/// wheel objects are deactivated.
	/// </summary>
	public virtual void MejorarRendimientoJuego()
	{
		distancia_al_player = Vector3.Distance(player.transform.position, transform.position);
		if (distancia_al_player > 200f)
		{
			mesh_car.SetActive(false);
			ruedas.SetActive(false);
		}
		else
		{
			mesh_car.SetActive(true);
			ruedas.SetActive(true);
		}
	}

	/// <summary>
	/// Set through SetNombrePiloto and shown in the pit stop message.
	/// </summary>
	private string nombre_piloto;
}
