/*
 * Drives the race HUD. Each frame it writes gear, speed in km/h, lap and position to 3D text and
 * scales the RPM bar. It also shows race messages one at a time, with a fade in, a hold and a fade
 * out. Other scripts call MostrarNuevoMensaje; if a message is already on screen, the new one goes
 * into a 12-slot queue. FixedUpdate takes the next one from the front once the message object has
 * been hidden. Speed is sampled in FixedUpdate and read in Update.
 */
using UnityEngine;
using System.Collections;

public class GUICarrera : MonoBehaviour {
	
	public GUIText guitext_mensaje;													// Mensajes informativos que aparecen en carrera /////////
	public GUITexture fondo_mensaje;												// Fondo de los mensajes informativos ////////////////////
	
	private bool aumentar_alpha;													// Indicar si debemos aumentar el alpha de los mensajes //
	private bool disminuir_alpha;													// Indicar si debemos disminuir el alpha de los mensajes //
	private float duracion_mensaje;													// Duración del mensaje en pantalla //////////////////////
	private bool mostrando_mensaje;													// Saber si estamos mostrando en pantalla un mensaje //////
	private bool mostrar_mensaje;													// Saber si mostrar un nuevo mensaje /////////////////////
	private bool mostrar_mensaje_estatico;
	private bool desactivando_mensaje;												// Saber si estamos desactivando un mensaje //////////// variable no usada
	
	private GameObject objeto_gamelogic;											// Objeto que contiene el script de lógica del juego /////
	private GameLogic script_gamelogic;												// Script con la lógica del juego ////////////////////////
	private CambioCamara script_cambio_camara;										// Script que controla la cámara principal ///////////////
	private RPM script_rpm;															// Script que gestiona las revoluciones por minuto del motor
	private ControlCochePlayer script_control_coche_player;
	
	private TextMesh hud_velocimetro_3d;											// Texto del hud 3d que muestra solo la velocidad ////////
	private TextMesh hud_minimap_3d;												// Texto del hud 3d que muestra el mapa minimizado ///////
	private GameObject hud_barra_rpm_3d;											// Referencia a la barra que muestra las r.p.m. //////////	
	private GameObject player;														// Referencia al jugador /////////////////////////////////
	
	private float velocidad_rigidbody;												// Variable para almacenar la magnitud de la velocidad ////
	private int numero_vueltas_carrera;												// Número de vueltas de la carrera ///////////////////////
	private int marcha;																// Almacenar la marcha actual ////////////////////////////
	
	/// <summary>
	/// Fixed-size queue kept packed from index 0, with null in the empty slots.
	/// </summary>
	private Mensaje[] cola_mensajes;												// Cola de mensajes pendientes por mostrar ///////////////
	private bool mensajes_en_cola;													// Saber si hay algún mensaje en cola ////////////////////

	public virtual void Awake () {
		// The lap total comes from saved preferences, or 3 if it was never set.
		numero_vueltas_carrera = PlayerPrefs.GetInt("NumeroVueltasCarreras", 3);
		
		objeto_gamelogic = GameObject.Find("GameLogic");
		
		// Starting hidden makes the first FixedUpdate clear mostrando_mensaje, so the first
		// message is shown at once.
		guitext_mensaje.gameObject.SetActive(false);
		
		cola_mensajes = new Mensaje[12];
	}

	public virtual void Start () {

		hud_velocimetro_3d = GameObject.Find("HUDVelocimetro3D").GetComponent<TextMesh>();
		hud_minimap_3d = GameObject.Find("HUDMinimap3D").GetComponent<TextMesh>();
		hud_barra_rpm_3d = GameObject.Find("HUDBarraRPM3D");
		player = GameObject.FindGameObjectWithTag("Player");

		script_gamelogic = objeto_gamelogic.GetComponent<GameLogic>();
		script_cambio_camara = objeto_gamelogic.GetComponent<CambioCamara>();
		script_rpm = player.GetComponent<RPM>();
		script_control_coche_player = player.GetComponent<ControlCochePlayer>();
	
	}
	
	public virtual void FixedUpdate () {		
		velocidad_rigidbody = player.rigidbody.velocity.magnitude;

		// Aumentar o disminuir alpha del GUI ////////////////////////////
		if(guitext_mensaje.gameObject.activeSelf){
			if(aumentar_alpha){
				if(guitext_mensaje.color.a < 1){
					// Alpha rises 0.02 per physics step, so a fade in from 0 takes 50 steps; at
					// full alpha, the hold of duracion_mensaje seconds starts.
					var alpha_g = guitext_mensaje.color.a + 0.02f;
					var c_g = guitext_mensaje.color;
					c_g.a = alpha_g;
					guitext_mensaje.color = c_g;	
				}
				
				else if(guitext_mensaje.color.a >= 1){
					aumentar_alpha = false;
					StartCoroutine(DisminuirAlpha(duracion_mensaje));
				}
			}
			
			else if(disminuir_alpha){
				// The fade out drops 0.01 per step, which takes 100 steps from full alpha, and
				// then hides the object.
				var alpha = guitext_mensaje.color.a - 0.01f;
				var c = guitext_mensaje.color;
				c.a = alpha;
				guitext_mensaje.color = c;
				
				if(guitext_mensaje.color.a <= 0){
					disminuir_alpha = false;
					guitext_mensaje.gameObject.SetActive(false);
				}
			}
		}
		else
			mostrando_mensaje = false;
		
		
		// Runs after the else above in the same step, so a queued message starts on the step the
		// previous one is hidden.
		if(mensajes_en_cola){
			if(!mostrando_mensaje){
				MostrarNuevoMensaje(cola_mensajes[0].texto, cola_mensajes[0].duracion);
				// Removed after MostrarNuevoMensaje has copied its text and duration.
				EliminarMensajeCola();				
			}
		}
		
	}
	
	public virtual void Update () {
		
		BarraRPM();
		
		// The gear index is shown one-based, so 0 displays as 1. Speed is m/s times 3.6, floored,
		// so 27.8 m/s shows 100 Km/h.
		marcha = script_control_coche_player.GetMarchaActual()+1;
		
		// Ajustar velocidad
		hud_velocimetro_3d.text = marcha + " | " + Mathf.FloorToInt((velocidad_rigidbody * 3.6f)).ToString() + " Km/h";
		
		// Shows, for example, Lap 2|3 and then Pos 4 on the next line.
		hud_minimap_3d.text = "Lap "+ script_gamelogic.GetLap() +"|" + numero_vueltas_carrera +"\nPos "+ script_gamelogic.GetPosicionCarreraPlayer();
	}
	
	/// <summary>
	/// Waits the hold time at full alpha before FixedUpdate starts the fade out.
	/// </summary>
	public virtual IEnumerator DisminuirAlpha(float t){
		yield return new WaitForSeconds(t);
		disminuir_alpha = true;
	}
	
	/////////////////////////// MANEJO DE CONTROL DE MENSAJES EN CARRERA /////////////////////////////////
	////////////////////////////// COLOCAR MENSAJES EN LA COLA ///////////////////////////////////////////
	public virtual void ColocarMensajeCola (Mensaje msj) {
		
		// Stores the message in the first empty slot; when all 12 slots are taken, the message is
		// not stored.
		for(var i=0; i < cola_mensajes.Length; i++){
			if(cola_mensajes[i] == null){
				cola_mensajes[i] = msj;
				mensajes_en_cola = true;
				break;
			}		
		}		
	}
	
	public virtual void EliminarMensajeCola () {
		if(cola_mensajes[0] != null)
			cola_mensajes[0] = null;
		
		// Shifts every entry one slot forward and clears the last, so [A, B, null…] becomes [B,
		// null…]; the flag turns off when the front slot is empty.
		for(var i=0; i< cola_mensajes.Length - 1; i++)
			cola_mensajes[i] = cola_mensajes[i+1];
		
		cola_mensajes[cola_mensajes.Length - 1] = null;
		
		if(cola_mensajes[0] == null)
			mensajes_en_cola = false;
		
	}
	
	/////////////////////////////////// MOSTRAR MENSAJES /////////////////////////////////////////////
	public virtual void MostrarNuevoMensaje (string msj, float duracion) {
		// While a message is on screen, the new one is queued; otherwise it starts fully
		// transparent and FixedUpdate fades it in.
		if(mostrando_mensaje){
			
			ColocarMensajeCola(new Mensaje(msj, duracion));
			
		}
		
		else{
			
			mostrando_mensaje = true;
			duracion_mensaje = duracion;
			guitext_mensaje.text = msj;
			
			var c = guitext_mensaje.color;
			c.a = 0;
			guitext_mensaje.color = c;
			
			aumentar_alpha = true;
			
			guitext_mensaje.gameObject.SetActive(true);
			
		}
		
	}
	
	//////////////////////////// BARRA RPM /////////////////////////////////////////////////////
	public virtual void BarraRPM () {
		
		// The bar's x scale is rpm over 8000, so 8000 rpm gives scale 1; higher rpm is not
		// clamped.
		var rpm_aux = script_rpm.GetRpm()/8000;

		var scale = hud_barra_rpm_3d.transform.localScale;
		scale.x = rpm_aux;
		hud_barra_rpm_3d.transform.localScale = scale;

	}
	
}
