using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaIntroducirNombre : MonoBehaviour {
	
	bool boton_guardar_configuracion_pulsado;
	
	public GUIText guitext_boton_guardar_configuracion;
	
	public GUITexture boton_guardar_configuracion;
	
	string texto_textfield = string.Empty;
	
	BarraMenu script_barra_menu;
	
	public GUIText titulo;
	
	public GUISkin mi_skin;
	
	public GUIText nombre_piloto_grande;
	
	AudioSource efecto_sonido_boton;
	
	Vector2 input_position;
	
	bool cargando_escena;
	
	void Awake() {
		
		// Cargamos el nombre del piloto
		nombre_piloto_grande.text = PlayerPrefs.GetString( "NombrePiloto", "---" );
		texto_textfield = nombre_piloto_grande.text;
		
		// Efectos sonidos botones
		efecto_sonido_boton = (AudioSource)GetComponent( typeof( AudioSource ) );
		
		// The menu bar beside this script stores the shown name when the scene is left through it
		script_barra_menu = (BarraMenu)GetComponent( typeof( BarraMenu ) );
		
		// Establecemos parámetros onGUI
		EstablecerParametrosOnGUI();
	}
	
	void Start() {
		
		// Ajustamos gui para que se adapte a la resolución de pantalla
		AjustarGUI();
	}
	
	void Update() {
		
		// Recorre todos los touch
		for( int i = 0; i < Input.touchCount; i++ ) {
			if( Input.GetTouch( i ).phase == TouchPhase.Began ) {
				
				// Guardamos un touch con la posición en el centro del touch en pantalla
				input_position = Input.GetTouch( i ).position;
				
				// Activamos banderas de botones pulsados
				if( boton_guardar_configuracion.HitTest( input_position ) ) boton_guardar_configuracion_pulsado = true;
			}
		}
		
		// Mostramos en GUITExt el texto escrito en la caja de texto
		nombre_piloto_grande.text = texto_textfield;
		script_barra_menu.SetNombrePiloto( texto_textfield );
		
		// Comprobación botones pulsados
		if( Input.touchCount == 0 && boton_guardar_configuracion_pulsado == true ) {
			// The flag is cleared at once so the save and the scene load run on a single release,
			// not on every later frame with no touches.
			boton_guardar_configuracion_pulsado = false;
			PlayerPrefs.SetString( "NombrePiloto", texto_textfield );
			// Update keeps starting this coroutine while the screen is untouched; the
			// cargando_escena guard inside makes the extra calls do nothing.
			StartCoroutine( CargarEscena( "MENU_PRINCIPAL" ) );
		}
	}
	
	public void AjustarGUI() {
		
		// Actualizamos el idioma
		titulo.text = TextoJuego.nombre_del_piloto;
		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
	}
	
	void OnGUI() {
		
		GUI.skin = mi_skin;
		
		GUILayout.BeginArea( new Rect( Screen.width * 0.3f, Screen.height * 0.5f, Screen.width, Screen.height * 0.7f ) );
		
		// The field is drawn every frame and its value is read back in Update, so the saved name
		// is whatever was typed when the last finger lifts.
		texto_textfield = GUILayout.TextField( texto_textfield, 10, GUILayout.Width( Screen.width * 0.4f ), GUILayout.Height( Screen.width * 0.03f ) );
		
		// Limite de caracteres
		if( texto_textfield.Length > 10 ) texto_textfield = texto_textfield.Substring( 0, 10 );
		
		GUILayout.EndArea();
	}
	
	void EstablecerParametrosOnGUI() {
		// The font size scales with screen width: on a 1280 px wide screen it is 25.
		mi_skin.textField.fontSize = ( int )( Screen.width * 0.02f );
	}
	
	/// <summary>
	/// Waits for the click sound to finish before loading, so the sound is not cut off by the scene
	/// change.
	/// </summary>
	IEnumerator CargarEscena( string escena ) {
		
		// Comprobamos que no se está cargando ya otra escena
		if( cargando_escena == false ) {
			
			cargando_escena = true;
			
			// Reproducimos efecto sonido botón pulsado
			efecto_sonido_boton.PlayOneShot( efecto_sonido_boton.clip, 1 );
			
			// Esperamos a que termine el efecto de sonido del botón pulsado
			yield return new WaitForSeconds( efecto_sonido_boton.clip.length );
			
			// Cargamos la escena pasada como parámetro
			Application.LoadLevel( escena );
		}
	}
}
