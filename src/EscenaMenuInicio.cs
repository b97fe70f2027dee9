using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaMenuInicio : MonoBehaviour {
	
	bool boton_nuevo_mundial_pulsado;
	
	bool boton_continuar_mundial_pulsado;
	
	bool boton_clasificacion_mundial_pulsado;
	
	bool boton_salir_pulsado;
	
	public GUIText guitext_boton_nuevo_mundial;
	
	public GUIText guitext_boton_clasificacion_mundial;
	
	public GUIText guitext_boton_continuar_mundial;
	
	public GUIText guitext_boton_salir;
	
	public GUITexture boton_nuevo_mundial;
	
	public GUITexture boton_clasificacion_mundial;
	
	public GUITexture boton_continuar_mundial;
	
	public GUITexture boton_salir;
	
	public GameObject gui_loading;
	
	AudioSource efecto_sonido_boton;
	
	Vector2 input_position;
	
	bool cargando_escena;
	
	void Awake() {
		
		// Permitimos música en los menus
		VariablesGlobales.reproducir_musica_menus = true;
		
		// Ajustamos variables del player
		AjustesGUI();
		
		// En caso de que algún piloto haya abandonado la carrera, se pondrá a 1, que significa que es "tiempo real"
		Time.timeScale = 1;
		
		// Ponemos como volumen original el del audio listener
		AudioListener.volume = 1;
		
		// Efectos sonidos botones
		efecto_sonido_boton = (AudioSource)GetComponent( typeof( AudioSource ) );
	}
	
	void Update() {
		
		// Recorre todos los touch
		for( int i = 0; i < Input.touchCount; i++ ) {
			if( Input.GetTouch( i ).phase == TouchPhase.Began ) {
				
				// Guardamos un touch con la posición en el centro del touch en pantalla
				input_position = Input.GetTouch( i ).position;
				
				// Activamos banderas de botones pulsados
				if( boton_nuevo_mundial.HitTest( input_position ) ) boton_nuevo_mundial_pulsado = true;
				else if( boton_continuar_mundial.HitTest( input_position ) ) {
					// The continue button is only accepted while the saved flag is 1, whatever its
					// look.
					if( PlayerPrefs.GetInt( "BotonContinuarMundialActivado", 0 ) == 1 ) boton_continuar_mundial_pulsado = true;
				}
				else if( boton_clasificacion_mundial.HitTest( input_position ) ) boton_clasificacion_mundial_pulsado = true;
				else if( boton_salir.HitTest( input_position ) && boton_salir.gameObject.activeSelf ) boton_salir_pulsado = true;
				
			}
		}
		
		// Comprobación botones pulsados
		if( Input.touchCount == 0 ) {
			// The flags stay set, so this chain runs again each untouched frame; only the
			// cargando_escena guard stops a second load.
			if( boton_nuevo_mundial_pulsado == true ) {
				// Estado_Mundial 0 means no championship is under way, so a new one starts at
				// once; any other value goes first to the screen that asks before deleting data.
				if( PlayerPrefs.GetInt( "Estado_Mundial", 0 ) == 0 ) {
					VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
					VariablesGlobales.ReiniciarCampeonato();
					StartCoroutine( CargarEscena( "ESCENA_CONFIGURACION_MONOPLAZA" ) );
				} else {
					StartCoroutine( CargarEscena( "ESCENA_ALERTA_BORRAR_DATOS" ) );
				}
			}
			else if( boton_continuar_mundial_pulsado == true ) {
				VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
				StartCoroutine( CargarEscena( "ESCENA_CONFIGURACION_MONOPLAZA" ) );
			}
			else if( boton_clasificacion_mundial_pulsado == true ) StartCoroutine( CargarEscena( "ESCENA_LISTADO_CLASIFICACION" ) );
			else if( boton_salir_pulsado == true ) Application.Quit();
		}
	}
	
	void AjustesGUI() {
		
		Color color;
		
		// Desactivar botón continuar campeonato mundial si no aplica o activarlo
		if( PlayerPrefs.GetInt( "Estado_Mundial", 0 ) == 0 ) {
			
			color = guitext_boton_continuar_mundial.color;
			color.a = 0.3f;
			guitext_boton_continuar_mundial.color = color;
			
			( ( IluminacionPeriodicaGUIText )guitext_boton_continuar_mundial.gameObject.GetComponent( typeof( IluminacionPeriodicaGUIText ) ) ).enabled = false;
			
		} else if( PlayerPrefs.GetInt( "Estado_Mundial", 0 ) == 1 && PlayerPrefs.GetInt( "BotonContinuarMundialActivado", 0 ) == 1 ) {
			
			color = guitext_boton_continuar_mundial.color;
			color.a = 1;
			guitext_boton_continuar_mundial.color = color;
			
		} else if( PlayerPrefs.GetInt( "Estado_Mundial", 0 ) == 2 ) {
			
			color = guitext_boton_continuar_mundial.color;
			color.a = 0.3f;
			guitext_boton_continuar_mundial.color = color;
			
			( ( IluminacionPeriodicaGUIText )guitext_boton_continuar_mundial.gameObject.GetComponent( typeof( IluminacionPeriodicaGUIText ) ) ).enabled = false;
		}
		
		// Actualizamos el idioma
		guitext_boton_nuevo_mundial.text = TextoJuego.boton_nuevo_mundial;
		guitext_boton_clasificacion_mundial.text = TextoJuego.boton_clasificacion_mundial;
		guitext_boton_continuar_mundial.text = TextoJuego.boton_continuar_mundial;
		guitext_boton_salir.text = TextoJuego.boton_salir;
	}
	
	IEnumerator CargarEscena( string escena ) {
		
		// Comprobamos que no se está cargando ya otra escena
		if( cargando_escena == false ) {
			
			cargando_escena = true;
			
			// Reproducimos efecto sonido botón pulsado
			efecto_sonido_boton.PlayOneShot( efecto_sonido_boton.clip, 1 );
			
			// Activamos gui loading
			gui_loading.gameObject.SetActive( true );
			
			// Esperamos a que termine el efecto de sonido del botón pulsado
			yield return new WaitForSeconds( efecto_sonido_boton.clip.length );
			
			// Cargamos la escena pasada como parámetro
			Application.LoadLevel( escena );
		}
	}
}
