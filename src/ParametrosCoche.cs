/*
 * Holds a car's tuning values and applies them to its four WheelColliders and Rigidbody. Awake
 * copies the gear speed table for the chosen setup type, overlays player preferences read from
 * PlayerPrefs, moves the centre of mass and then writes the base friction curves and suspension
 * into every wheel. The setters for brake input, control sensitivity and steering help write the
 * same PlayerPrefs keys that Awake reads, so those choices carry over to the next load. During
 * play, EstablecerParametrosWheelColliders only rescales friction stiffness for the surface or for
 * the spin or drift state, on top of the curves written once at start.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Inspector-edited shape of the forward and sideways WheelFrictionCurve shared by all four wheels;
/// the two stiffness values are the base that the surface, spin and drift multipliers in
/// ParametrosCoche scale.
/// </summary>
[System.Serializable]
public class CurvaDeFriccion {

	//PARÁMETROS CURVA WHEEL COLLIDER

	public float forward_friction_extremum_slip;
	public float forward_friction_extremum_value;
		
	public float forward_friction_asymptote_slip;
	public float forward_friction_asymptote_value;

	[Range(0f, 1f)]
	public float forward_friction_stiffness_factor;

	public float sideways_friction_extremum_slip;
	public float sideways_friction_extremum_value;
	
	public float sideways_friction_asymptote_slip;
	public float sideways_friction_asymptote_value;

	[Range(0f, 1f)]
	public float sideways_friction_stiffness_factor;
}

[System.Serializable]
public class ParametrosCoche : MonoBehaviour {

	//PARÁMETROS AJUSTES VEHÍCULO

	public TipoReglajes tipo_reglajes;
	public TipoTraccion tipo_traccion;

	public float engine_torque;
	public float engine_torque_salida_drifting;

	/// <summary>
	/// Torque restored when a drift or spin exit boost ends; Awake fills it with the inspector
	/// torque unless SetEngineTorqueOriginal replaces it later.
	/// </summary>
	private float engine_torque_original;

	public float max_input_frenos;
	public float min_input_frenos;

	public float input_frenos;

	public float max_sensibilidad_controles;
	public float min_sensibilidad_controles;

	public float sensibilidad_controles;

	public bool ayuda_direccion;

	public int angulo_giro;
	public int velocidad_comienzo_reduccion_giro;

	public float divisor_drag;
	public float divisor_enderezar_direccion;
	
	public float centro_de_masa;
	public float altura_suspension;

	public float factor_stiffness_friccion_lateral_drifting;
	public float factor_stiffness_friccion_frontal_drifting;

	public float factor_stiffness_friccion_lateral_trompo;
	public float factor_stiffness_friccion_frontal_trompo;

	public float factor_stiffness_friccion_lateral_superficies_deslizantes;
	public float factor_stiffness_friccion_frontal_superficies_deslizantes;

	public float sideways_slip_minimo_drifting;
	public float sideways_slip_minimo_derrape;
	public float sideways_slip_minimo_trompo;
	
	/// <summary>
	/// Indexed by the current gear through GetGearRatio; RPM multiplies the wheel rpm by it.
	/// </summary>
	public float[] array_gear_ratio;
	/// <summary>
	/// Per-gear top speeds, indices 0 to 5, filled only in Awake from a copy of a ReglajesCoche
	/// table, so PlayerPrefs overrides never change the shared static arrays.
	/// </summary>
	private float[] array_velocidad_maxima_marchas;

	public WheelCollider wheel_collider_delantero_derecho;
	public WheelCollider wheel_collider_delantero_izquierdo;
	public WheelCollider wheel_collider_trasero_derecho;
	public WheelCollider wheel_collider_trasero_izquierdo;

	/// <summary>
	/// Built in Awake in the order front right, front left, rear right, rear left;
	/// EstablecerParametrosWheelColliders treats indices 0 and 1 as the front axle.
	/// </summary>
	private WheelCollider[] array_wheel_colliders;

	public CurvaDeFriccion curva_de_friccion;

	//RESISTENCIA COCHE
	private int resistencia_impactos;
	private int resistencia_neumaticos;

	//SET VARIABLES
	public virtual void SetEngineTorque (float e) {
		engine_torque = e;
	}

	public virtual void SetEngineTorqueOriginal (float e) {
		engine_torque_original = e;
	}

	/// <summary>
	/// Coroutine, so it must be run through StartCoroutine: torque switches to
	/// engine_torque_salida_drifting for t seconds and then to engine_torque_original, replacing
	/// any torque set in between. SetEngineTorqueSalidaTrompo does the same with the same torque.
	/// </summary>
	public virtual IEnumerator SetEngineTorqueSalidaDrifting (float t) {
		engine_torque = engine_torque_salida_drifting;
		yield return new WaitForSeconds(t);
		engine_torque = engine_torque_original;
	}
	
	public virtual IEnumerator SetEngineTorqueSalidaTrompo (float t) {
		engine_torque = engine_torque_salida_drifting;
		yield return new WaitForSeconds(t);
		engine_torque = engine_torque_original;
	}

	public virtual void SetInputFrenos (float i) {
		input_frenos = i;
		// Saved under the key Awake reads, so the value survives to the next load.
		PlayerPrefs.SetFloat("AjustesInputFrenos", input_frenos);
	}

	public virtual void SetResistenciaImpactos (float r) {
		// The cast truncates toward zero, so 2.9 becomes 2.
		resistencia_impactos = (int)r;
	}

	public virtual void SetResistenciaNeumaticos (float r) {
		resistencia_neumaticos = (int)r;
	}

	public virtual void SetSensibilidadControles (float s) {
		sensibilidad_controles = s;
		PlayerPrefs.SetFloat("SensibilidadControles", sensibilidad_controles);
	}

	public virtual void SetAyudaDireccion (bool b) {
		ayuda_direccion = b;
		// Stored as 1 or 0 because PlayerPrefs has no bool type; Awake maps these back.
		if (b)
			PlayerPrefs.SetInt("AyudaDireccion", 1);
		else
			PlayerPrefs.SetInt("AyudaDireccion", 0);
	}

	//GET VARIABLES

	public virtual TipoReglajes GetTipoReglajes() {
		return tipo_reglajes;
	}

	public virtual TipoTraccion GetTipoTraccion() {
		return tipo_traccion;
	}

	public virtual float GetEngineTorque () {
		return engine_torque;
	}

	public virtual float GetDivisorDrag () {
		return divisor_drag;
	}

	public virtual float GetDivisorEnderezarDireccion () {
		return divisor_enderezar_direccion;
	}

	public virtual float GetGearRatio (int m) {
		// m indexes the inspector array directly, so it must lie from 0 to its length minus one or
		// the call throws.
		return array_gear_ratio[m];
	}

	public virtual int GetAnguloGiro () {
		return angulo_giro;
	}

	public virtual int GetVelocidadComienzoReduccionGiro () {
		return velocidad_comienzo_reduccion_giro;
	}

	public virtual float GetSidewaysSlipMinimoDerrape () {
		return sideways_slip_minimo_derrape;
	}

	public virtual float GetSidewaysSlipMinimoDrifting () {
		return sideways_slip_minimo_drifting;
	}

	public virtual float GetSidewaysSlipMinimoTrompo () {
		return sideways_slip_minimo_trompo;
	}

	public virtual bool GetAyudaDireccion () {
		return ayuda_direccion;
	}

	public virtual float GetVelocidadMaximaMarcha (int m) {
		// Only valid after Awake has filled the array; m runs from 0 to 5.
		return array_velocidad_maxima_marchas[m];
	}

	public virtual float GetFactorDrifting () {
		return factor_stiffness_friccion_lateral_drifting;
	}

	public virtual CurvaDeFriccion GetCurvaDeFriccion () {
		return curva_de_friccion;
	}

	public virtual float GetInputFrenos () {
		return input_frenos;
	}

	public virtual float GetMaxInputFrenos () {
		return max_input_frenos;
	}

	public virtual float GetMinInputFrenos () {
		return min_input_frenos;
	}

	public virtual float GetSensibilidadControles () {
		return sensibilidad_controles;
	}

	public virtual float GetMaxSensibilidadControles () {
		return max_sensibilidad_controles;
	}

	public virtual float GetMinSensibilidadControles () {
		return min_sensibilidad_controles;
	}

	public virtual WheelCollider GetWheelColliderDelanteroDerecho () {
		return wheel_collider_delantero_derecho;
	}

	public virtual WheelCollider GetWheelColliderDelanteroIzquierdo () {
		return wheel_collider_delantero_izquierdo;
	}

	public virtual WheelCollider GetWheelColliderTraseroDerecho () {
		return wheel_collider_trasero_derecho;
	}

	public virtual WheelCollider GetWheelColliderTraseroIzquierdo () {
		return wheel_collider_trasero_izquierdo;
	}

	//FUNCIONES
	public virtual void Awake () {
		// Captured before anything else changes engine_torque, so the exit-boost coroutines have a
		// value to return to.
		engine_torque_original = engine_torque;

		if (tipo_reglajes == TipoReglajes.Formula_1)
			array_velocidad_maxima_marchas = (float[])ReglajesCoche.array_velocidad_maxima_marchas_formula_1.Clone();
		else if (tipo_reglajes == TipoReglajes.Rally)
			array_velocidad_maxima_marchas = (float[])ReglajesCoche.array_velocidad_maxima_marchas_rally.Clone();
		
		// Without a saved value sensitivity starts at the midpoint of its limits, e.g. min 1 and
		// max 3 give 2.
		sensibilidad_controles = PlayerPrefs.GetFloat("SensibilidadControles", (max_sensibilidad_controles + min_sensibilidad_controles) / 2);
		// The default is the sum of the limits divided by 1.5: min 0.5 and max 1 give 1.0;
		// RestaurarParametrosIniciales uses the same formula.
		input_frenos = PlayerPrefs.GetFloat("AjustesInputFrenos", (max_input_frenos + min_input_frenos) / 1.5f);

		// A missing key reads as 1, so steering help starts on; a stored value other than 0 or 1
		// leaves the inspector setting.
		if (PlayerPrefs.GetInt("AyudaDireccion", 1) == 0)
			ayuda_direccion = false;
		else if (PlayerPrefs.GetInt("AyudaDireccion", 1) == 1)
			ayuda_direccion = true;
	
		// Only the height of the centre of mass is replaced; x and z keep the Rigidbody's own
		// values.
		rigidbody.centerOfMass = new Vector3(rigidbody.centerOfMass.x, centro_de_masa, rigidbody.centerOfMass.z);

		// Keys Marcha_1 to Marcha_6 override gears 0 to 5, each falling back to the copied table
		// value.
		array_velocidad_maxima_marchas[0] = PlayerPrefs.GetFloat("Marcha_1", array_velocidad_maxima_marchas[0]);
		array_velocidad_maxima_marchas[1] = PlayerPrefs.GetFloat("Marcha_2", array_velocidad_maxima_marchas[1]);
		array_velocidad_maxima_marchas[2] = PlayerPrefs.GetFloat("Marcha_3", array_velocidad_maxima_marchas[2]);
		array_velocidad_maxima_marchas[3] = PlayerPrefs.GetFloat("Marcha_4", array_velocidad_maxima_marchas[3]);
		array_velocidad_maxima_marchas[4] = PlayerPrefs.GetFloat("Marcha_5", array_velocidad_maxima_marchas[4]);
		array_velocidad_maxima_marchas[5] = PlayerPrefs.GetFloat("Marcha_6", array_velocidad_maxima_marchas[5]);

		array_wheel_colliders = new WheelCollider[4];
		array_wheel_colliders[0] = wheel_collider_delantero_derecho; 
		array_wheel_colliders[1] = wheel_collider_delantero_izquierdo;
		array_wheel_colliders[2] = wheel_collider_trasero_derecho;
		array_wheel_colliders[3] = wheel_collider_trasero_izquierdo;

		// Must follow the array fill above because it loops over array_wheel_colliders.
		ParametrosInicialesWheelColliders ();
	}

	/// <summary>
	/// Resets the three player settings to the same defaults Awake uses and, through the setters,
	/// saves them to PlayerPrefs.
	/// </summary>
	public virtual void RestaurarParametrosIniciales () {
		SetSensibilidadControles((max_sensibilidad_controles + min_sensibilidad_controles) / 2);
		SetInputFrenos((max_input_frenos + min_input_frenos) / 1.5f);
		SetAyudaDireccion(true);
	}

	public virtual void ParametrosInicialesWheelColliders () {

		for (int i = 0 ; i < array_wheel_colliders.Length ; i++) {
			// WheelFrictionCurve is a struct, so each curve is read, edited as a copy and assigned
			// back; editing without the assignment would not reach the wheel.
			WheelFrictionCurve friccion_frontal = array_wheel_colliders[i].forwardFriction;
			friccion_frontal.extremumSlip = curva_de_friccion.forward_friction_extremum_slip;
			friccion_frontal.extremumValue = curva_de_friccion.forward_friction_extremum_value;
			friccion_frontal.asymptoteSlip = curva_de_friccion.forward_friction_asymptote_slip;
			friccion_frontal.asymptoteValue = curva_de_friccion.forward_friction_asymptote_value;
			friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
			array_wheel_colliders[i].forwardFriction = friccion_frontal;

			WheelFrictionCurve friccion_lateral = array_wheel_colliders[i].sidewaysFriction;
			friccion_lateral.extremumSlip = curva_de_friccion.sideways_friction_extremum_slip;
			friccion_lateral.extremumValue = curva_de_friccion.sideways_friction_extremum_value;
			friccion_lateral.asymptoteSlip = curva_de_friccion.sideways_friction_asymptote_slip;
			friccion_lateral.asymptoteValue = curva_de_friccion.sideways_friction_asymptote_value;
			friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor;
			array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
		}

		array_wheel_colliders[0].suspensionDistance = altura_suspension;
		array_wheel_colliders[1].suspensionDistance = altura_suspension;
		array_wheel_colliders[2].suspensionDistance = altura_suspension;
		array_wheel_colliders[3].suspensionDistance = altura_suspension;
	}

	/// <summary>
	/// Only stiffness changes here; slip and value points keep what
	/// ParametrosInicialesWheelColliders wrote. efecto 0 is normal driving by surface, 1 a spin, 2
	/// a drift; any other value leaves the wheels as they are.
	/// </summary>
	public virtual void EstablecerParametrosWheelColliders (string superficie, int efecto) {
		
		for (int i = 0 ; i < array_wheel_colliders.Length ; i++) {
			WheelFrictionCurve friccion_frontal = array_wheel_colliders[i].forwardFriction;
			WheelFrictionCurve friccion_lateral = array_wheel_colliders[i].sidewaysFriction;

			if (efecto == 0) {
				
				// Only the exact strings Asfalto and Tierra keep full grip; every other surface
				// name gets the slippery-surface multipliers.
				if (superficie == "Asfalto" || superficie == "Tierra") {
					friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
					array_wheel_colliders[i].forwardFriction = friccion_frontal;
					friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor;
					array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
				}
				else {
					friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor * factor_stiffness_friccion_frontal_superficies_deslizantes;
					array_wheel_colliders[i].forwardFriction = friccion_frontal;
					friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_superficies_deslizantes;
					array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
				}
			}
			else if (efecto == 1) {
				// During a spin all wheels share the forward multiplier, but the rear pair gets
				// half the sideways one: with base 0.8 and factor 0.5, front wheels get 0.4 and
				// rear wheels 0.2.
				friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor * factor_stiffness_friccion_frontal_trompo;
				array_wheel_colliders[i].forwardFriction = friccion_frontal;

				if (i < 2) {
					friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_trompo;
					array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
				}
				else {
					friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_trompo * 0.5f;
					array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
				}
			}
			else if (efecto == 2) {
				// Drifting keeps base forward grip and scales only sideways grip, on all four
				// wheels alike.
				friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
				array_wheel_colliders[i].forwardFriction = friccion_frontal;
				friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_drifting;
				array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
			}
		}
	}
}
