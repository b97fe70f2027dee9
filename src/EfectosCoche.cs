/*
 * Runs the visual, audio and grip effects of a car from its four WheelColliders each physics step.
 * In order, it checks ground contact and pushes the car down when a wheel is off the ground. It
 * names the surface from the front wheels' collider tags, passes it to ParametrosCoche for wheel
 * parameters, shows dust and skid particles, and detects spin-outs on dirt. Update only drives the
 * rain spray. The exhaust-fire coroutines are started from ControlCochePlayer on gear changes, and
 * EfectoTrompo reads that component's throttle input.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EfectosCoche : MonoBehaviour
{
	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	private WheelCollider rueda_trasera_derecha;
	private WheelHit ground_hit_rueda_delantera_izquierda;
	private WheelHit ground_hit_rueda_delantera_derecha;
	private WheelHit ground_hit_rueda_trasera_izquierda;
	private WheelHit ground_hit_rueda_trasera_derecha;
	public GameObject sonidos_motor;
	public AudioSource sonido_gravilla;
	/// <summary>
	/// Set while both front wheels are on the "Base" tag and read in the same step to show dust.
	/// </summary>
	private bool activar_estela_humo=false;
	public GameObject particulas_estela_salida_pista_0;
	public GameObject particulas_estela_salida_pista_1;
	private ParticleSystem estela_ruedas_tierra_0;
	private ParticleSystem estela_ruedas_tierra_1;
	public GameObject objeto_estela_ruedas_tierra_0;
	public GameObject objeto_estela_ruedas_tierra_1;
	private ParticleSystem estela_agua;
	public GameObject objeto_estela_agua;
	public GameObject objeto_particulas_derrape_tierra_0;
	public GameObject objeto_particulas_derrape_tierra_1;
	public GameObject objeto_particulas_derrape_asfalto_0;
	public GameObject objeto_particulas_derrape_asfalto_1;
	public GameObject trail_derrape_asfalto;
	private string superficie;
	private float stiffness_friccion_lateral_drifting;
	private bool haciendo_trompo;
	public GameObject shadow;
	private float velocidad_rigidbody;
	/// <summary>
	/// True while any wheel lacks ground contact; FixedUpdate then pushes the car downward.
	/// </summary>
	private bool aplicamos_fuerza_auxiliar;
	private StatusCoche script_status_coche;
	private ParametrosCoche script_parametros_coche;
	private ControlCochePlayer script_control_coche_player;
	public GameObject fuego_escape;
	private bool centro_masa_definido = false;
	public bool GetHaciendoTrompo(){
		return haciendo_trompo;
	}
	public string GetSuperficie(){
		return superficie;
	}
	public void Awake(){
		script_status_coche=GetComponent<StatusCoche>();
		script_parametros_coche=GetComponent<ParametrosCoche>();
		script_control_coche_player=GetComponent<ControlCochePlayer>();
		estela_ruedas_tierra_0=objeto_estela_ruedas_tierra_0.GetComponent<ParticleSystem>();
		estela_ruedas_tierra_1=objeto_estela_ruedas_tierra_1.GetComponent<ParticleSystem>();
		estela_agua=objeto_estela_agua.GetComponent<ParticleSystem>();
		// With rain off the spray object is disabled here, so Update's activeSelf check skips it
		// for the rest of the run.
		if(!VariablesGlobales.lluvia_activa)
		objeto_estela_agua.SetActive(false);
	}
	public void Start(){
		rueda_delantera_derecha=script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda=script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		rueda_trasera_derecha=script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda=script_parametros_coche.GetWheelColliderTraseroIzquierdo();
		
		stiffness_friccion_lateral_drifting=rueda_trasera_izquierda.sidewaysFriction.stiffness*script_parametros_coche.GetFactorDrifting();
	}
	public void FixedUpdate(){
		velocidad_rigidbody=rigidbody.velocity.magnitude;
		
		// Must run first: it sets the auxiliary-force flag and stores the WheelHit fields that
		// EfectoTrompo reads later in this step.
		ComprobarContactoSuperficie();

		//If not in contact with surface, we apply an auxiliar force
		if(aplicamos_fuerza_auxiliar)
		rigidbody.AddForce(-Vector3.up*0.5f, ForceMode.VelocityChange);
		
		EfectosSuperficies();
		EfectosParticulasDerrape();
		EfectoTrompo();
	}
	public void Update(){

  		//Rain
		if(objeto_estela_agua.activeSelf){
			// Spray only shows above 10 m/s, and its particles leave at the car's current speed.
			if(velocidad_rigidbody>10){
			estela_agua.enableEmission=true;
			estela_agua.startSpeed=velocidad_rigidbody;
			}
			else
			estela_agua.enableEmission=false;
		}
	}
	public void ComprobarContactoSuperficie(){
		// Both branches do the same thing, so the net rule is that if any wheel has no ground hit,
		// engine sound and shadow turn off and the downward force turns on.
		if(!rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha)
		&& !rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)
		&& !rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha)
		&& !rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda))
		{
		sonidos_motor.SetActive(false);
		aplicamos_fuerza_auxiliar=true;
		shadow.SetActive(false);
		}
		else if(!rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha)
		|| !rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)
		|| !rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha)
		|| !rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda))
		{
		sonidos_motor.SetActive(false);
		aplicamos_fuerza_auxiliar=true;
		shadow.SetActive(false);
		}
		else{
		sonidos_motor.SetActive(true);
		aplicamos_fuerza_auxiliar=false;
		shadow.SetActive(true);
		}
	}
	public void EfectosSuperficies(){
		//Determining which surface is in contact with the wheels
		
		// Both front hits are read below, so both front wheels must be on the ground.
		if(rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha)
		&& rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)){
			if(ground_hit_rueda_delantera_derecha.collider.tag=="Base"
			&& ground_hit_rueda_delantera_izquierda.collider.tag=="Base"){
				
			// Dirt under both front wheels wears the tyres only above 5 m/s.
			superficie="Base";
			
			//If driver is driving with dirt surface, damage tires
			if(!(velocidad_rigidbody<=5))
			script_status_coche.ModificarEstadoNeumaticos();
			
			activar_estela_humo=true;
			}
			else if(ground_hit_rueda_delantera_derecha.collider.tag=="Carretera"
			&& ground_hit_rueda_delantera_izquierda.collider.tag=="Carretera"){
				
			// With mixed tags neither branch runs, so superficie keeps its previous value for the
			// parameter call below.
			superficie="Asfalto";
			
			activar_estela_humo=false;
			}
			
			// This passes 1 while spinning out and 0 otherwise.
			if(haciendo_trompo)
			script_parametros_coche.EstablecerParametrosWheelColliders(superficie, 1);
			else
			script_parametros_coche.EstablecerParametrosWheelColliders(superficie, 0);
		}
		else
		activar_estela_humo=false;
		
		
		//Activating and deactivating dust and particles
		if(activar_estela_humo && !(velocidad_rigidbody<=5)){
			particulas_estela_salida_pista_0.SetActive(true);
			particulas_estela_salida_pista_1.SetActive(true);			
		}
		else{
			particulas_estela_salida_pista_0.SetActive(false);
			particulas_estela_salida_pista_1.SetActive(false);		
		}
	}
	public void EfectosParticulasDerrape(){
		// Dirt skid particles show while spinning; the asphalt ones are only ever switched off
		// here.
		if(haciendo_trompo){
			objeto_particulas_derrape_tierra_0.SetActive(true);
			objeto_particulas_derrape_tierra_1.SetActive(true);
		}
		else if(!haciendo_trompo){
			objeto_particulas_derrape_tierra_0.SetActive(false);
			objeto_particulas_derrape_tierra_1.SetActive(false);
			objeto_particulas_derrape_asfalto_0.SetActive(false);
			objeto_particulas_derrape_asfalto_1.SetActive(false);
		}
	}
	public void EfectoTrompo(){
		//If in contact with dirt an driving
		if(superficie=="Base"){
			// Spin-out is judged from the rear-right wheel alone: it counts once its absolute
			// sideways slip reaches the threshold.
			if(Mathf.Abs(ground_hit_rueda_trasera_derecha.sidewaysSlip)>=script_parametros_coche.GetSidewaysSlipMinimoTrompo()){
				haciendo_trompo=true;
				sonido_gravilla.mute=false;
				script_parametros_coche.EstablecerParametrosWheelColliders(superficie, 1);
			}else{
				haciendo_trompo=false;
				sonido_gravilla.mute=true;
				script_parametros_coche.EstablecerParametrosWheelColliders(superficie, 0);
			}
			
			//Increasing engine torque a lttle bit in order to avoid turning off car once exits the trompo
			if(!(script_control_coche_player.GetInputMotor()>0) && haciendo_trompo){
				haciendo_trompo=false;
				sonido_gravilla.mute=true;
				StartCoroutine(script_parametros_coche.SetEngineTorqueSalidaTrompo(1.5f));
				script_parametros_coche.EstablecerParametrosWheelColliders(superficie, 0);
			}
		}
		else{
			// Off dirt a spin-out cannot continue, so the flag and gravel sound are reset.
			haciendo_trompo=false;
			sonido_gravilla.mute=true;
		}
	}
	public IEnumerator FuegoEscape(int n){
		//Activate / deactivate exhaust fire
		if(n==0)
		fuego_escape.SetActive(true);
		// n = 1 keeps it lit 0.1 s before scheduling the 0.2 s delay, about 0.3 s in all; other
		// values only schedule the switch-off.
		if(n==1){
			fuego_escape.SetActive(true);
			yield return new WaitForSeconds(0.1f);
		}
		StartCoroutine(DesactivarFuegoEscape(0.2f));
	}
	public IEnumerator DesactivarFuegoEscape(float t){
		yield return new WaitForSeconds(t);
		fuego_escape.SetActive(false);
	}
}
