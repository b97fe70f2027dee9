/*
 * Checks the track around a race: the pause menu with its sliders, steering assist, restore,
 * abandon and sound buttons, the weather with its fog, light, skybox and rain, and the walls with
 * their distance signs. Each test enters a race through the GameTest helpers, steps it with Run
 * commands and reads scene objects by name, tag or component. Player looks up the car tagged
 * Player on every use, so it always gives the car of the current race. Shown tests visibility by
 * whether GameObject.Find returns the object, and Find returns only active ones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RaceTrackTests : GameTest
	{
		static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
		static ParametrosCoche Parametros { get { return Player.GetComponent<ParametrosCoche>(); } }
		static bool Shown(string name) { return GameObject.Find(name) != null; }

		[Fact]
		public void SettingsButtonPausesAndContinueAppliesAndSavesTheSettings()
		{
			ToRace();
			string screen = Run("wait 7.5", "touch boton_menu_ajustes");
			float paused = Time.time;
			// Opening the menu sets timeScale and the listener volume to 0 and hides the race HUD,
			// the camera button included.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(0, AudioListener.volume);
			Assert.Contains("button boton_continuar", screen);
			Assert.Contains("text guitext_ayuda_direccion: " + TextoJuego.ayuda_direccion, screen);
			Assert.Contains("gui label: -   ADJUST BRAKES  +", screen);
			Assert.All(new[] { "boton_menu_ajustes", "boton_cambio_camara", "controles", "MiniMap", "IndicadorTrasero", "HUDStatusMonoplaza", "fondo_mensaje" },
				name => Assert.False(Shown(name), name));
			Run("wait 1", "slide 0 2.6", "slide 1 1.4", "touch boton_ayuda_direccion");
			// Time.time has not moved through a second of waiting and two slider moves, so the
			// game clock is stopped.
			Assert.Equal(paused, Time.time);
			Assert.False(Shown("gui_seleccion_ayuda_direccion"));
			// The sliders are held until continue: the car keeps its old sensitivity of 2.
			Assert.Equal(2, Parametros.GetSensibilidadControles());
			screen = Run("touch boton_continuar");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(1, AudioListener.volume);
			Assert.DoesNotContain("boton_continuar", screen);
			Assert.All(new[] { "boton_menu_ajustes", "controles", "MiniMap", "IndicadorTrasero", "HUDStatusMonoplaza" }, name => Assert.True(Shown(name), name));
			Assert.Equal(2.6f, Parametros.GetSensibilidadControles());
			Assert.Equal(1.4f, Parametros.GetInputFrenos());
			Assert.False(Parametros.GetAyudaDireccion());
			Assert.Equal(2.6f, PlayerPrefs.GetFloat("SensibilidadControles"));
			Assert.Equal(1.4f, PlayerPrefs.GetFloat("AjustesInputFrenos"));
			// Continue applies the sliders and the switched-off assist to the car and saves them;
			// the default 1 in GetInt shows that AyudaDireccion was written as 0.
			Assert.Equal(0, PlayerPrefs.GetInt("AyudaDireccion", 1));
		}

		[Fact]
		public void RainRaceHasFogDimLightRainOnThePlayerWallsWithSignsAndTheChosenCarsColour()
		{
			PlayerPrefs.SetInt("EXP", 5000);
			// EXP is set before the car screen so the right arrow there can be pressed; the chosen
			// car then wears array_materiales_camiones_1.
			ToRace("boton_clima_lluvia", "touch boton_cambio_monoplaza_flecha_derecha");
			Run("wait 0.1");
			// Rain gives exponential fog and a 0.35 light, against the linear fog and 0.9 light of
			// a sunny race.
			Assert.True(RenderSettings.fog);
			Assert.Equal(FogMode.Exponential, RenderSettings.fogMode);
			Assert.Equal(0.003f, RenderSettings.fogDensity);
			Assert.Equal("skybox_lluvia", RenderSettings.skybox.name);
			Light sun = GameObject.Find("Luz_1").light;
			Assert.Equal(0.35f, sun.intensity);
			Assert.Equal(LightShadows.Hard, sun.shadows);
			Assert.True(Shown("particulas_lluvia"));
			Assert.Equal(Player.transform.position, GameObject.Find("Lluvia").transform.position);

			Transform[] walls = GameObject.Find("Muros").transform.Cast<Transform>().Where(t => t.name == "Muro(Clone)").ToArray();
			// For each cloned wall this takes the part of its first child's name between the first
			// '_' and the first '(', so Letrero_200(Clone) gives 200, with '-' for a wall with no
			// sign; the walls appear in child order.
			string signs = string.Join(" ", walls.Select(w => w.Cast<Transform>().Select(s => s.name.Split('_', '(')[1]).FirstOrDefault() ?? "-"));
			Assert.Equal("200 200 20 200 70 70 200 200 200 - 200 70 70", signs);

			Assert.Equal("array_materiales_camiones_1", Player.transform.Find("mesh_camion").renderer.material.name);
			GameObject rival = GameObject.FindGameObjectWithTag("Player_IA_0");
			Assert.StartsWith("array_materiales_coches_ia_", rival.transform.Find("mesh_camion").renderer.material.name);

			// After the start the smoke has cleared, the display turns, and the shadow keeps level
			// under a rolling car.
			Player.transform.rotation = Quaternion.Euler(0, 90, 20);
			Run("wait 9");
			Assert.False(Shown("HumoSalida"));
			Assert.InRange(Mathf.Abs(GameObject.Find("PantallaGigante").transform.forward.x), 0.01f, 0.5f);
			Transform shadow = Player.transform.Find("shadow");
			// The == is Unity's approximate vector compare, and a up.y of 1 shows the shadow stays
			// level despite the 20 degree roll.
			Assert.True(shadow.forward == Player.transform.forward);
			Assert.Equal(1, shadow.up.y, 3);
		}

		// Abandoning counts one abandonment and one race, ends the race with no points, and the
		// result pays nothing.
		[Fact]
		public void AbandonEndsTheRaceWithNoPointsAndOpensTheResult()
		{
			ToRace();
			Run("wait 7.5", "touch boton_menu_ajustes", "touch boton_abandonar", "wait 0.1");
			// Abandoning from the paused menu puts timeScale back to 1, and within 0.1 s the race
			// is marked finished.
			Assert.Equal(1, Time.timeScale);
			Assert.True(Find<GameLogic>("GameLogic").GetFinalCarrera());
			string screen = Run("wait 3");
			Assert.Equal("ESCENA_RESULT_GP", Scene);
			Assert.Equal(1, PlayerPrefs.GetInt("Abandonos"));
			Assert.Equal(1, PlayerPrefs.GetInt("CarrerasDisputadas"));
			Assert.Equal(0, PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_CIRCUITO_0"));
			Assert.Equal(0, PlayerPrefs.GetInt("PuntosTotalesGlobales"));
			Assert.Contains("Money won: 0", screen);
			// No disqualification text here, unlike a race finished without a pit stop.
			Assert.DoesNotContain(TextoJuego.descalificado_1, screen);
		}

		// Restore puts back the car's defaults at once, saved, and shows the assist mark.
		[Fact]
		public void RestoreBringsBackTheDefaults()
		{
			PlayerPrefs.SetFloat("SensibilidadControles", 1.2f);
			PlayerPrefs.SetFloat("AjustesInputFrenos", 1.1f);
			PlayerPrefs.SetInt("AyudaDireccion", 0);
			Race();
			string screen = Run("wait 7.5", "touch boton_menu_ajustes");
			// The saved values differ from the defaults, so the sliders open on 1.2 and 1.1 and
			// the assist mark is hidden.
			Assert.Contains("slider 0: 1.2", screen);
			Assert.Contains("slider 1: 1.1", screen);
			Assert.False(Shown("gui_seleccion_ayuda_direccion"));
			screen = Run("touch boton_restaurar");
			// Restore puts the brake slider at 2.667 and the sensitivity at 2 and turns the assist
			// on, on the car and in PlayerPrefs, before continue is pressed.
			Assert.Contains("slider 1: 2.667", screen);
			Assert.True(Shown("gui_seleccion_ayuda_direccion"));
			Assert.Equal(2, Parametros.GetSensibilidadControles());
			Assert.True(Parametros.GetAyudaDireccion());
			Assert.Equal(2, PlayerPrefs.GetFloat("SensibilidadControles"));
			Assert.Equal(1, PlayerPrefs.GetInt("AyudaDireccion"));
		}

		// Each sound button silences its sounds, still silent once the race goes on, and shows its
		// mark, still shown when the menu opens again, and a second press brings them back.
		[Theory]
		[InlineData("boton_sonido_motor", "marcar_silenciar_sonido_motor", "SonidoMotorPlayer", 0)]
		[InlineData("boton_sonido_musica", "marcar_silenciar_sonido_musica", "musica_fondo", 11)]
		public void SoundButtonsSilenceAndBringBackTheirSounds(string button, string mark, string sound, int rivals)
		{
			Race();
			AudioSource source = GameObject.Find(sound).audio;
			Run("wait 7.5", "touch boton_menu_ajustes", "touch " + button);
			Assert.False(source.isPlaying);
			// Read right after the press: muting the engine leaves none of the 11 rival engine
			// sounds, while muting the music leaves all of them.
			Assert.Equal(rivals, GameObject.FindGameObjectsWithTag("SonidoMotorIA").Length);
			Assert.True(Shown(mark));
			Run("touch boton_continuar", "wait 1.1");
			// After continuing, the source must be neither playing nor active, so either way of
			// silencing it passes.
			Assert.False(source.isPlaying || source.gameObject.activeInHierarchy);
			Run("touch boton_menu_ajustes");
			Assert.True(Shown(mark));
			Run("touch " + button, "touch boton_continuar", "wait 1.1");
			Assert.True(source.isPlaying);
			// The second press brings back all 11 rival engine sounds and hides the mark.
			Assert.Equal(11, GameObject.FindGameObjectsWithTag("SonidoMotorIA").Length);
			Assert.False(Shown(mark));
		}

		// In the sun: linear fog from 500 to 1500 m (none at night), the daylight and the circuit's
		// skybox: the first sunny one, the night one, or any sunny one.
		[Theory]
		[InlineData("CIRCUITO_BAHRAIN", "array_skybox_soleado_0", true)]
		[InlineData("CIRCUITO_SINGAPUR", "skybox_noche", false)]
		[InlineData("CIRCUITO_MONACO", "array_skybox_soleado_", true)]
		public void SunSetsLinearFogAndTheCircuitsSkybox(string circuit, string skybox, bool fog)
		{
			Race(circuit: circuit);
			Run("wait 0.1");
			// Linear fog's start and end are set even on the night circuit, where fog is off;
			// StartsWith lets the Monaco row accept any sunny skybox index.
			Assert.Equal(fog, RenderSettings.fog);
			Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
			Assert.Equal(500, RenderSettings.fogStartDistance);
			Assert.Equal(1500, RenderSettings.fogEndDistance);
			Assert.StartsWith(skybox, RenderSettings.skybox.name);
			Assert.Equal(0.9f, GameObject.Find("Luz_1").light.intensity);
			Assert.False(Shown("Lluvia"));
		}

		// The rain stays on and over the car up to 20 m/s; faster, it goes off where it was.
		[Theory]
		[InlineData(20, true)]
		[InlineData(21, false)]
		public void RainFollowsThePlayerUpTo20MetresASecond(float speed, bool on)
		{
			Race(rain: true);
			Run("wait 7.5");
			Transform rain = GameObject.Find("Lluvia").transform;
			Vector3 before = rain.position;
			// The car is moved before the speed is set, so the rain either follows it to the new
			// place or stays where it was: at 20 m/s it follows, at 21 the particles go off.
			Player.transform.position = new Vector3(3, 0, 50);
			Run("speed Player " + speed, "wait 0.1");
			Assert.Equal(on, Shown("particulas_lluvia"));
			Assert.Equal(on ? Player.transform.position : before, rain.position);
		}

		// Two points make two walls, each across its segment, 3 high, facing along it (backwards on an
		// outer wall), with a sign 2 to its right by length: 200 from 210 m, 70 from 80, 20 from 30.
		[Theory]
		[InlineData(250, false, "Letrero_200")]
		[InlineData(210, true, "Letrero_200")]
		[InlineData(209, false, "Letrero_70")]
		[InlineData(80, false, "Letrero_70")]
		[InlineData(79, true, "Letrero_20")]
		[InlineData(30, false, "Letrero_20")]
		[InlineData(29, false, null)]
		public void WallSignFollowsTheSegmentLength(float length, bool exterior, string sign)
		{
			Race();
			CreadorMuros scene = Find<CreadorMuros>("Muros");
			// A new CreadorMuros gets the scene's prefabs and two points, with B at the given
			// length along z, so there is one segment; after one 0.02 s step it has built its
			// children.
			CreadorMuros walls = new GameObject("Prueba").AddComponent<CreadorMuros>();
			walls.prefab_muro = scene.prefab_muro;
			walls.prefab_letrero_20 = scene.prefab_letrero_20;
			walls.prefab_letrero_70 = scene.prefab_letrero_70;
			walls.prefab_letrero_200 = scene.prefab_letrero_200;
			walls.muro_exterior = exterior;
			walls.array_puntos = new[] { new GameObject("A"), new GameObject("B") };
			walls.array_puntos[1].transform.position = new Vector3(0, 0, length);
			Run("wait 0.02");
			Transform[] built = walls.transform.Cast<Transform>().ToArray();
			Assert.Equal(2, built.Length);
			Transform wall = built[0];
			// The first wall sits at the segment's midpoint, so a 250 m segment puts it at z 125,
			// and it is scaled to the full length.
			Assert.Equal(new Vector3(0, 0, length / 2), wall.position);
			Assert.Equal(new Vector3(1, 3, length), wall.localScale);
			Assert.Equal(exterior ? -1 : 1, wall.forward.z, 3);
			// SingleOrDefault allows at most one sign per wall; a 209 m segment falls under 210
			// and takes the 70 sign.
			Transform letrero = wall.Cast<Transform>().SingleOrDefault();
			Assert.Equal(sign, letrero ? letrero.name.Replace("(Clone)", "") : null);
			// The sign sits 2 to the wall's right, which for an outer wall facing -z is x = -2.
			if (letrero) Assert.Equal(exterior ? -2 : 2, letrero.position.x, 3);
		}
	}
}
