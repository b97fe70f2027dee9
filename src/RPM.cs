/*
 * Produces an engine rpm figure from throttle, spin state and front right wheel speed, read by
 * others through GetRpm. rpm_modo_0 smooths and clamps it, with one rule before the start is
 * allowed and another after; rpm_modo_1 passes raw wheel rpm times gear ratio.
 */
using UnityEngine;

[System.Serializable]
public class RPM : MonoBehaviour {

	//WHEEL COLLIDER RUEDAS
	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	private WheelCollider rueda_trasera_derecha;

	//RPM TROMPO
	private float velocidad = 40;
	private float rango = 500;
	private float revoluciones_iniciales = 8000;

	//OTROS SCRIPTS
	private ParametrosCoche script_parametros_coche;
	private ControlCochePlayer script_control_coche_player;
	private GestionarSalida script_gestionar_salida;
	private EfectosCoche script_efectos_coche;

	//VARIABLES PARA GETS Y SETS
	private float rpm;

	public bool rpm_modo_0;
	public bool rpm_modo_1;

	// GETS Y SETS
	public virtual float GetRpm () {
		return rpm;
	}

	//FUNCIONES
	public virtual void Awake () {
		script_parametros_coche = (ParametrosCoche)GetComponent(typeof(ParametrosCoche));
		script_control_coche_player = (ControlCochePlayer)GetComponent(typeof(ControlCochePlayer));
		script_gestionar_salida = (GestionarSalida)GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));
		script_efectos_coche = (EfectosCoche)GetComponent(typeof(EfectosCoche));
	}

	public virtual void Start () {
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();
	}

	public virtual void Update () {

		if (rpm_modo_0) {

			// Before the start, throttle adds 20000 per second, while no throttle eases rpm 10%
			// per frame toward 1000.
			if (script_gestionar_salida.GetSalidaPermitida() == false) {
				if (script_control_coche_player.GetInputMotor() > 0) {
					rpm += 20000 * Time.deltaTime;
				}
				else {
					rpm = Mathf.Lerp(rpm, 1000, 0.1f);
				}
			}
			else {

				if (script_efectos_coche.GetHaciendoTrompo()) {
					// A spin ignores the wheels and swings the target 500 around 8000 at 40
					// radians per second; the clamp below cuts the upper half at 8000.
					rpm = Mathf.Lerp(rpm, Mathf.Sin(Time.time * velocidad) * rango + revoluciones_iniciales, 0.1f);
				}
				else {
					// Target is 3 times the absolute wheel rpm times the gear ratio, e.g. wheel
					// rpm 500 and ratio 2 give 3000.
					rpm = Mathf.Lerp(rpm, 3 * Mathf.Abs(rueda_delantera_derecha.rpm) * script_parametros_coche.GetGearRatio(script_control_coche_player.GetMarchaActual()), 0.1f);
				}
			}
			
			rpm = Mathf.Clamp(rpm, 1000, 8000);
		}
		else if (rpm_modo_1) {
			// Not clamped and keeps the wheel's sign, so a backward-turning wheel gives negative
			// rpm; reached only when rpm_modo_0 is off.
			rpm = rueda_delantera_derecha.rpm * script_parametros_coche.GetGearRatio(script_control_coche_player.GetMarchaActual());
		}
	}
}
