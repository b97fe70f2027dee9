using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaListadoClasificacion : MonoBehaviour {
	
	bool boton_continuar_mundial_pulsado;
	
	public GUIText guitext_boton_continuar_mundial;
	
	public GUITexture boton_continuar_mundial;
	
	public GUISkin mi_skin_tabla;
	
	public GUISkin mi_skin_tabla_cabecera;
	
	public GUIText titulo;
	
	float ancho_fila;
	
	int[,] matriz_puntuaciones;
	
	int[] array_puntuaciones_totales;
	
	string[] array_pilotos;
	
	AudioSource efecto_sonido_boton;
	
	Vector2 input_position;
	
	bool cargando_escena;
	
	void Awake() {
		
		// Comprobamos si mostramos publicidad intersticial
		Publicidad.MostrarIntersticialAdmob();
		
		// Efectos sonidos botones
		efecto_sonido_boton = (AudioSource)GetComponent( typeof( AudioSource ) );
		
		// Cargamos las puntuaciones, de momento, con valores recogidos de PlayerPrefs
		matriz_puntuaciones = new int[ 12, 18 ];
		// Row i is a driver, in the same order as array_pilotos, and column ii is a race, in the
		// same order as the header labels.
		
		for( int i = 0; i < 12; i++ ) {
			for( int ii = 0; ii < 18; ii++ ) {
				// Keys that were never written read as 0, so a fresh championship shows a table of
				// zeros.
				matriz_puntuaciones[ i, ii ] = PlayerPrefs.GetInt( "PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + ii );
			}
		}
		
		// Inicializamos el array que va a contener las puntuaciones totales
		array_puntuaciones_totales = new int[ 12 ];
		
		// Inicializamos el array que va a contener los nombres del piloto y los IA
		array_pilotos = new string[]{
			PlayerPrefs.GetString( "NombrePiloto", string.Empty ),
			PlayerPrefs.GetString( "NombrePilotoIA_1", "NITRO" ),
			PlayerPrefs.GetString( "NombrePilotoIA_2", "TURBO" ),
			PlayerPrefs.GetString( "NombrePilotoIA_3", "XXX" ),
			PlayerPrefs.GetString( "NombrePilotoIA_4", "TORQUE" ),
			PlayerPrefs.GetString( "NombrePilotoIA_5", "JASON" ),
			PlayerPrefs.GetString( "NombrePilotoIA_6", "CLINT" ),
			PlayerPrefs.GetString( "NombrePilotoIA_7", "MARCUS" ),
			PlayerPrefs.GetString( "NombrePilotoIA_8", "MAC" ),
			PlayerPrefs.GetString( "NombrePilotoIA_9", "MELLOW" ),
			PlayerPrefs.GetString( "NombrePilotoIA_10", "BRUCE" ),
			PlayerPrefs.GetString( "NombrePilotoIA_11", "DONOBAN" )
		};
		
		// Calculamos la puntuación total de cada player
		CalcularPuntuacionTotal();
		
		// Establecemos parámetros onGUI
		EstablecerParametrosOnGUI();
		
		// Ajustamos el GUI a el idioma y resolución de la pantalla
		AjustarGUI();
	}
	
	void Update() {
		
		// Recorre todos los touch
		for( int i = 0; i < Input.touchCount; i++ ) {
			if( Input.GetTouch( i ).phase == TouchPhase.Began ) {
				
				// Guardamos un touch con la posición en el centro del touch en pantalla
				input_position = Input.GetTouch( i ).position;
				
				// Activamos banderas de botones pulsados
				if( boton_continuar_mundial.HitTest( input_position ) && PlayerPrefs.GetInt( "BotonContinuarMundialActivado", 0 ) == 1 ) boton_continuar_mundial_pulsado = true;
			}
		}
		
		// Comprobación botones pulsados
		if( Input.touchCount == 0 && boton_continuar_mundial_pulsado == true ) {
			// The flag is never cleared here, so this block repeats each untouched frame until the
			// scene changes; the guard in CargarEscena keeps it to one load.
			VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
			StartCoroutine( CargarEscena( "ESCENA_CONFIGURACION_MONOPLAZA" ) );
		}
	}
	
	void CalcularPuntuacionTotal() {
		// Totals are added onto the array, so this must run only once after the array is created,
		// or the points are counted twice.
		for( int i = 0; i < 12; i++ ) {
			for( int ii = 0; ii < 18; ii++ ) {
				// Example: a driver with 25 in race 0, 18 in race 1 and 0 in the rest gets a total
				// of 43.
				array_puntuaciones_totales[ i ] = array_puntuaciones_totales[ i ] + matriz_puntuaciones[ i, ii ];
			}
		}
	}
	
	void EstablecerParametrosOnGUI() {
			
		// Dibujado de tabla
		ancho_fila = Screen.width / 25;
		
		// Ajustamos la única que varía, la dos tiene el mismo tamaño de fuente
		mi_skin_tabla.label.fontSize = Screen.width / 80;
		
		// Margenes superior y derecha
		mi_skin_tabla.label.margin.top = Screen.width / 300;
		// On a 1280 px screen the margins come to 4 px, whole pixels only.
		mi_skin_tabla.label.margin.right = Screen.width / 300;
		
		// En el caso de la cabecera
		mi_skin_tabla_cabecera.label.fontSize = Screen.width / 80;
		
		// Unicamente la derecha
		mi_skin_tabla_cabecera.label.margin.right = Screen.width / 300;
	}
	
	void OnGUI() {
		
		// The area is 95% of the width, while the table uses 2 + 18 + 1 = 21 columns of
		// Screen.width / 25 plus margins, so every row fits inside it.
		GUILayout.BeginArea( new Rect( Screen.width * 0.025f, Screen.height * 0.15f, Screen.width * 0.95f, Screen.height * 0.8f ) );
		
		// Cabecera-----------------
		GUILayout.BeginHorizontal();
		
		GUI.skin = mi_skin_tabla_cabecera;
		
		// The name column is twice as wide as each race column; the labels here must stay in the
		// same order as the matrix columns drawn below.
		GUILayout.Label( "PILOT", GUILayout.Width( ancho_fila * 2 ) );
		GUILayout.Label( "BAH", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "MAL", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "CHI", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "CAN", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "ESP", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "MON", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "AUS", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "TUR", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "GBR", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "HUN", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "BEL", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "ITA", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "SIN", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "COR", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "IND", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "ABU", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "USA", GUILayout.Width( ancho_fila ) );
		GUILayout.Label( "BRA", GUILayout.Width( ancho_fila ) );
		
		GUILayout.Label( "Total", GUILayout.Width( ancho_fila ) );
		
		GUILayout.EndHorizontal();
		// Fin Cabecera-----------------
		
		GUI.skin = mi_skin_tabla;
		
		// Twelve rows, one per entry in array_pilotos; row 0 is the player.
		for( int i = 0; i < 12; i++ ) {
			
			GUILayout.BeginHorizontal();
			
			GUILayout.Label( array_pilotos[ i ], GUILayout.Width( ancho_fila * 2 ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 0 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 1 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 2 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 3 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 4 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 5 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 6 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 7 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 8 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 9 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 10 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 11 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 12 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 13 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 14 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 15 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 16 ], GUILayout.Width( ancho_fila ) );
			GUILayout.Label( "" + matriz_puntuaciones[ i, 17 ], GUILayout.Width( ancho_fila ) );
			
			GUILayout.Label( "" + array_puntuaciones_totales[ i ], GUILayout.Width( ancho_fila ) );
			
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndArea();
	}
	
	void AjustarGUI() {
		
		Color color;
		
		// Desactivar botón continuar campeonato mundial si no aplica o activarlo
		if( PlayerPrefs.GetInt( "BotonContinuarMundialActivado", 0 ) == 1 ) {
			
			color = guitext_boton_continuar_mundial.color;
			color.a = 1;
			guitext_boton_continuar_mundial.color = color;
			
		} else {
			
			color = guitext_boton_continuar_mundial.color;
			color.a = 0.3f;
			guitext_boton_continuar_mundial.color = color;
			
			( ( IluminacionPeriodicaGUIText )guitext_boton_continuar_mundial.GetComponent( typeof( IluminacionPeriodicaGUIText ) ) ).enabled = false;
			
		}
		
		// Actualizamos el idioma
		titulo.text = TextoJuego.clasificacion_campeonato_del_mundo;
		guitext_boton_continuar_mundial.text = TextoJuego.boton_continuar_mundial;
	}
	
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
