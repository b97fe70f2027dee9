/*
 * Drives the host game with text commands (wait, touch, slide, type) through GameTest.Run, then
 * checks the loaded scene name, GUI objects found by name, the screen text the last command
 * returned, and PlayerPrefs. xUnit builds a new instance for each test, so each test gets a fresh
 * Game from the base constructor. The constructor here also sets the invariant culture, so numbers
 * such as "14.29" always use a dot. Tests that seed PlayerPrefs do it before navigating, because
 * each screen reads its saved values when it is entered.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 9 to 16: the interstitial, the option screens, statistics and the pilot name.</summary>
	public class SettingsTests : GameTest
	{
		// The statistics screen prints numbers in the current culture.
		public SettingsTests() { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

		/// <summary>
		/// Start comes before the first touch on the main menu. Sound follows every touch that
		/// changes screen, before the test asserts on the new scene.
		/// </summary>
		const string Start = "wait 1.1";
		const string Sound = "wait 0.2";

		// From the main menu through the bar's options button to one of the options screens.
		string OpenOption(string button)
		{
			// Returns the screen text from the final Sound wait. Tests pass it to Slider and
			// Field.
			return Run(Start, "touch boton_options", Sound, "touch " + button, Sound);
		}

		/// <summary>
		/// Find returns null when the object or component is missing, so this throws instead of
		/// returning false.
		/// </summary>
		static bool Shown(string name) { return Find<GUITexture>(name).enabled; }

		// The value the n-th OnGUI slider or text field shows on the screen.
		static string Slider(string screen, int n) { return Regex.Match(screen, $"slider {n}: ([-0-9.]+)").Groups[1].Value; }
		/// <summary>
		/// Both return an empty string when nothing matches. Slider takes digits, signs and dots,
		/// so "slider 2: 199.9" gives "199.9". Field stops only at a bar or line end, so it keeps
		/// trailing spaces, as in "Alexander ".
		/// </summary>
		static string Field(string screen, int n) { return Regex.Match(screen, $"field {n}: ([^|\r\n]*)").Groups[1].Value; }

		[Fact]
		public void InterstitialRestoresTimeAndSoundShowsAdAndReturnsToMainMenuAfterTwoSeconds()
		{
			Run(Start, "touch boton_options", Sound);
			// These are changed after the options screen has loaded, so only the menu button's
			// handling can bring them back to 1.
			Time.timeScale = 0.5f;
			AudioListener.volume = 0;
			string screen = Run("touch boton_menu_principal", "wait 0.3");
			Assert.Equal("ESCENA_INTERMEDIA_INTERSTICIAL", Scene);
			Assert.Contains("[ad] MostrarIntersticialAdmob", screen);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1f, AudioListener.volume);
			// Counting from the touch: at 0.3 + 1.8 = 2.1 s the interstitial is still loaded, and
			// after another 0.2 s the main menu is.
			Run("wait 1.8");
			Assert.Equal("ESCENA_INTERMEDIA_INTERSTICIAL", Scene);
			Run("wait 0.2");
			Assert.Equal("MENU_PRINCIPAL", Scene);
		}

		/// <summary>
		/// Each button loads its own scene, and boton_atras always returns to MENU_OPTIONS.
		/// </summary>
		[Theory]
		[InlineData("boton_control_settings", "MENU_OPTIONS_CONTROL_SETTINGS")]
		[InlineData("boton_options_racing", "MENU_OPTIONS_RACING")]
		[InlineData("boton_reglajes_caja_cambios", "ESCENA_REGLAJES_CAJA_CAMBIOS")]
		[InlineData("boton_configuracion_parrilla", "ESCENA_CONFIGURACION_PARRILLA")]
		public void OptionsOpensEachSettingsScreenAndBackReturns(string button, string scene)
		{
			Run(Start, "touch boton_options", Sound);
			Assert.Equal("Options", Find<GUIText>("titulo").text);
			Run("touch " + button, Sound);
			Assert.Equal(scene, Scene);
			Run("touch boton_atras", Sound);
			Assert.Equal("MENU_OPTIONS", Scene);
		}

		[Fact]
		public void RaceOptionsKeepOneMarkerPerGroupAndSaveReturnsToOptions()
		{
			// With nothing saved, 1 lap and easy are marked. Later taps in a group replace earlier
			// ones, so only 10 laps and medium stay marked.
			OpenOption("boton_options_racing");
			Assert.True(Shown("simbolo_activo_1_vuelta") && Shown("simbolo_activo_easy"));
			Run("touch boton_5_vuelta", "touch boton_dificultad_hard", "touch boton_10_vuelta", "touch boton_dificultad_medium");
			Assert.True(Shown("simbolo_activo_10_vuelta") && Shown("simbolo_activo_medium"));
			Assert.False(Shown("simbolo_activo_1_vuelta") || Shown("simbolo_activo_3_vuelta") || Shown("simbolo_activo_5_vuelta"));
			Assert.False(Shown("simbolo_activo_easy") || Shown("simbolo_activo_hard"));
			Run("touch boton_guardar_configuracion", Sound);
			Assert.Equal("MENU_OPTIONS", Scene);
			Assert.Equal(10, PlayerPrefs.GetInt("NumeroVueltasCarreras"));
			Assert.Equal("Medium", PlayerPrefs.GetString("Dificultad"));
		}

		[Fact]
		public void RaceOptionsLeftThroughBackAreNotSaved()
		{
			// Seeded before entry so the screen marks 5 laps and hard. The taps are discarded
			// because the screen is left through back, not save.
			PlayerPrefs.SetInt("NumeroVueltasCarreras", 5);
			PlayerPrefs.SetString("Dificultad", "Hard");
			OpenOption("boton_options_racing");
			Assert.True(Shown("simbolo_activo_5_vuelta") && Shown("simbolo_activo_hard"));
			Assert.False(Shown("simbolo_activo_1_vuelta") || Shown("simbolo_activo_easy"));
			Run("touch boton_3_vuelta", "touch boton_dificultad_easy", "touch boton_atras", Sound);
			Assert.Equal("MENU_OPTIONS", Scene);
			Assert.Equal(5, PlayerPrefs.GetInt("NumeroVueltasCarreras"));
			Assert.Equal("Hard", PlayerPrefs.GetString("Dificultad"));
		}

		[Fact]
		public void ControlSchemeTapsMoveMarkerAndInfoAndSaveStoresControl()
		{
			OpenOption("boton_control_settings");
			// With no saved Control, the first buttons mode is the default.
			Assert.Equal("Buttons mode 1 - Accelerator Manual", Find<GUIText>("info_control").text);
			Run("touch boton_control_botones_1", "touch boton_control_acelerometro");
			Assert.Equal("Accelerometer", Find<GUIText>("info_control").text);
			Assert.True(Shown("simbolo_activo_accelerometer"));
			Assert.False(Shown("simbolo_activo_buttons_0") || Shown("simbolo_activo_buttons_1") || Shown("simbolo_activo_joystick"));
			Run("touch boton_guardar_configuracion", Sound);
			Assert.Equal("MENU_OPTIONS", Scene);
			Assert.Equal("Acelerometro", PlayerPrefs.GetString("Control"));
		}

		[Theory]
		[InlineData("Botones_0", "Buttons mode 1 - Accelerator Manual", "simbolo_activo_buttons_0")]
		[InlineData("Botones_1", "Buttons mode 2 - Accelerator Auto", "simbolo_activo_buttons_1")]
		[InlineData("Volante", "Steering Wheel", "simbolo_activo_joystick")]
		[InlineData("Acelerometro", "Accelerometer", "simbolo_activo_accelerometer")]
		public void SavedControlSchemeIsShownOnEntry(string control, string info, string marker)
		{
			PlayerPrefs.SetString("Control", control);
			OpenOption("boton_control_settings");
			Assert.Equal(info, Find<GUIText>("info_control").text);
			// Exactly one of the four markers may be shown: the one matching the saved scheme.
			foreach (string m in new[] { "simbolo_activo_buttons_0", "simbolo_activo_buttons_1", "simbolo_activo_joystick", "simbolo_activo_accelerometer" })
				Assert.Equal(m == marker, Shown(m));
		}

		[Fact]
		public void GearboxSlidersRestoreAndSaveMarchas()
		{
			// Only gear 2 is seeded, so slider 0 shows its default of 115 and slider 1 shows the
			// saved 150.
			PlayerPrefs.SetFloat("Marcha_2", 150);
			string screen = OpenOption("boton_reglajes_caja_cambios");
			Assert.Equal("115", Slider(screen, 0));
			Assert.Equal("150", Slider(screen, 1));
			// Restore resets the sliders without writing PlayerPrefs. Marcha_2 stays 150, but
			// afterwards slider 1 shows the default 165 and slider 3 shows 220 instead of the slid
			// 225.
			Run("slide 3 225", "touch boton_restaurar_reglajes");
			Assert.Equal(150f, PlayerPrefs.GetFloat("Marcha_2"));
			screen = Run("slide 2 199.9", "slide 4 231");
			Assert.Equal("165", Slider(screen, 1));
			Assert.Equal("220", Slider(screen, 3));
			Assert.Equal("199.9", Slider(screen, 2));
			// The speed label shows a whole number, so 199.9 reads "199 Km/h". The \b stops a
			// longer number such as 1199 from matching.
			Assert.Matches(@"\b199 Km/h", screen);
			Run("touch boton_guardar_configuracion", Sound);
			Assert.Equal("MENU_OPTIONS", Scene);
			// Save writes all six gears: the defaults 115, 165, 220 and 290, plus the slid 199.9
			// and 231.
			float[] saved = { 115, 165, 199.9f, 220, 231, 290 };
			for (int i = 0; i < 6; i++) Assert.Equal(saved[i], PlayerPrefs.GetFloat("Marcha_" + (i + 1)));
		}

		/// <summary>
		/// Slider indexes start at 0 and keys at 1. Values of 0 and 1000 are clamped to the gear's
		/// bounds, and save stores the clamped maximum, for example 230 in Marcha_4.
		/// </summary>
		[Theory]
		[InlineData(0, 100, 130)]
		[InlineData(1, 131, 170)]
		[InlineData(2, 171, 200)]
		[InlineData(3, 201, 230)]
		[InlineData(4, 231, 270)]
		[InlineData(5, 271, 300)]
		public void GearSliderStaysWithinItsBounds(int gear, int min, int max)
		{
			OpenOption("boton_reglajes_caja_cambios");
			Assert.Equal(min.ToString(), Slider(Run($"slide {gear} 0"), gear));
			Assert.Equal(max.ToString(), Slider(Run($"slide {gear} 1000"), gear));
			Run("touch boton_guardar_configuracion", Sound);
			Assert.Equal(max, PlayerPrefs.GetFloat("Marcha_" + (gear + 1)));
		}

		[Fact]
		public void GridNamesAreCutToTenEmptyOnesGetDefaultsAndAllAreSavedWithColours()
		{
			// "type n text" fills field n, and "type 3" with no text empties field 3. "Alexander
			// the Great" is cut to ten characters, trailing space included. The emptied field and
			// the untouched field 1 both save their defaults, Peter and Nitro.
			OpenOption("boton_configuracion_parrilla");
			Run("type 0 Alexander the Great", "type 3", "type 10 Zed");
			Run("touch boton_guardar_configuracion", Sound);
			Assert.Equal("MENU_OPTIONS", Scene);
			Assert.Equal("Alexander ", PlayerPrefs.GetString("NombrePilotoIA_1"));
			Assert.Equal("Peter", PlayerPrefs.GetString("NombrePilotoIA_4"));
			Assert.Equal("Zed", PlayerPrefs.GetString("NombrePilotoIA_11"));
			Assert.Equal("Nitro", PlayerPrefs.GetString("NombrePilotoIA_2"));
			// Car k gets colour (k - 1) % 8, so car 9 wraps to 0. The default of -1 makes a
			// missing key fail.
			for (int i = 0; i < 11; i++) Assert.Equal(i % 8, PlayerPrefs.GetInt("ColorCocheIA_" + (i + 1), -1));
			// Reopening the grid from MENU_OPTIONS shows the saved name, not the typed one.
			Assert.Equal("Alexander ", Field(Run("touch boton_configuracion_parrilla", Sound), 0));
		}

		[Theory]
		[InlineData(0, "Max")]
		[InlineData(5, "Fernando")]
		[InlineData(10, "Marcus")]
		public void EmptiedGridNameGoesBackToDefaultNotToTheSavedOne(int field, string defaultName)
		{
			// The field index starts at 0 and the key at 1, so field 0 uses NombrePilotoIA_1,
			// whose default is Max.
			string key = "NombrePilotoIA_" + (field + 1);
			PlayerPrefs.SetString(key, "Custom");
			Assert.Equal("Custom", Field(OpenOption("boton_configuracion_parrilla"), field));
			Run($"type {field}", "touch boton_guardar_configuracion", Sound);
			Assert.Equal(defaultName, PlayerPrefs.GetString(key));
		}

		[Fact]
		public void StatisticsShowCountersAverageAndRating()
		{
			// The three arrays are parallel: keys[i] is seeded with values[i] and shown in
			// guitext_datos_ plus fields[i].
			string[] keys = { "CarrerasDisputadas", "CampeonatosGanados", "CarrerasGanadas", "SegundosPuestos", "TercerosPuestos", "Abandonos", "PuntosTotalesGlobales" };
			string[] fields = { "carreras_disputadas", "campeonatos_ganados", "grandes_premios_ganados", "segundos_puestos", "terceros_puestos", "abandonos", "total_puntos_conseguidos" };
			int[] values = { 7, 1, 3, 2, 4, 5, 100 };
			for (int i = 0; i < keys.Length; i++) PlayerPrefs.SetInt(keys[i], values[i]);
			Run(Start, "touch boton_logros", Sound);
			Assert.Equal("ESCENA_LOGROS_Y_ESTADISTICAS", Scene);
			for (int i = 0; i < keys.Length; i++)
				Assert.Equal(values[i].ToString(), Find<GUIText>("guitext_datos_" + fields[i]).text);
			// The average is 100 / 7 = 14.2857, shown as "14.29". The rating is that average / 2.5
			// = 5.714, shown as "5.71/10".
			Assert.Equal("14.29", Find<GUIText>("guitext_datos_media_puntos_carrera").text);
			Assert.Equal("5.71/10", Find<GUIText>("guitext_datos_categoria_piloto").text);
		}

		/// <summary>
		/// 25 / 1 = 25 rates 25 / 2.5 = 10, and 10 / 4 = 2.5 rates 1. Whole results carry no
		/// decimals. With zero races, the average is "0" and the rating "---" instead of a division
		/// by zero.
		/// </summary>
		[Theory]
		[InlineData(1, 25, "25", "10/10")]
		[InlineData(4, 10, "2.5", "1/10")]
		[InlineData(3, 0, "0", "0/10")]
		[InlineData(0, 40, "0", "---")]
		public void AverageIsPointsPerRaceAndRatingIsAverageOverTwoAndAHalf(int races, int points, string average, string rating)
		{
			PlayerPrefs.SetInt("CarrerasDisputadas", races);
			PlayerPrefs.SetInt("PuntosTotalesGlobales", points);
			Run(Start, "touch boton_logros", Sound);
			Assert.Equal(average, Find<GUIText>("guitext_datos_media_puntos_carrera").text);
			Assert.Equal(rating, Find<GUIText>("guitext_datos_categoria_piloto").text);
		}

		[Fact]
		public void PilotNameIsCutToTenShownLargeAndInBarAndSavedBySaveButton()
		{
			// Typing keeps the first ten characters. The short wait lets both the large name and
			// the bar name update before they are read. Saving here returns to the main menu, not
			// to options.
			Run(Start, "touch boton_establecer_nombre", Sound);
			Assert.Equal("ESCENA_INTRODUCIR_NOMBRE_SESION", Scene);
			Run("type 0 Sebastianus Vettelius", "wait 0.05");
			Assert.Equal("Sebastianu", Find<GUIText>("nombre_piloto_grande").text);
			Assert.Equal("Sebastianu", Find<GUIText>("nombre_piloto").text);
			Run("touch boton_guardar_configuracion", Sound);
			Assert.Equal("MENU_PRINCIPAL", Scene);
			Assert.Equal("Sebastianu", PlayerPrefs.GetString("NombrePiloto"));
			Assert.Equal("Sebastianu", Find<GUIText>("nombre_piloto").text);
		}

		[Theory]
		[InlineData("boton_atras", "type 0 Ayrton", "Ayrton")]
		[InlineData("boton_menu_principal", "type 0 Ayrton", "Ayrton")]
		[InlineData("boton_atras", "wait 0.05", "Nelson")]
		[InlineData("boton_guardar_configuracion", "wait 0.05", "Nelson")]
		public void PilotNameIsSavedWhenLeavingByTheBarOrTheSaveButton(string button, string typing, string saved)
		{
			// Leaving by either bar button stores the typed name just as save does. When nothing
			// is typed, the seeded Nelson stays.
			PlayerPrefs.SetString("NombrePiloto", "Nelson");
			Run(Start, "touch boton_establecer_nombre", Sound);
			Assert.Equal("Nelson", Find<GUIText>("nombre_piloto_grande").text);
			Run(typing, "touch " + button, Sound);
			Assert.Equal("MENU_PRINCIPAL", Scene);
			Assert.Equal(saved, PlayerPrefs.GetString("NombrePiloto"));
		}
	}
}
