/*
 * Plays the menus end to end through the host Game, with one class per screen. Each test sets
 * PlayerPrefs or VariablesGlobales first and then sends scripted steps. Run takes steps such as
 * "wait 1.1", "touch boton_atras" or "key Escape" and returns the text printed meanwhile. Scene,
 * Find and game.Screen() let a test read the open level, a named object or the current screen
 * text. Timing matters: the presentation hands over to the main menu one second after start, so
 * most tests begin with "wait 1.1", and a scene opened by a touch is checked after a further "wait
 * 0.2".
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests : GameTest
	{
		[Fact]
		public void StartShowsEnglishSubtitlePreparesAdsAndOpensMenuAfterOneSecond()
		{
			// The interstitial ad is prepared during start-up, so its line is already on the
			// screen before any step runs.
			Assert.Contains("[ad] IniciarIntersticialAdmob", game.Screen());
			Assert.Equal("Presents", Find<GUIText>("subtitulo").text);
			// 0.95 s is just short of the one-second presentation, so the scene must not have
			// changed yet; the next 0.1 s crosses it, and the change shows in the printed text.
			Run("wait 0.95");
			Assert.Equal("ESCENA_PRESENTACION", Scene);
			Assert.Contains("[scene] MENU_PRINCIPAL", Run("wait 0.1"));
		}
	}

	public class SpanishStartTests : GameTest
	{
		/// <summary>
		/// Application.systemLanguage treats a LANG value starting with "es" as Spanish, so this
		/// locale should give the Spanish subtitle.
		/// </summary>
		public SpanishStartTests() : base("es_ES.UTF-8") { }

		[Fact]
		public void SpanishDeviceGetsSpanishSubtitle()
		{
			Assert.Equal(TextoJuego.array_presenta[0], Find<GUIText>("subtitulo").text);
		}
	}

	public class MainMenuTests : GameTest
	{
		[Theory]
		[InlineData(0, "ESCENA_CONFIGURACION_MONOPLAZA", 0)]
		[InlineData(1, "ESCENA_ALERTA_BORRAR_DATOS", 25)]
		public void NewChampionshipResetsOnlyWhenNoneIsUnderWay(int estado, string opened, int pointsLeft)
		{
			// State 0 means no championship is under way: the new-championship button opens the
			// garage and clears the stored 25 points. State 1 opens the delete-data alert instead
			// and keeps the points until the player answers.
			PlayerPrefs.SetInt("Estado_Mundial", estado);
			PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_0", 25);
			Run("wait 1.1", "touch boton_nuevo_mundial");
			// The loading text shows at once on the touch, before the 0.2 s wait lets the scene
			// change.
			Assert.True(Find<GUIText>("gui_loading").gameObject.activeSelf);
			Run("wait 0.2");
			Assert.Equal(opened, Scene);
			Assert.Equal(pointsLeft, PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_CIRCUITO_0"));
		}

		[Theory]
		[InlineData(0, "MENU_PRINCIPAL")]
		[InlineData(1, "ESCENA_CONFIGURACION_MONOPLAZA")]
		public void ContinueWorksOnlyWhileEnabled(int enabled, string opened)
		{
			PlayerPrefs.SetInt("Estado_Mundial", enabled);
			// With the flag at 0 the screen carries the "Continue world championship alpha 0.3"
			// text and the touch leaves the main menu open; at 1 that text is absent and the touch
			// opens the garage.
			PlayerPrefs.SetInt("BotonContinuarMundialActivado", enabled);
			string screen = Run("wait 1.1");
			Assert.Equal(enabled == 0, screen.Contains("Continue world championship alpha 0.3"));
			Run("touch boton_continuar_mundial", "wait 0.2");
			Assert.Equal(opened, Scene);
		}

		[Fact]
		public void ClassificationOpensAndExitQuits()
		{
			Run("wait 1.1", "touch boton_clasificacion_mundial", "wait 0.2");
			Assert.Equal("ESCENA_LISTADO_CLASIFICACION", Scene);
			// Escape returns to the main menu, where the exit button calls Application.Quit, which
			// prints [quit] only on its first call.
			Run("key Escape", "wait 0.1");
			Assert.Contains("[quit]", Run("touch boton_salir"));
			Assert.True(game.Over);
		}
	}

	public class DeleteDataAlertTests : GameTest
	{
		[Theory]
		[InlineData("boton_yes", "ESCENA_CONFIGURACION_MONOPLAZA", 0)]
		[InlineData("boton_not", "MENU_PRINCIPAL", 2)]
		public void YesResetsAndOpensGarageNoReturns(string button, string opened, int estado)
		{
			// State 2 also counts as under way, so the alert comes first. Yes resets the state to
			// 0 and opens the garage; no keeps 2 and returns to the main menu.
			PlayerPrefs.SetInt("Estado_Mundial", 2);
			Run("wait 1.1", "touch boton_nuevo_mundial", "wait 0.2");
			Assert.Equal("ESCENA_ALERTA_BORRAR_DATOS", Scene);
			Run("touch " + button, "wait 0.2");
			Assert.Equal(opened, Scene);
			Assert.Equal(estado, PlayerPrefs.GetInt("Estado_Mundial"));
		}
	}

	public class GarageTests : GameTest
	{
		string Garage() { return Run("wait 1.1", "touch boton_nuevo_mundial", "wait 0.2"); }

		/// <summary>
		/// Upgrade bars are GUITextures named bar_index, and a filled cell is blue.
		/// </summary>
		static Color Cell(string bar, int i) { return Find<GUITexture>(bar + "_" + i).color; }

		[Fact]
		public void UpgradesCostTenThousandAndAreRefusedWithoutMoney()
		{
			// A new championship starts with 20000$ and each upgrade costs 10000, so the third
			// upgrade is refused and its level stays 0.
			Assert.Contains("texto_dinero: 20000$", Garage());
			Run("touch boton_mejorar_engine", "touch boton_mejorar_resistencia_neumaticos");
			Assert.Contains("texto_dinero: 0$", Run("touch boton_mejorar_resistencia_impactos"));
			Assert.Equal(1, PlayerPrefs.GetInt("MejorasEngine"));
			Assert.Equal(1, PlayerPrefs.GetInt("MejorasResistenciaNeumaticos"));
			Assert.Equal(0, PlayerPrefs.GetInt("MejorasResistenciaImpactos"));
			Assert.Equal(Color.blue, Cell("array_barras_mejoras_engine", 0));
			Assert.NotEqual(Color.blue, Cell("array_barras_mejoras_engine", 1));
			Assert.Equal(Color.blue, Cell("array_barras_mejoras_resistencia_neumaticos", 0));
			Assert.NotEqual(Color.blue, Cell("array_barras_mejoras_resistencia_impactos", 0));
		}

		[Fact]
		public void UpgradeStopsAtLevelSix()
		{
			// At level 5 with money for several upgrades, the first touch raises the level to 6
			// for 10000; the second is refused at the cap, leaving 40000 and the sixth cell (index
			// 5) blue.
			PlayerPrefs.SetInt("Dinero", 50000);
			PlayerPrefs.SetInt("MejorasAerodinamica", 5);
			PlayerPrefs.SetInt("Estado_Mundial", 1);
			PlayerPrefs.SetInt("BotonContinuarMundialActivado", 1);
			Run("wait 1.1", "touch boton_continuar_mundial", "wait 0.2");
			Run("touch boton_mejorar_aerodinamica", "touch boton_mejorar_aerodinamica");
			Assert.Equal(6, PlayerPrefs.GetInt("MejorasAerodinamica"));
			Assert.Equal(40000, PlayerPrefs.GetInt("Dinero"));
			Assert.Equal(Color.blue, Cell("array_barras_mejoras_aerodinamica", 5));
		}

		[Fact]
		public void ArrowsWrapAndLockedCarCannotStart()
		{
			Garage();
			// Left from car 0 wraps to the last car, 9, which needs 200000 EXP; at 0 EXP it is
			// locked, so start race keeps the garage open.
			Assert.Contains("texto_desbloqueo: 200000 EXP UNLOCK", Run("touch boton_cambio_monoplaza_flecha_izquierda"));
			Assert.True(GameObject.Find("EscenaConfiguracionMonoplaza").transform.Find("array_caracteristicas_basicas_monoplazas_9").gameObject.activeSelf);
			Run("touch boton_iniciar_carrera", "wait 0.2");
			Assert.Equal("ESCENA_CONFIGURACION_MONOPLAZA", Scene);
			// Two rights from car 9 wrap through 0 to car 1, whose truck material and 5000 EXP
			// requirement show. One left returns to car 0, which is unlocked, so start race opens
			// the weather menu with car 0 selected.
			Run("touch boton_cambio_monoplaza_flecha_derecha", "touch boton_cambio_monoplaza_flecha_derecha");
			Assert.Equal("array_materiales_camion_1", Find<MeshRenderer>("mesh_camion").material.name);
			Assert.Contains("texto_desbloqueo: 5000 EXP UNLOCK", game.Screen());
			Run("touch boton_cambio_monoplaza_flecha_izquierda", "touch boton_iniciar_carrera", "wait 0.2");
			Assert.Equal("MENU_OPCIONES_CLIMA_CARRERA", Scene);
			Assert.Equal(0, VariablesGlobales.coche_seleccionado);
		}

		[Theory]
		[InlineData(1, 4999, false)]
		[InlineData(1, 5000, true)]
		[InlineData(5, 60000, true)]
		[InlineData(8, 139999, false)]
		[InlineData(9, 200000, true)]
		public void CarsUnlockByExperience(int car, int exp, bool unlocked)
		{
			// The cases trace the thresholds: car 1 opens at exactly 5000, car 5 is open at 60000,
			// car 8 is still shut at 139999 and car 9 opens at 200000. Each right arrow moves one
			// car on from car 0.
			PlayerPrefs.SetInt("EXP", exp);
			Garage();
			for (int i = 0; i < car; i++) Run("touch boton_cambio_monoplaza_flecha_derecha");
			Run("touch boton_iniciar_carrera", "wait 0.2");
			Assert.Equal(unlocked, Scene == "MENU_OPCIONES_CLIMA_CARRERA");
			if (unlocked) Assert.Equal(car, VariablesGlobales.coche_seleccionado);
		}

		[Fact]
		public void ChampionshipSurvivesARestart()
		{
			// Both games get the same temporary file, so the 10000 spent on the engine before the
			// restart must still show as 10000$ left after it.
			string file = Path.GetTempFileName();
			try
			{
				game = new Game(file);
				Garage();
				Run("touch boton_mejorar_engine");
				game = new Game(file);
				Assert.Contains("texto_dinero: 10000$", Run("wait 1.1", "touch boton_nuevo_mundial", "wait 0.2"));
			}
			finally { File.Delete(file); }
		}
	}

	public class WeatherAndPreloadTests : GameTest
	{
		[Theory]
		[InlineData("boton_clima_seco", false)]
		[InlineData("boton_clima_lluvia", true)]
		public void WeatherSetsRainAndPreloadOpensTheNextCircuit(string button, bool rain)
		{
			Run("wait 1.1", "touch boton_nuevo_mundial", "wait 0.2", "touch boton_iniciar_carrera", "wait 0.2");
			// The circuit is set once the garage has led to the weather menu and before the
			// weather is chosen; index 8 names Gran Bretana. The preload then holds for another
			// 1.9 s and opens that circuit within the next 0.1 s.
			PlayerPrefs.SetInt("CircuitoSiguienteMundial", 8);
			Run("touch " + button, "wait 0.2");
			Assert.Equal(rain, VariablesGlobales.lluvia_activa);
			Assert.Equal("ESCENA_PRECARGA", Scene);
			Assert.Equal("Gran Bretana", Find<GUIText>("guitext_nombre_circuito").text);
			Run("wait 1.9");
			Assert.Equal("ESCENA_PRECARGA", Scene);
			Assert.Contains("[scene] CIRCUITO_GRAN_BRETANA", Run("wait 0.1"));
		}
	}

	public class ResultTests : GameTest
	{
		/// <summary>
		/// Loads the result scene directly with the last race's outcome set, skipping the menus;
		/// the 0.1 s wait lets that level load and pay out.
		/// </summary>
		void Result(int position, bool disqualified = false, bool abandoned = false)
		{
			VariablesGlobales.posicion_player_ultima_carrera = position;
			VariablesGlobales.descalificado = disqualified;
			VariablesGlobales.abandonar_carrera = abandoned;
			Application.LoadLevel("ESCENA_RESULT_GP");
			Run("wait 0.1");
		}

		/// <summary>
		/// Money is asserted as the starting 20000 plus the prize: 1st earns 20000 and 5000 EXP,
		/// 2nd 5000 and 1000, 3rd 2500 and 500, and 7th 500 and 100.
		/// </summary>
		[Theory]
		[InlineData(1, 20000, 5000, "copa_oro")]
		[InlineData(2, 5000, 1000, "copa_plata")]
		[InlineData(3, 2500, 500, "copa_bronce")]
		[InlineData(7, 500, 100, "copa_vacia")]
		public void MoneyExpAndCupByPosition(int position, int money, int exp, string cup)
		{
			Result(position);
			Assert.Equal(20000 + money, PlayerPrefs.GetInt("Dinero"));
			Assert.Equal(exp, PlayerPrefs.GetInt("EXP"));
			Assert.Equal(cup, Find<GUITexture>("guitexture_fondo_copa").texture.name);
			Assert.Equal(TextoJuego.posicion + ": " + position, Find<GUIText>("guitext_posicion").text);
			Run("touch boton_ver_clasificacion", "wait 0.2");
			Assert.Equal("ESCENA_LISTADO_CLASIFICACION", Scene);
		}

		[Theory]
		[InlineData(true, false)]
		[InlineData(false, true)]
		public void DisqualifiedOrAbandonedEarnsNothing(bool disqualified, bool abandoned)
		{
			Result(1, disqualified, abandoned);
			Assert.Equal(20000, PlayerPrefs.GetInt("Dinero"));
			Assert.Equal(0, PlayerPrefs.GetInt("EXP"));
			// Disqualification shows guitext_descalificado instead of the position text;
			// abandoning keeps the position text but still pays nothing.
			Assert.Equal(disqualified, GameObject.Find("guitext_descalificado") != null);
			Assert.Equal(!disqualified, GameObject.Find("guitext_posicion") != null);
		}

		[Theory]
		[InlineData(50, 50, 15000)]
		[InlineData(49, 50, 5000)]
		public void ChampionshipBonusWhenLastCircuitDoneAndPlayerLeads(int player, int rival, int exp)
		{
			// In state 2, a player score of 50 on the last circuit against the rival's 50 earns
			// 15000 EXP, 10000 over the first-place 5000, and counts a title; 49 gets only the
			// 5000 prize.
			PlayerPrefs.SetInt("Estado_Mundial", 2);
			PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_17", player);
			PlayerPrefs.SetInt("PUNTUACION_PLAYER_4_CIRCUITO_3", rival);
			Result(1);
			Assert.Equal(exp, PlayerPrefs.GetInt("EXP"));
			Assert.Equal(exp > 5000 ? 1 : 0, PlayerPrefs.GetInt("CampeonatosGanados"));
		}
	}

	public class ClassificationTests : GameTest
	{
		[Fact]
		public void TwelveDriversWithTotalsAndContinueWhenEnabled()
		{
			PlayerPrefs.SetString("NombrePiloto", "ANA");
			PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_0", 25);
			PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_1", 18);
			PlayerPrefs.SetInt("PUNTUACION_PLAYER_11_CIRCUITO_17", 10);
			string screen = Run("wait 1.1", "touch boton_clasificacion_mundial", "wait 0.2");
			// ANA's row sums 25 + 18 + sixteen zeros = 43, and player 11 shows as DONOBAN with 10
			// in the last of eighteen circuits; the test expects 13 "gui row:" lines in all.
			Assert.Contains("row: ANA | 25 | 18 |" + string.Concat(System.Linq.Enumerable.Repeat(" 0 |", 16)) + " 43", screen);
			Assert.Contains("row: DONOBAN |" + string.Concat(System.Linq.Enumerable.Repeat(" 0 |", 17)) + " 10 | 10", screen);
			Assert.Equal(13, System.Text.RegularExpressions.Regex.Matches(screen, "gui row:").Count);
			// Continue is off unless its flag is set, so the first touch leaves the classification
			// open; after the flag is set to 1 the touch opens the garage.
			Run("touch boton_continuar_mundial", "wait 0.2");
			Assert.Equal("ESCENA_LISTADO_CLASIFICACION", Scene);
			PlayerPrefs.SetInt("BotonContinuarMundialActivado", 1);
			Run("touch boton_continuar_mundial", "wait 0.2");
			Assert.Equal("ESCENA_CONFIGURACION_MONOPLAZA", Scene);
		}
	}

	public class MenuBarTests : GameTest
	{
		[Theory]
		[InlineData("boton_logros", "ESCENA_LOGROS_Y_ESTADISTICAS")]
		[InlineData("boton_options", "MENU_OPTIONS")]
		[InlineData("boton_establecer_nombre", "ESCENA_INTRODUCIR_NOMBRE_SESION")]
		public void BarButtonsOpenTheirScenesAndMainMenuHidesTheRest(string button, string opened)
		{
			Run("wait 1.1");
			// Neither button is active on the main menu, and Find skips inactive objects, so both
			// come back null.
			Assert.Null(GameObject.Find("boton_atras"));
			Assert.Null(GameObject.Find("boton_menu_principal"));
			Run("touch " + button, "wait 0.2");
			Assert.Equal(opened, Scene);
			Run("touch boton_menu_principal", "wait 0.2");
			// Main menu from the name scene goes straight to MENU_PRINCIPAL; from the other two it
			// passes through the interstitial scene.
			Assert.Equal(button == "boton_establecer_nombre" ? "MENU_PRINCIPAL" : "ESCENA_INTERMEDIA_INTERSTICIAL", Scene);
		}

		[Theory]
		[InlineData("ESCENA_CONFIGURACION_MONOPLAZA", "ESCENA_INTERMEDIA_INTERSTICIAL")]
		[InlineData("MENU_OPTIONS_RACING", "MENU_OPTIONS")]
		[InlineData("ESCENA_REGLAJES_CAJA_CAMBIOS", "MENU_OPTIONS")]
		[InlineData("ESCENA_INTRODUCIR_NOMBRE_SESION", "MENU_PRINCIPAL")]
		public void BackGoesOneLevelUp(string scene, string back)
		{
			// Each scene is loaded directly, and back climbs one level of the menu tree, e.g.
			// gearbox settings to MENU_OPTIONS.
			Application.LoadLevel(scene);
			Run("wait 0.1", "touch boton_atras", "wait 0.2");
			Assert.Equal(back, Scene);
		}
	}

	public class HardwareKeysAndMusicTests : GameTest
	{
		[Fact]
		public void EscapeOpensMainMenuHomeQuitsAndOneMusicPlaysAcrossScenes()
		{
			// Escape from options opens the main menu; after these scene changes exactly one music
			// object and one hardware-key object must exist.
			Run("wait 1.1", "touch boton_options", "wait 0.2", "key Escape", "wait 0.1");
			Assert.Equal("MENU_PRINCIPAL", Scene);
			Assert.Single(GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo"));
			Assert.Single(GameObject.FindGameObjectsWithTag("BotonesHard"));
			AudioSource music = GameObject.FindGameObjectWithTag("ObjetoMusicaFondo").audio;
			Assert.True(music.isPlaying && music.loop && !music.mute);
			// Turning menu music off mutes the playing source within 0.1 s rather than stopping
			// it.
			VariablesGlobales.reproducir_musica_menus = false;
			Run("wait 0.1");
			Assert.True(music.mute);
			Run("key Menu");
			Assert.True(game.Over);
		}
	}
}
