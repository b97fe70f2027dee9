/*
 * Runs a touch menu bar. A touch that begins on a button dims it and marks it pressed, and once no
 * finger is on screen the first marked button acts, loading a scene after the button sound. The
 * back and main-menu buttons pick their target from the current scene name, and leaving the
 * name-entry scene saves the shown driver name to PlayerPrefs. Both of those buttons are hidden on
 * the main menu.
 */
using UnityEngine;
using System.Collections;

public class BarraMenu : MonoBehaviour {

	private bool boton_logros_pulsado;													// Indicar si se pulsó botón logros y estadísticas /////////////////////////
	private bool boton_options_pulsado;													// Indicar si se pulsó el botón de opciones ////////////////////////////////
	private bool boton_establecer_nombre_pulsado;										// Indicar si se pulsó el botón de establecer nombre ///////////////////////
	private bool boton_menu_principal_pulsado;											// Indicar si se pulsó el botón de ir al menú principal ////////////////////
	private bool boton_atras_pulsado;													// Indicar si se pulsó el botón de volver atrás ////////////////////////////
	
	public GUITexture boton_logros;														// Referencia del botón de logros //////////////////////////////////////////
	public GUITexture boton_options;													// Referencia del botón de opciones ////////////////////////////////////////
	public GUITexture boton_establecer_nombre;											// Referencia del botón de establecer nombre ///////////////////////////////
	public GUITexture boton_menu_principal;												// Referencia del botón de menú principal //////////////////////////////////
	public GUITexture boton_atras;														// Referencia del botón de atrás ///////////////////////////////////////////
	
	public GUIText nombre_piloto;														// Referencia del texto que muestra el nombre del piloto ///////////////////
	private AudioSource efecto_sonido_boton;											// Referencia del sonido que reproducirá el botón //////////////////////////
	
	private Vector2 input_position;														// Variable donde almacenaremos la posición de los dedos ///////////////////
	/// <summary>
	/// Guards CargarEscena so that only the first request plays the sound and loads a scene.
	/// </summary>
	private bool cargando_escena;														// Variable para saber si ya se ha cargado la escena indicada //////////////
	
	/// <summary>
	/// Changes only the shown name; it is stored when the name-entry scene is left through the back
	/// or main-menu button.
	/// </summary>
	public virtual void SetNombrePiloto (string n) {
		nombre_piloto.text = n;
	}
	
	public virtual void Start () {
		// Shows the saved name, or --- when none has been stored.
		nombre_piloto.text = PlayerPrefs.GetString("NombrePiloto", "---");
		
		// The button sound comes from an AudioSource on this object, and CargarEscena needs its
		// clip.
		efecto_sonido_boton = GetComponent<AudioSource>();
		
		DesactivarBotones();

	}
	
	// Captura el toque del jugador
	public virtual void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			// Only touches in their first frame are tested; buttons are checked in order and the
			// first hit wins.
			if (Input.GetTouch (i).phase == TouchPhase.Began) {	
				input_position = Input.GetTouch(i).position;
			
				if(this.boton_logros.HitTest(input_position)){
					// Alpha 0.3 dims the button as press feedback; it is not restored here.
					var c = boton_logros.color;
					c.a = 0.3f;
					boton_logros.color = c;
					
					boton_logros_pulsado = true;
				}
				
				else if(this.boton_options.HitTest(input_position)){
					var c_ = boton_options.color;

					c_.a = 0.3f;
					boton_options.color = c_;
					
					boton_options_pulsado = true;
				}
				
				else if(this.boton_establecer_nombre.HitTest(input_position)){
					var c_e = boton_establecer_nombre.color;
					
					c_e.a = 0.3f;
					boton_establecer_nombre.color = c_e;
					
					boton_establecer_nombre_pulsado = true;
				}
				
				else if(this.boton_menu_principal.HitTest(input_position) && boton_menu_principal.gameObject.activeSelf){
					var c_m = boton_menu_principal.color;
					c_m.a = 0.3f;
					boton_menu_principal.color = c_m;
					
					boton_menu_principal_pulsado = true;				
				}
				
				else if(this.boton_atras.HitTest(input_position) && boton_atras.gameObject.activeSelf){
					var c_a = boton_atras.color;
					c_a.a = 0.3f;
					boton_atras.color = c_a;
					
					boton_atras_pulsado = true;
				}

			}
		}

		// Acts once every finger is lifted. The flags are never cleared, so this starts
		// CargarEscena again on each such frame, and the cargando_escena guard makes the repeats
		// do nothing.
		if(Input.touchCount == 0){
			if(boton_logros_pulsado)
				StartCoroutine(CargarEscena("ESCENA_LOGROS_Y_ESTADISTICAS"));
				
			else if(boton_options_pulsado)
				StartCoroutine(CargarEscena("MENU_OPTIONS"));
			
			else if(boton_establecer_nombre_pulsado)
				StartCoroutine(CargarEscena("ESCENA_INTRODUCIR_NOMBRE_SESION"));
			
			else if(boton_menu_principal_pulsado)
				AccionesBotonMenuPrincipal();
			
			else if(boton_atras_pulsado){
				AccionesBotonAtras();
			}
				
		}

	}
	/////////////////////////////////// DESACTIVAR BOTONES //////////////////////////////
	
	
	public virtual void DesactivarBotones () {
		// Hides the main-menu and back buttons only in the MENU_PRINCIPAL scene; other scenes keep
		// them.
		if(Application.loadedLevelName == "MENU_PRINCIPAL"){
			boton_menu_principal.gameObject.SetActive(false);
			boton_atras.gameObject.SetActive(false);
		}
	}
	
	///////////////////////// ACCIONES DE LOS BOTONES /////////////////////////////////////  
	
	public virtual void AccionesBotonMenuPrincipal () {
		
		
		// From the name-entry scene, the displayed name is saved before returning to the main
		// menu; every other scene goes to the intermediate scene.
		if(Application.loadedLevelName == "ESCENA_INTRODUCIR_NOMBRE_SESION"){
			PlayerPrefs.SetString("NombrePiloto", nombre_piloto.text);
			StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
		}
		
		else
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
	}
	
	// Cuando el jugador pulse con el dedo el botón atrás
	public virtual void AccionesBotonAtras () {
		
		// Maps the current scene to the scene one level up; in a scene not listed here, the button
		// does nothing.
		if(Application.loadedLevelName == "ESCENA_INTRODUCIR_NOMBRE_SESION"){
			PlayerPrefs.SetString("NombrePiloto", nombre_piloto.text);
			StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
		}
		
		else if(Application.loadedLevelName == "ESCENA_ALERTA_BORRAR_DATOS")
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		
		else if(Application.loadedLevelName == "ESCENA_CONFIGURACION_MONOPLAZA")
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		
		else if(Application.loadedLevelName == "ESCENA_LISTADO_CLASIFICACION")
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		
		else if(Application.loadedLevelName == "ESCENA_RESULT_GP")
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		
		else if(Application.loadedLevelName == "MENU_OPTIONS")
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		
		else if(Application.loadedLevelName == "ESCENA_LOGROS_Y_ESTADISTICAS")
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		
		else if(Application.loadedLevelName == "MENU_OPCIONES_CLIMA_CARRERA")
			StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		
		else if(Application.loadedLevelName == "MENU_CIRCUITOS")
			StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA"));
		
		else if(Application.loadedLevelName == "ESCENA_MENSAJE_ALERTA_KITS")
			StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA"));
		
		else if(Application.loadedLevelName == "ESCENA_MOSTRAR_LISTADO_RANKING")
			StartCoroutine(CargarEscena("MENU_RANKING_CIRCUITOS"));
		
		else if(Application.loadedLevelName == "MENU_OPTIONS_RACING")
			StartCoroutine(CargarEscena("MENU_OPTIONS"));
		
		else if(Application.loadedLevelName == "MENU_OPTIONS_CONTROL_SETTINGS")
			StartCoroutine(CargarEscena("MENU_OPTIONS"));
		
		else if(Application.loadedLevelName == "ESCENA_CONFIGURACION_PARRILLA")
			StartCoroutine(CargarEscena("MENU_OPTIONS"));

		else if(Application.loadedLevelName == "ESCENA_REGLAJES_CAJA_CAMBIOS")
			StartCoroutine(CargarEscena("MENU_OPTIONS"));
			
	}
	
	/// <summary>
	/// The first call sets the guard, plays the button clip once and waits its length, so the sound
	/// finishes before the level loads; later calls end at once.
	/// </summary>
	public virtual IEnumerator CargarEscena (string escena) {
		
		if(!cargando_escena){
			
			cargando_escena = true;
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			Application.LoadLevel(escena);
		
		}
		
	}
}
