/*
 * Turns the player's touch input into throttle, brake and steering for a car driven by four
 * WheelColliders, using the control scheme stored in PlayerPrefs. Each frame, Update sends touches
 * to the handler for the active scheme. Those handlers set input_motor and input_giro. It then
 * picks a gear from the speed measured in the last physics step. FixedUpdate turns those fields
 * into drag, front steer angles and motor torque spread by drive type, but only once
 * GestionarSalida allows the start. The gear and steering limits both depend on
 * velocidad_rigidbody, which only FixedUpdate writes, and a gear change starts the exhaust-fire
 * coroutine on EfectosCoche.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlCochePlayer : MonoBehaviour
{
	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	private WheelCollider rueda_trasera_derecha;
	private float empuje;
	private int marcha_actual;
	private float revoluciones_actuales;
	private float velocidad_rigidbody;
	private float velocidad_rigidbody_km_h;
	/// <summary>
	/// Throttle command read by FixedUpdate: 1 accelerates, 0 coasts, negative brakes; the brake
	/// strength from ParametrosCoche is cast to int, which truncates toward zero, so 1.5 becomes
	/// -1.
	/// </summary>
	private int input_motor;
	/// <summary>
	/// Steering command in roughly -1..1, positive for right; FixedUpdate multiplies it by the
	/// car's maximum steer angle.
	/// </summary>
	private float input_giro;
	private float input_giro_maximo;
	private float giro_actual;
	private bool pit_stop;
	private float giro_maximo;
	private GUITexture boton_acelerador;
	private GUITexture boton_frenar;
	private GUITexture boton_derecha;
	private GUITexture boton_izquierda;
	private GUITexture boton_mitad_izquierda;
	private GUITexture boton_mitad_derecha;
	private GUITexture boton_mitad_inferior;
	private GUITexture boton_volante_joystick;
	private bool boton_derecha_pulsado;
	private bool boton_izquierda_pulsado;
	private bool boton_acelerador_pulsado;
	private bool boton_freno_pulsado;
	/// <summary>
	/// Last steering side pressed: 1 after left, -1 after right; comparing against it detects a
	/// side switch.
	/// </summary>
	private int direccion_actual;
	private bool cambio_direccion;
	private string control;
	/// <summary>
	/// Screen x of the right edge of the left-half control, used as the wheel's centre in the
	/// Volante scheme.
	/// </summary>
	private float centro_volante;
	private float ancho_mitad_volante;
	private float distancia_touch_al_centro_volante;
	private bool freno_de_mano_activado;
	private GestionarSalida script_gestionar_salida;
	private EfectosCoche script_efectos_coche;
	private ParametrosCoche script_parametros_coche;
	private RPM script_rpm;
	/// <summary>
	/// One-shot flag so ComprobarVelocidadPunta logs only the first time 300 km/h is passed.
	/// </summary>
	private bool mostrar_prueba_velocidad = true;
	public void SetPitStop(bool b){
		pit_stop = b;
	}
	public int GetMarchaActual(){
		return marcha_actual;
	}
	public float GetInputMotor(){
		return input_motor;
	}
	public float GetInputGiro(){
		return input_giro;
	}
	public bool GetBotonAceleradorPulsado(){
		return boton_acelerador_pulsado;
	}
	public bool GetFrenoDeManoActivado(){
		return freno_de_mano_activado;
	}
	/// <summary>
	/// Only the GUI textures needed by the chosen scheme are looked up, so the others stay null and
	/// Update must dispatch to the matching handler; accelerator and brake are fetched for every
	/// scheme.
	/// </summary>
	public void Awake(){
		control=PlayerPrefs.GetString("Control", "Botones_0");
		boton_acelerador=GameObject.Find("ControlACELERADOR").GetComponent<GUITexture>();
		boton_frenar=GameObject.Find("ControlFRENAR").GetComponent<GUITexture>();
		if(control=="Botones_0"){
		boton_derecha=GameObject.Find("ControlDERECHA").GetComponent<GUITexture>();
		boton_izquierda=GameObject.Find("ControlIZQUIERDA").GetComponent<GUITexture>();
		}
		else if(control=="Botones_1"){
		boton_derecha=GameObject.Find("ControlDERECHA").GetComponent<GUITexture>();
		boton_izquierda=GameObject.Find("ControlIZQUIERDA").GetComponent<GUITexture>();
		boton_mitad_inferior=GameObject.Find("ControlMITAD_INFERIOR").GetComponent<GUITexture>();
		}
		else if(control=="Acelerometro" || control=="Volante"){
		boton_mitad_izquierda=GameObject.Find("ControlMITAD_IZQUIERDA").GetComponent<GUITexture>();
		boton_mitad_derecha=GameObject.Find("ControlMITAD_DERECHA").GetComponent<GUITexture>();
		}
		script_gestionar_salida=GameObject.Find("GameLogic").GetComponent<GestionarSalida>();
		script_efectos_coche=GetComponent<EfectosCoche>();
		script_parametros_coche=GetComponent<ParametrosCoche>();
	}
	/// <summary>
	/// Wheel colliders are read in Start, after every component's Awake has run on the object.
	/// </summary>
	public void Start(){
		rueda_delantera_derecha=script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda=script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		rueda_trasera_derecha=script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda=script_parametros_coche.GetWheelColliderTraseroIzquierdo();
		
		if(boton_mitad_izquierda!=null){
		// Only set when the left-half control exists, which Awake arranges for the Acelerometro
		// and Volante schemes.
		centro_volante=boton_mitad_izquierda.guiTexture.pixelInset.x+boton_mitad_izquierda.guiTexture.pixelInset.width;
		ancho_mitad_volante=boton_mitad_izquierda.guiTexture.pixelInset.width;
		}
	}		
	public void Update(){
		if(control=="Botones_0")
		ControlBotonesTouch(0);
		else if(control=="Botones_1")
		ControlBotonesTouch(1);
		else if(control=="Acelerometro")
		ControlAcelerometroTouch();
		else if(control=="Volante")
		ControlVolanteJoystickTouch();
		
		// Gear selection runs after the input handlers and uses the speed stored by the most
		// recent FixedUpdate.
		CambioDeMarchas();
	}
	public void FixedUpdate(){	
		velocidad_rigidbody=rigidbody.velocity.magnitude;
		
		//Drag in function of rigidbody velocity with a limit
		rigidbody.drag=velocidad_rigidbody/script_parametros_coche.GetDivisorDrag();
		// Written as a negation so a NaN drag also falls back to 0.2.
		if(!(rigidbody.drag>=0.2f))
		rigidbody.drag=0.2f;
		
		//Defining steer angle in function of user input
		rueda_delantera_izquierda.steerAngle=script_parametros_coche.GetAnguloGiro()*input_giro;
		rueda_delantera_derecha.steerAngle=rueda_delantera_izquierda.steerAngle;
		
		//If steer assistance is enabled, activate
		if(script_parametros_coche.GetAyudaDireccion()
		&& control!="Acelerometro"){
				// With no steering input, the counter-steer below overrides the angle just
				// assigned, so it must stay after that assignment.
				if(input_giro==0){	
					EnderezarVehiculo(giro_actual);		
					// A new coroutine starts each physics step while input is zero; the first to
					// finish after 0.15 s zeroes giro_actual, which ends the counter-steer.
					StartCoroutine(DetenerEnderezarVehiculo());
				}
				else
				giro_actual=rueda_delantera_izquierda.steerAngle;
		}
		
		//Apply engine torque
		if(script_gestionar_salida.GetSalidaPermitida()){
			
			if(pit_stop)
			input_motor=0;
			
			// Torque shrinks as the gear ratio grows: 400 torque at ratio 2 with full throttle
			// gives 200 per driven wheel.
			empuje=script_parametros_coche.GetEngineTorque()/script_parametros_coche.GetGearRatio(marcha_actual)*input_motor;
			
			//Brake going backwards
			if(!(rueda_delantera_derecha.rpm>=0) && input_motor<0)
			empuje=-100;
			
			// Rear brake torque is cleared in each of the three drive types, while the front brake
			// torque is left as it is.
			if(script_parametros_coche.GetTipoTraccion()==TipoTraccion.Delantera){
				rueda_delantera_izquierda.motorTorque=empuje;
				rueda_delantera_derecha.motorTorque=empuje;
				rueda_trasera_izquierda.motorTorque=0.0f;
				rueda_trasera_derecha.motorTorque=0.0f;
				rueda_trasera_izquierda.brakeTorque=0.0f;
				rueda_trasera_derecha.brakeTorque=0.0f;
			}
			else if(script_parametros_coche.GetTipoTraccion()==TipoTraccion.Trasera){
				rueda_delantera_izquierda.motorTorque=0.0f;
				rueda_delantera_derecha.motorTorque=0.0f;
				rueda_trasera_izquierda.motorTorque=empuje;
				rueda_trasera_derecha.motorTorque=empuje;
				rueda_trasera_izquierda.brakeTorque=0.0f;
				rueda_trasera_derecha.brakeTorque=0.0f;
			}
			else if(script_parametros_coche.GetTipoTraccion()==TipoTraccion.Total){
				rueda_delantera_izquierda.motorTorque=empuje;
				rueda_delantera_derecha.motorTorque=empuje;
				rueda_trasera_izquierda.motorTorque=empuje;
				rueda_trasera_derecha.motorTorque=empuje;
				rueda_trasera_izquierda.brakeTorque=0.0f;
				rueda_trasera_derecha.brakeTorque=0.0f;
			}
		}		
	}
	public void ControlBotonesPC(){ //We are keeping this function in case we want to use keyboard controls
		//Detecting mouse buttons and keyboard input
		if(Input.GetKey(KeyCode.Mouse1)){
			input_motor=1;
			boton_acelerador_pulsado=true;
		}
		else if(Input.GetKey(KeyCode.Mouse0)){
			input_motor=(int)(-script_parametros_coche.GetInputFrenos());
			boton_freno_pulsado=true;
		}
		// A negative Horizontal axis counts as left, a positive one as right; zero presses
		// neither.
		if(!(Input.GetAxis("Horizontal")>=0)){
			boton_izquierda_pulsado=true;
			if(direccion_actual==-1)
			cambio_direccion=true;
			else
			cambio_direccion=false;
			
			direccion_actual=1;
		}
		else if(!(Input.GetAxis("Horizontal")<=0)){
			boton_derecha_pulsado=true;
			if(direccion_actual==1)
			cambio_direccion=true;
			else
			cambio_direccion=false;
			
			direccion_actual=-1;
		}
		GiroGradual();
		
		//Control drift
		if(Input.GetKeyDown(KeyCode.Space))
		freno_de_mano_activado=true;
		else if(Input.GetKeyUp(KeyCode.Space))
		freno_de_mano_activado=false;
		
		if(cambio_direccion)
		input_giro=0;
		if(!boton_derecha_pulsado && !boton_izquierda_pulsado)
		input_giro=0;
		if(!boton_acelerador_pulsado && !boton_freno_pulsado)
		input_motor=0;
		
		boton_derecha_pulsado=false;
		boton_izquierda_pulsado=false;
		boton_acelerador_pulsado=false;
		boton_freno_pulsado=false;	
	}
	public void ControlBotonesTouch(int seleccion){
		// Each touch is tested in turn, so a later touch can overwrite input_motor set by an
		// earlier one.
		for(var i=0; i<Input.touchCount; i++){
			if(boton_acelerador.HitTest(Input.GetTouch(i).position)){
				input_motor=1;
				boton_acelerador_pulsado=true;
			}
			else{
				if(seleccion == 0 && boton_frenar.HitTest(Input.GetTouch(i).position)){
					input_motor=(int)(-script_parametros_coche.GetInputFrenos());
					boton_freno_pulsado=true;
					// A touch on the brake skips the steering checks, so one finger cannot both
					// brake and steer.
					continue;
				}
				if(seleccion == 1 && boton_mitad_inferior.HitTest(Input.GetTouch(i).position)){
					input_motor=(int)(-script_parametros_coche.GetInputFrenos());
					boton_freno_pulsado=true;
					continue;
				}
				if(boton_izquierda.HitTest(Input.GetTouch(i).position)){
					boton_izquierda_pulsado=true;
					// Pressing left right after right marks a side switch, and the steering is
					// then zeroed after GiroGradual for that frame.
					if(direccion_actual==-1)
					cambio_direccion=true;
					else
					cambio_direccion=false;
					
					direccion_actual=1;
				}
				else if(boton_derecha.HitTest(Input.GetTouch(i).position)){
					boton_derecha_pulsado=true;
					if(direccion_actual==1)
					cambio_direccion=true;
					else
					cambio_direccion=false;
					
					direccion_actual=-1;
				}
			}
		}
		// Runs after all touches are read, because it depends on the pressed flags set in the
		// loop.
		GiroGradual();
		
		if(cambio_direccion)
		input_giro=0;
		if(!boton_derecha_pulsado && !boton_izquierda_pulsado)
		input_giro=0;
		if(seleccion == 0){
			if(!boton_acelerador_pulsado && !boton_freno_pulsado)
			input_motor=0;
		}
		else if(seleccion == 1 && !boton_freno_pulsado){
			input_motor=1;
		}
		
		// The pressed flags are cleared so next frame's touches start from nothing held.
		boton_derecha_pulsado=false;
		boton_izquierda_pulsado=false;
		boton_acelerador_pulsado=false;
		boton_freno_pulsado=false;	
	}
	public void ControlAcelerometroTouch(){
		GiroGradual();
		
		for(var i=0; i<Input.touchCount; i++){
			if(boton_mitad_derecha.HitTest(Input.GetTouch(i).position)){
				input_motor=1;
				boton_acelerador_pulsado=true;
			}
			else if(boton_mitad_izquierda.HitTest(Input.GetTouch(i).position)){
				input_motor=(int)(-script_parametros_coche.GetInputFrenos());
				boton_freno_pulsado=true;
			}
		}
		if(!boton_acelerador_pulsado && !boton_freno_pulsado)
		input_motor=0;
		
		boton_acelerador_pulsado=false;
		boton_freno_pulsado=false;
	}	
	public void ControlVolanteJoystickTouch(){
		for(var i=0; i<Input.touchCount; i++){
			if(boton_mitad_derecha.HitTest(Input.GetTouch(i).position)){
				// Positive distance grows as the finger moves right of the wheel centre.
				distancia_touch_al_centro_volante=Input.GetTouch(i).position.x-centro_volante;
				boton_derecha_pulsado=true;
			}
			else if(boton_mitad_izquierda.HitTest(Input.GetTouch(i).position)){
				distancia_touch_al_centro_volante=centro_volante-Input.GetTouch(i).position.x;
				boton_izquierda_pulsado=true;
			}
			else if(boton_acelerador.HitTest(Input.GetTouch(i).position)){
				input_motor=1;
				boton_acelerador_pulsado=true;
			}
			else if(boton_frenar.HitTest(Input.GetTouch(i).position)){
				input_motor=(int)(-script_parametros_coche.GetInputFrenos());
				boton_freno_pulsado=true;
			}
		}	
		// Called after the loop because it reads the touch distance and side flags set there.
		GiroGradual();
		
		if(!boton_derecha_pulsado && !boton_izquierda_pulsado)
		input_giro=0;
		if(!boton_acelerador_pulsado && !boton_freno_pulsado)
		input_motor=0;
		
		boton_derecha_pulsado=false;
		boton_izquierda_pulsado=false;
		boton_acelerador_pulsado=false;
		boton_freno_pulsado=false;	
	}
	public float EntradaAcelerometro(){
		// Squared response with sign kept: x = 0.5 gives 0.5 and x = -0.5 gives -0.5, so small
		// tilts steer gently.
		float input_acelerometro=(Input.acceleration.x*Input.acceleration.x*2);
		if(Input.acceleration.x<=0)
		input_acelerometro=Input.acceleration.x>=0 ? 0 : -input_acelerometro;
		
		return input_acelerometro;
	}
	public float CalcularInputGiroMaximo(){

		// Speed in m/s above the speed where reduction starts; clamping to at least 0.1 prevents
		// dividing by zero below.
		giro_maximo=velocidad_rigidbody-script_parametros_coche.GetVelocidadComienzoReduccionGiro();
		giro_maximo=Mathf.Clamp(giro_maximo, 0.1f, 300.0f);
		// Example: 20 m/s above the start gives 10/20 = 0.5; anything at or under 10 m/s above it
		// yields 1, and 100 m/s or more hits the 0.1 floor.
		giro_maximo=10/giro_maximo;
		giro_maximo=Mathf.Clamp(giro_maximo, 0.1f, 1.0f);
		
		return giro_maximo;
	}
	public void EnderezarVehiculo(float g){
		// Steers opposite to the last held angle, scaled down by the divisor, to help straighten
		// the car.
		rueda_delantera_izquierda.steerAngle=-g/script_parametros_coche.GetDivisorEnderezarDireccion();
		rueda_delantera_derecha.steerAngle=rueda_delantera_izquierda.steerAngle;
		
	}
	public IEnumerator DetenerEnderezarVehiculo(){
		// Delay after which the counter-steer reference is cleared.
		yield return new WaitForSeconds (0.15f);
		giro_actual=0.0f;
	}
	public void GiroGradual(){
		if(control=="Acelerometro"){
			// Tilt is applied directly rather than ramped, then limited by the speed-dependent
			// maximum.
			input_giro_maximo=CalcularInputGiroMaximo();
			input_giro=EntradaAcelerometro()*script_parametros_coche.GetSensibilidadControles();
			input_giro=Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
		}
		else if(control=="Botones_0" || control=="Botones_1"){
			if(boton_derecha_pulsado){
				input_giro_maximo=CalcularInputGiroMaximo();
				// Ramps steering each frame: a sensitivity of 2 at 0.02 s per frame adds 0.04,
				// reaching 1 in 25 frames if the speed limit allows.
				input_giro+=script_parametros_coche.GetSensibilidadControles()*Time.deltaTime;
				input_giro=Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
			}else if(boton_izquierda_pulsado){
				input_giro_maximo=-CalcularInputGiroMaximo();
				input_giro-=script_parametros_coche.GetSensibilidadControles()*Time.deltaTime;
				input_giro=Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
			}
		}
		else if(control=="Volante"){
			if(boton_derecha_pulsado){
				input_giro_maximo=-CalcularInputGiroMaximo();
				// Proportional to how far the finger is from the centre: 100 px into a 200 px half
				// with sensitivity 1 gives 0.5.
				input_giro=distancia_touch_al_centro_volante/ancho_mitad_volante*script_parametros_coche.GetSensibilidadControles();
				input_giro=Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
			}else if(boton_izquierda_pulsado){
				input_giro_maximo=-CalcularInputGiroMaximo();
				input_giro=-(distancia_touch_al_centro_volante/ancho_mitad_volante)*script_parametros_coche.GetSensibilidadControles();
				input_giro=Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
			}
		}
	}
	public void CambioDeMarchas(){
		// velocidad_rigidbody is in m/s; multiplying by 3.6 gives km/h.
		velocidad_rigidbody_km_h=velocidad_rigidbody*3.6f;
		
		// Gear is the index of the first threshold the speed is below, so 50 km/h with thresholds
		// 40 and 80 gives gear 1; the bands only fit together if the thresholds rise.
		if(velocidad_rigidbody_km_h<script_parametros_coche.GetVelocidadMaximaMarcha(0)){
			if(marcha_actual!=0)
			StartCoroutine(script_efectos_coche.FuegoEscape(1));
			marcha_actual=0;
		}
		else if(velocidad_rigidbody_km_h>=script_parametros_coche.GetVelocidadMaximaMarcha(0) && velocidad_rigidbody_km_h<script_parametros_coche.GetVelocidadMaximaMarcha(1)){
			if(marcha_actual!=1)
			StartCoroutine(script_efectos_coche.FuegoEscape(1));
			marcha_actual=1;
		}
		else if(velocidad_rigidbody_km_h>=script_parametros_coche.GetVelocidadMaximaMarcha(1) && velocidad_rigidbody_km_h<script_parametros_coche.GetVelocidadMaximaMarcha(2)){
			if(marcha_actual!=2)
			StartCoroutine(script_efectos_coche.FuegoEscape(1));
			marcha_actual=2;
		}
		else if(velocidad_rigidbody_km_h>=script_parametros_coche.GetVelocidadMaximaMarcha(2) && velocidad_rigidbody_km_h<script_parametros_coche.GetVelocidadMaximaMarcha(3)){
			if(marcha_actual!=3)
			StartCoroutine(script_efectos_coche.FuegoEscape(1));
			marcha_actual=3;
		}
		else if(velocidad_rigidbody_km_h>=script_parametros_coche.GetVelocidadMaximaMarcha(3) && velocidad_rigidbody_km_h<script_parametros_coche.GetVelocidadMaximaMarcha(4)){
			if(marcha_actual!=4)
			StartCoroutine(script_efectos_coche.FuegoEscape(1));
			marcha_actual=4;
		}
		else if(velocidad_rigidbody_km_h>=script_parametros_coche.GetVelocidadMaximaMarcha(4) && velocidad_rigidbody_km_h<script_parametros_coche.GetVelocidadMaximaMarcha(5)){
			if(marcha_actual!=5)
			StartCoroutine(script_efectos_coche.FuegoEscape(1));
			marcha_actual=5;
		}
		else if(velocidad_rigidbody_km_h>=script_parametros_coche.GetVelocidadMaximaMarcha(5)){
			// Above the sixth threshold the gear is 6.
			if(marcha_actual!=6)
			StartCoroutine(script_efectos_coche.FuegoEscape(1));
			marcha_actual=6;
		}
	}
	public void ComprobarVelocidadPunta(){
		// Logs the game time once, the first time the speed exceeds 300 km/h.
		if(!(velocidad_rigidbody*3.6f<=300) && mostrar_prueba_velocidad){
		mostrar_prueba_velocidad=false;
		Debug.Log(Time.time);
		}
	}
}
