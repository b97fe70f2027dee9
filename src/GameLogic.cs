/*
 * Runs one race for the player. It reads the lap count and tracks which checkpoint the player must
 * reach next. It ranks the player against eleven rivals using a shared static counter array, and
 * announces the last lap, the finish and a mid-race mandatory pit stop. When the laps are done or
 * the race is abandoned, GestionarFinalCarrera fixes final places, applies disqualification,
 * writes points and career counters to PlayerPrefs, advances or closes the championship and loads
 * the results scene. EstablecerPuntuaciones must run before the circuit index moves on, because
 * its keys use that index.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class GameLogic : MonoBehaviour {

	[System.NonSerialized]
	public static int[] array_variables_contador;

	/// <summary>
	/// Final place per racer index, from 1 to 12, filled by EstablecerPosicionesFinalCarrera. Slot
	/// 0 is the player's place.
	/// </summary>
	private int[] array_posiciones_finales_players;
	/// <summary>
	/// The player is reported as last of 12 until reaching the first checkpoint.
	/// </summary>
	private int posicion_carrera_player = 12;
	private bool final_carrera;

	private GUICarrera script_informacion_gui_carrera;
	private ap script_cronometro;
	private GestionarSalida script_gestionar_salida;
	private EntradaPitStop script_entrada_pitstop;

	private bool efectuar_paradas;
	private bool crono_iniciado;

	/// <summary>
	/// Counter value that the player's slot must equal before the place is recomputed. It rises by
	/// one per checkpoint, ten per lap, so lap n ends when it reaches 10 * n + 1.
	/// </summary>
	private int punto_control_siguiente = 1;
	private int lap = 1;

	private GameObject player;
	private int numero_vueltas_carrera;

	public AudioSource musica_fondo;

	public virtual int GetLap()
	{
		return lap;
	}

	public virtual int GetPosicionCarreraPlayer()
	{
		return posicion_carrera_player;
	}

	public virtual bool GetEfectuarParadas()
	{
		return efectuar_paradas;
	}

	public virtual bool GetFinalCarrera()
	{
		return final_carrera;
	}

	public virtual void Awake()
	{
		// Defaults to 3 laps when nothing was saved.
		numero_vueltas_carrera = PlayerPrefs.GetInt("NumeroVueltasCarreras", 3);
		script_informacion_gui_carrera = (GUICarrera)GetComponent(typeof(GUICarrera));
		script_cronometro = (ap)GetComponent(typeof(ap));
		script_gestionar_salida = (GestionarSalida)GetComponent(typeof(GestionarSalida));
		script_entrada_pitstop = (EntradaPitStop)GameObject.Find("LogicaPitStop").GetComponent(typeof(EntradaPitStop));

		VariablesGlobales.reproducir_musica_menus = false;

		StartCoroutine(ActivarMusicaFondo());

		// Both arrays hold 12 entries, the player plus eleven rivals. The hard-coded indexes below
		// assume this size.
		array_variables_contador = (int[])new UnityScript.Lang.Array(12).ToBuiltin(typeof(int));
		array_posiciones_finales_players = (int[])new UnityScript.Lang.Array(12).ToBuiltin(typeof(int));

		for(int i = 0; i < array_variables_contador.Length; i++)
		{
			array_variables_contador[i] = 0;
		}

		// Reset here because GestionarFinalCarrera and EstablecerPuntuaciones read these flags.
		VariablesGlobales.descalificado = false;
		VariablesGlobales.abandonar_carrera = false;
	}

	public virtual IEnumerator Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");

		// In championship races of more than one lap, the mandatory pit-stop notice appears ten
		// seconds after the scene starts.
		if(VariablesGlobales.modo_juego == "WORLD_CHAMPIONSHIP" && numero_vueltas_carrera > 1)
		{
			yield return new WaitForSeconds(10);
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.pitstop_obligatorio, 5);
		}
	}

	/// <summary>
	/// Position is recomputed only at the moment the player reaches checkpoint
	/// punto_control_siguiente, counting every rival whose counter is already at or past it. For
	/// example, with 3 rivals at or past it the player is fourth.
	/// </summary>
	public virtual void Update()
	{
		// This block runs once per checkpoint: after punto_control_siguiente is incremented at its
		// end, the condition stays false until slot 0 reaches the new value.
		if(array_variables_contador[0] == punto_control_siguiente && !final_carrera)
		{
			posicion_carrera_player = 1;

			if(array_variables_contador[1] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[2] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[3] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[4] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[5] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[6] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[7] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[8] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[9] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[10] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}
			if(array_variables_contador[11] >= punto_control_siguiente)
			{
				posicion_carrera_player++;
			}

			// With 3 laps, checkpoint 21 starts the last lap and checkpoint 31 ends the race.
			if(punto_control_siguiente == 10 * (numero_vueltas_carrera - 1) + 1)
			{
				script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.ultima_vuelta, 2);
			} 
			else if(punto_control_siguiente == 10 * numero_vueltas_carrera + 1)
			{
				script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.final_carrera, 2);
			}

			// Lap rolls over on checkpoints 11, 21, 31 and so on. After the last of these, lap
			// equals numero_vueltas_carrera + 1, which GestionarFinalCarrera treats as the finish.
			if(punto_control_siguiente == 10 * lap + 1)
			{
				lap++;

				// The pit window opens mid-race only for 3, 5 or 10 laps (at laps 2, 3 and 5). The
				// notice is shown only if the player has not entered the pit lane yet.
				if(numero_vueltas_carrera == 3 && lap == 2)
				{
					efectuar_paradas = true;

					if(script_entrada_pitstop.GetNumeroEntradasPitStop() < 1)
					{
						script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.pitstop_obligatorio, 2);
					}
				} 
				else if(numero_vueltas_carrera == 5 && lap == 3)
				{
					efectuar_paradas = true;

					if(script_entrada_pitstop.GetNumeroEntradasPitStop() < 1)
					{
						script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.pitstop_obligatorio, 2);
					}
				}
				else if(numero_vueltas_carrera == 10 && lap == 5)
				{
					efectuar_paradas = true;

					if(script_entrada_pitstop.GetNumeroEntradasPitStop() < 1)
					{
						script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.pitstop_obligatorio, 2);
					}
				}
			}

			punto_control_siguiente++;
		}
	
		// Started every frame until the race ends. The coroutine does nothing unless the finish
		// condition holds, and it sets final_carrera before its first yield, so later frames stop
		// starting it.
		if(!final_carrera)
		{
			StartCoroutine(GestionarFinalCarrera());
		}
	}

	public virtual IEnumerator GestionarFinalCarrera()
	{
		if(lap == numero_vueltas_carrera + 1 || VariablesGlobales.abandonar_carrera)
		{
			final_carrera = true;

			EstablecerPosicionesFinalCarrera();

			// This must precede EstablecerPuntuaciones, which zeroes the player's points when
			// descalificado is set. Single-lap and abandoned races are not disqualified for a
			// missing pit stop.
			if(numero_vueltas_carrera > 1 && script_entrada_pitstop.GetNumeroEntradasPitStop() < 1 && !VariablesGlobales.abandonar_carrera)
			{
				VariablesGlobales.descalificado = true;
			}

			EstablecerPuntuaciones();

			yield return new WaitForSeconds(3);

			// Reproducir musica menus
			VariablesGlobales.reproducir_musica_menus = true;

			VariablesGlobales.posicion_player_ultima_carrera = array_posiciones_finales_players[0];

			// Circuit index 17 closes the championship and disables the continue button. Any other
			// index moves on to the next circuit, after the points above were stored under the old
			// one.
			if(PlayerPrefs.GetInt("CircuitoSiguienteMundial", 0) == 17)
			{
				FinalizacionMundial();
				PlayerPrefs.SetInt("BotonContinuarMundialActivado", 0);
			}
			else
			{	
				PlayerPrefs.SetInt("Estado_Mundial", 1);
				PlayerPrefs.SetInt("CircuitoSiguienteMundial", PlayerPrefs.GetInt("CircuitoSiguienteMundial", 0) + 1);
				PlayerPrefs.SetInt("BotonContinuarMundialActivado", 1);
			}

			// Every finished or abandoned race counts as played; only places 1 to 3 update a
			// podium counter.
			PlayerPrefs.SetInt("CarrerasDisputadas", PlayerPrefs.GetInt("CarrerasDisputadas") + 1);

			if(VariablesGlobales.posicion_player_ultima_carrera == 1)
			{
				PlayerPrefs.SetInt("CarrerasGanadas", PlayerPrefs.GetInt("CarrerasGanadas") + 1);
			} 
			else if(VariablesGlobales.posicion_player_ultima_carrera == 2)
			{
				PlayerPrefs.SetInt("SegundosPuestos", PlayerPrefs.GetInt("SegundosPuestos") + 1);
			} 
			else if(VariablesGlobales.posicion_player_ultima_carrera == 3)
			{
				PlayerPrefs.SetInt("TercerosPuestos", PlayerPrefs.GetInt("TercerosPuestos") + 1);
			}

			Application.LoadLevel("ESCENA_RESULT_GP");
		}
	}

	public virtual void EstablecerPosicionesFinalCarrera()
	{
		// Zero marks a racer with no place yet. The matching below only fills slots still at zero,
		// so no racer is placed twice.
		for(int i = 0; i < array_posiciones_finales_players.Length; i++)
		{
			array_posiciones_finales_players[i] = 0;
		}

		UnityScript.Lang.Array lista_1 = (UnityScript.Lang.Array)array_variables_contador;
		UnityScript.Lang.Array lista_2 = (UnityScript.Lang.Array)array_variables_contador;

		// After the ascending sort, index 11 holds the highest counter and sorted index i gives
		// place 12 - i; for example, index 9 gives third place. For each i, j scans from racer 11
		// down, taking the first unplaced racer whose lista_2 value equals lista_1[i].
		lista_1.Sort();

		for(int i = array_variables_contador.Length - 1; i >= 0; i--)
		{
			for(int j = array_variables_contador.Length - 1; j >= 0; j--)
			{
				if(RuntimeServices.EqualityOperator(lista_1[i], lista_2[j]) && array_posiciones_finales_players[j] == 0)
				{
					if(i == 11)
					{
						array_posiciones_finales_players[j] = 1;
						break;
					} 
					else if(i == 10)
					{
						array_posiciones_finales_players[j] = 2;
						break;
					} 
					else if(i == 9)
					{
						array_posiciones_finales_players[j] = 3;
						break;
					} 
					else if(i == 8)
					{
						array_posiciones_finales_players[j] = 4;
						break;
					} 
					else if(i == 7)
					{
						array_posiciones_finales_players[j] = 5;
						break;
					} 
					else if(i == 6)
					{
						array_posiciones_finales_players[j] = 6;
						break;
					} 
					else if(i == 5)
					{
						array_posiciones_finales_players[j] = 7;
						break;
					} 
					else if(i == 4)
					{
						array_posiciones_finales_players[j] = 8;
						break;
					} 
					else if(i == 3)
					{
						array_posiciones_finales_players[j] = 9;
						break;
					} 
					else if(i == 2)
					{
						array_posiciones_finales_players[j] = 10;
						break;
					} 
					else if(i == 1)
					{
						array_posiciones_finales_players[j] = 11;
						break;
					} 
					else if(i == 0)
					{	
						array_posiciones_finales_players[j] = 12;
						break;
					}
				}
			}
		}
	}

	public virtual void EstablecerPuntuaciones()
	{
		for(int i = 0; i < 12; i++)
		{
			// Places 1 to 9 score 25, 18, 15, 10, 8, 6, 4, 2 and 1; any other place scores 0. For
			// example, racer 2 finishing third on circuit 4 stores PUNTUACION_PLAYER_2_CIRCUITO_4
			// = 15.
			if(array_posiciones_finales_players[i] == 1)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 25);
			} 
			else if(array_posiciones_finales_players[i] == 2)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 18);
			} 
			else if(array_posiciones_finales_players[i] == 3)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 15);
			} 
			else if(array_posiciones_finales_players[i] == 4)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 10);
			} 
			else if(array_posiciones_finales_players[i] == 5)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 8);
			} 
			else if(array_posiciones_finales_players[i] == 6)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 6);
			} 
			else if(array_posiciones_finales_players[i] == 7)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 4);
			} 
			else if(array_posiciones_finales_players[i] == 8)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 2);
			} 
			else if(array_posiciones_finales_players[i] == 9)
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 1);
			}
			else
			{
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 0);
			}

			// Only the player's entry is zeroed for disqualification or abandon; rivals keep their
			// points.
			if(i == 0)
			{
				if(VariablesGlobales.descalificado || VariablesGlobales.abandonar_carrera)
				{
					PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial"), 0);
				}
			}
		}

		// The player's points for this circuit, after any zeroing, are added to the running global
		// total.
		PlayerPrefs.SetInt("PuntosTotalesGlobales", PlayerPrefs.GetInt("PuntosTotalesGlobales") + PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoSiguienteMundial")));
	}

	public virtual void FinalizacionMundial()
	{
		// State 2 marks the championship as finished, and the circuit index restarts at 0.
		PlayerPrefs.SetInt("Estado_Mundial", 2);
		PlayerPrefs.SetInt("CircuitoSiguienteMundial", 0);
	}

	public virtual IEnumerator ActivarMusicaFondo()
	{
		yield return new WaitForSeconds(1);
		musica_fondo.Play();
	}
}
