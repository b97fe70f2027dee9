/*
 * Fills the achievements and statistics screen once, when Start calls AjustarGUI. Caption labels
 * take their text from the TextoJuego strings, and value labels take their numbers from
 * PlayerPrefs integer counters. The average points per race and the pilot category are derived
 * from two of those counters, and the values do not refresh while the screen stays open.
 */
using UnityEngine;

[System.Serializable]
public class EscenaLogrosYEstadisticas : MonoBehaviour {
	
	public GUIText guitext_carreras_disputadas;
	
	public GUIText guitext_campeonatos_ganados;
	
	public GUIText guitext_grandes_premios_ganados;
	
	public GUIText guitext_segundos_puestos;
	
	public GUIText guitext_terceros_puestos;
	
	public GUIText guitext_abandonos;
	
	public GUIText guitext_total_puntos_conseguidos;
	
	public GUIText guitext_media_puntos_carrera;
	
	public GUIText guitext_categoria_piloto;
	
	public GUIText guitext_datos_carreras_disputadas;
	
	public GUIText guitext_datos_campeonatos_ganados;
	
	public GUIText guitext_datos_grandes_premios_ganados;
	
	public GUIText guitext_datos_segundos_puestos;
	
	public GUIText guitext_datos_terceros_puestos;
	
	public GUIText guitext_datos_abandonos;
	
	public GUIText guitext_datos_total_puntos_conseguidos;
	
	public GUIText guitext_datos_media_puntos_carrera;
	
	public GUIText guitext_datos_categoria_piloto;
	
	public GUIText titulo;
	
	public GUIText guitext_informacion_estadisticas;
	
	/// <summary>
	/// Average points per race, computed by AjustarGUI; it is set only when at least one race has
	/// been run.
	/// </summary>
	float media_puntos_totales;
	
	void Start() {
		
		// Ajustamos gui para que se adapte a la resolución de pantalla
		AjustarGUI();
	}
	
	void AjustarGUI() {
		
		// Actualizamos el idioma
		titulo.text = TextoJuego.logros_y_estadisticas;
		// Captions are read from TextoJuego on each call, so they show whatever language those
		// strings hold when Start runs.
		guitext_carreras_disputadas.text = TextoJuego.carreras_disputadas;
		guitext_campeonatos_ganados.text = TextoJuego.campeonatos_ganados;
		guitext_grandes_premios_ganados.text = TextoJuego.grandes_premios_ganados;
		guitext_segundos_puestos.text = TextoJuego.segundos_puestos;
		guitext_terceros_puestos.text = TextoJuego.terceros_puestos;
		guitext_abandonos.text = TextoJuego.abandonos;
		guitext_total_puntos_conseguidos.text = TextoJuego.total_puntos_conseguidos;
		guitext_media_puntos_carrera.text = TextoJuego.media_puntos_carrera;
		guitext_categoria_piloto.text = TextoJuego.categoria_piloto;
		
		// Carreras disputadas
		guitext_datos_carreras_disputadas.text = PlayerPrefs.GetInt( "CarrerasDisputadas" ).ToString();
		
		// Campeonatos ganados
		guitext_datos_campeonatos_ganados.text = PlayerPrefs.GetInt( "CampeonatosGanados" ).ToString();
		
		// Grandes premios ganados ( que das las carreras ganadas)
		guitext_datos_grandes_premios_ganados.text = PlayerPrefs.GetInt( "CarrerasGanadas" ).ToString();
		
		// Segundos puestos
		guitext_datos_segundos_puestos.text = PlayerPrefs.GetInt( "SegundosPuestos" ).ToString();
		
		// Terceros puestos
		guitext_datos_terceros_puestos.text = PlayerPrefs.GetInt( "TercerosPuestos" ).ToString();
		
		// Abandonos
		guitext_datos_abandonos.text = PlayerPrefs.GetInt( "Abandonos" ).ToString();
		
		// Total puntos conseguidos
		guitext_datos_total_puntos_conseguidos.text = PlayerPrefs.GetInt( "PuntosTotalesGlobales" ).ToString();
		
		// Información estadisticas
		guitext_informacion_estadisticas.text = TextoJuego.informacion_estadisticas;
		
		// A counter key that was never saved reads as 0, so a first launch takes the else branch,
		// and the average and category are never divided by zero races.
		if( PlayerPrefs.GetInt( "CarrerasDisputadas" ) > 0 ) {
			
			// Media puntos carrera
			media_puntos_totales = ( float )PlayerPrefs.GetInt( "PuntosTotalesGlobales" ) / PlayerPrefs.GetInt( "CarrerasDisputadas" );
			// The float cast keeps the fraction: 25 points over 4 races gives 6.25 instead of 6.
			// The category on the next line divides that by 2.5, so 6.25 becomes 2.5 and is shown
			// as "2.5/10".
			guitext_datos_media_puntos_carrera.text = System.Math.Round( media_puntos_totales, 2 ).ToString();
			
			// Categoria piloto
			guitext_datos_categoria_piloto.text = System.Math.Round( media_puntos_totales / 2.5f, 2 ).ToString() + "/10";
			
		} else {
			// With no races run, the average shows "0" and the category shows "---".
			guitext_datos_media_puntos_carrera.text = "0";
			guitext_datos_categoria_piloto.text = "---";
		}
	}
}
