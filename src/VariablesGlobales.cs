/*
 * Keeps race and championship state in static fields shared by every scene, and saves championship
 * progress through PlayerPrefs. ReiniciarCampeonato zeroes the saved progress, including
 * CircuitoSiguienteMundial, so afterwards both circuit methods resolve to index 0.
 * GetCircuitoSiguienteMundial and GestionarCargaSiguienteCircuitoMundial read the same saved index
 * and map it to the same circuit names, and the second one also loads the matching scene. The two
 * mappings are written separately, so adding or reordering a circuit means changing both in step.
 */
using System;
using UnityEngine;
[System.Serializable]
public class VariablesGlobales : MonoBehaviour
{
	/// <summary>
	/// Every field here is static, so its value survives Application.LoadLevel and stays the same
	/// for all instances until the process restarts.
	/// </summary>
	[NonSerialized]
	public static string circuito_ranking
		=
		"CANADA";
	
	/// <summary>
	/// Starts as upper-case "CANADA", but the circuit methods below overwrite it with mixed-case
	/// names such as "Canada", so string comparisons see either form depending on whether one of
	/// them has run.
	/// </summary>
	[NonSerialized]
	public static string circuito_mundial
		=
		"CANADA";
	
	[NonSerialized]
	public static bool lluvia_activa;
	
	[NonSerialized]
	public static bool reproducir_musica_menus
		=
		true;
	
	[NonSerialized]
	public static float tiempo_penalizacion;
	
	[NonSerialized]
	public static int numero_total_vuelta_rapida;
	
	[NonSerialized]
	public static int posicion_player_ultima_carrera;
	
	[NonSerialized]
	public static string modo_juego
		=
		"WORLD_CHAMPIONSHIP";
	
	[NonSerialized]
	public static int dinero_por_defecto;
	
	[NonSerialized]
	public static int coche_seleccionado;
	
	[NonSerialized]
	public static bool descalificado;
	
	/// <summary>
	/// Eleven entries with indices 0 to 10; reading any higher index throws
	/// IndexOutOfRangeException.
	/// </summary>
	[NonSerialized]
	public static string[] array_nombres_pilotos_predeterminados
		=
		new string[]
		{
			"Max",
			"Nitro",
			"Tony",
			"Peter",
			"Frank",
			"Fernando",
			"Carlos",
			"Paul",
			"Jason",
			"XXX",
			"Marcus"
		};
	
	[NonSerialized]
	public static bool abandonar_carrera;
	
	/// <summary>
	/// Writes zero to every championship key rather than deleting it, so later GetInt calls return
	/// 0 whatever default they pass.
	/// </summary>
	public static void ReiniciarCampeonato()
	{
		PlayerPrefs.SetInt("CarrerasGanadasCampeonatoActual_Modo_EASY",
			0);
		PlayerPrefs.SetInt("CarrerasGanadasCampeonatoActual_Modo_MEDIUM",
			0);
		PlayerPrefs.SetInt("CarrerasGanadasCampeonatoActual_Modo_HARD",
			0);
		PlayerPrefs.SetInt("Estado_Mundial",
			0);
		PlayerPrefs.SetInt("CircuitoSiguienteMundial",
			0);
		PlayerPrefs.SetInt("BotonContinuarMundialActivado",
			0);
		// Covers player indices 0 to 11 and circuit indices 0 to 17, which is 216 keys; for
		// example player 3 and circuit 7 give "PUNTUACION_PLAYER_3_CIRCUITO_7".
		for (int i = 0; i < 12; i++)
		{
			for (int j = 0; j < 18; j++)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + j,
					0);
			}
		}
		// Car upgrade levels are cleared as well, so resetting the championship also removes every
		// bought upgrade.
		PlayerPrefs.SetInt("MejorasEngine",
			0);
		PlayerPrefs.SetInt("MejorasAerodinamica",
			0);
		PlayerPrefs.SetInt("MejorasResistenciaImpactos",
			0);
		PlayerPrefs.SetInt("MejorasResistenciaNeumaticos",
			0);
	}
	
	/// <summary>
	/// Maps the saved index 0 to 17 to a circuit name, stores it in circuito_mundial and returns
	/// that field. A missing key reads as 0 and gives "Bahrain". Any value outside 0 to 17 matches
	/// no branch, so the previous circuito_mundial is returned unchanged. Each branch reads
	/// PlayerPrefs again, so index 5 takes six reads before it settles on "Monaco".
	/// </summary>
	public static string GetCircuitoSiguienteMundial()
	{
		if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
			0) == 0)
		{
			circuito_mundial = "Bahrain";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 1)
		{
			circuito_mundial = "Malasia";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 2)
		{
			circuito_mundial = "China";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 3)
		{
			circuito_mundial = "Canada";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 4)
		{
			circuito_mundial = "Spain";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 5)
		{
			circuito_mundial = "Monaco";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 6)
		{
			circuito_mundial = "Australia";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 7)
		{
			circuito_mundial = "Turquia";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 8)
		{
			circuito_mundial = "Gran Bretana";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 9)
		{
			circuito_mundial = "Hungria";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 10)
		{
			circuito_mundial = "Belgica";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 11)
		{
			circuito_mundial = "Italia";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 12)
		{
			circuito_mundial = "Singapur";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 13)
		{
			circuito_mundial = "Corea";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 14)
		{
			circuito_mundial = "India";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 15)
		{
			circuito_mundial = "Abu Dhabi";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 16)
		{
			circuito_mundial = "Usa";
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 17)
		{
			circuito_mundial = "Brasil";
		}
		// Returns the static field, so the caller and every other reader see the same value.
		return
			circuito_mundial;
	}
	
	/// <summary>
	/// Uses the same index-to-name mapping as GetCircuitoSiguienteMundial and then loads a scene
	/// named "CIRCUITO_" plus the upper-case name with spaces turned into underscores; for example
	/// index 8 sets "Gran Bretana" and loads "CIRCUITO_GRAN_BRETANA". An out-of-range index loads
	/// nothing and leaves circuito_mundial as it was. Each scene name must be in the build
	/// settings, or the load fails.
	/// </summary>
	public static void GestionarCargaSiguienteCircuitoMundial()
	{
		if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
			0) == 0)
		{
			circuito_mundial = "Bahrain";
			Application.LoadLevel("CIRCUITO_BAHRAIN");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 1)
		{
			circuito_mundial = "Malasia";
			Application.LoadLevel("CIRCUITO_MALASIA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 2)
		{
			circuito_mundial = "China";
			Application.LoadLevel("CIRCUITO_CHINA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 3)
		{
			circuito_mundial = "Canada";
			Application.LoadLevel("CIRCUITO_CANADA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 4)
		{
			circuito_mundial = "Spain";
			Application.LoadLevel("CIRCUITO_SPAIN");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 5)
		{
			circuito_mundial = "Monaco";
			Application.LoadLevel("CIRCUITO_MONACO");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 6)
		{
			circuito_mundial = "Australia";
			Application.LoadLevel("CIRCUITO_AUSTRALIA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 7)
		{
			circuito_mundial = "Turquia";
			Application.LoadLevel("CIRCUITO_TURQUIA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 8)
		{
			circuito_mundial = "Gran Bretana";
			Application.LoadLevel("CIRCUITO_GRAN_BRETANA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 9)
		{
			circuito_mundial = "Hungria";
			Application.LoadLevel("CIRCUITO_HUNGRIA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 10)
		{
			circuito_mundial = "Belgica";
			Application.LoadLevel("CIRCUITO_BELGICA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 11)
		{
			circuito_mundial = "Italia";
			Application.LoadLevel("CIRCUITO_ITALIA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 12)
		{
			circuito_mundial = "Singapur";
			Application.LoadLevel("CIRCUITO_SINGAPUR");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 13)
		{
			circuito_mundial = "Corea";
			Application.LoadLevel("CIRCUITO_COREA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 14)
		{
			circuito_mundial = "India";
			Application.LoadLevel("CIRCUITO_INDIA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 15)
		{
			circuito_mundial = "Abu Dhabi";
			Application.LoadLevel("CIRCUITO_ABU_DHABI");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 16)
		{
			circuito_mundial = "Usa";
			Application.LoadLevel("CIRCUITO_USA");
		}
		else if (PlayerPrefs.GetInt("CircuitoSiguienteMundial",
				0) == 17)
		{
			circuito_mundial = "Brasil";
			Application.LoadLevel("CIRCUITO_BRASIL");
		}
	}
}
