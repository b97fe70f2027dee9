using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RaceHudTests : GameTest
	{
		static float Torque() { return Car("Player").GetComponent<ParametrosCoche>().GetEngineTorque(); }

		// The race messages shown over the given seconds, each once, in the order they came.
		List<string> Messages(float seconds)
		{
			List<string> shown = new List<string>();
			for (float t = 0; t < seconds; t += 0.25f)
				foreach (string line in Run("wait 0.25").Split('\n').Where(l => l.StartsWith("  text guitext_mensaje: ")))
				{
					string text = line.Substring(24).Split(" alpha ")[0];
					if (shown.LastOrDefault() != text) shown.Add(text);
				}
			return shown;
		}

		[Fact]
		public void HudShowsGearSpeedLapPositionRevsMessagesAndTheRivalsAround()
		{
			ToRace();
			string screen = Run("wait 7", "speed Player 60", "wait 0.5");
			GameObject player = Car("Player");
			Assert.Contains("mesh HUDVelocimetro3D: 4 | 216 Km/h", screen);
			Assert.Contains("mesh HUDMinimap3D: Lap 1|3 / Pos 12", screen);
			Assert.Equal(player.GetComponent<RPM>().GetRpm() / 8000, GameObject.Find("HUDBarraRPM3D").transform.localScale.x, 2);
			Assert.Equal(player.transform.TransformPoint(0, 1.5f, 6), GameObject.Find("HUDPlayer").transform.position);
			// The grid puts Max 16 m ahead and another rival 9.4 m behind.
			Assert.Contains("text guitext_nombre_piloto: Max", screen);
			Assert.Contains("button guitexture_fondo", screen);
			Assert.Contains("text guitext_distancia: 3", screen);
			Assert.Contains("button guitexture_flecha", screen);
			Assert.Contains("gui label: FPS : 60.00", screen);
			Assert.Equal(new Rect(544, 566.4f, 192, 128), Find<Camera>("CamaraMiniMap").pixelRect);
			Vector3 marker = GameObject.Find("ObjetoMiniMap_Player").transform.position;
			Assert.Equal((player.transform.position.x, player.transform.position.z), (marker.x, marker.z));

			Assert.Contains("Lap 1|3 / Pos 1\n", Run("cross Player"));
			// A message fades in by 0.02 a physics step, holds, fades out by 0.01; the next one waits.
			Assert.Contains("text guitext_mensaje: Aerodinamic status 100% alpha 0\n", Run("hit Muro"));
			Assert.Contains("text guitext_mensaje: Aerodinamic status 100% alpha 0.5", Run("wait 0.48"));
			Assert.Contains("text guitext_mensaje: Aerodinamic status 100%\n", Run("wait 1"));
			Assert.Contains("text guitext_mensaje: Aerodinamic status 100% alpha 0.29", Run("wait 3"));
			Assert.Equal(new[] { "Aerodinamic status 100%", TextoJuego.pitstop_obligatorio }, Messages(2));
		}

		[Fact]
		public void ImpactsAndDirtWearTheCarAndDirtSpinsItOut()
		{
			PlayerPrefs.SetString("Control", "Botones_1");
			PlayerPrefs.SetInt("NumeroVueltasCarreras", 1);
			ToRace("boton_clima_lluvia");
			Run("wait 7", "speed Player 30");
			Assert.Equal(165, Torque());
			Assert.Contains("text guitext_mensaje: Aerodinamic status 100%", Run("hit Muro"));
			// Hits within 1.5 s of the last one count once.
			Run("hit Muro", "wait 1.6", "hit PlayerIA", "wait 1.6", "hit Muro", "wait 1.6");
			// The torque follows the level held before each hit, so it drops from the fifth.
			Assert.Contains("button HUDStatusMonoplaza [imagen_hud_status_4]", Run("hit Player_IA_3"));
			Assert.Equal(165, Torque());
			Run("wait 1.6", "hit Muro", "wait 1.6", "hit Muro", "wait 1.6", "hit Muro");
			Assert.Contains("button HUDStatusMonoplaza [imagen_hud_status_7]", Run("ground Base"));
			Assert.Equal(165 - 8, Torque());
			// A minute on dirt; the performance warnings between are blank in English.
			Assert.Equal(new[] { "Aerodinamic status 75%", "Aerodinamic status 50%", "Tyre status 100%", "Tyre status 90%", "Tyre status 75%", "Tyre status 65%", "Tyre status 50%" },
				Messages(60));
			Assert.Contains("button HUDStatusMonoplaza [imagen_hud_status_9]", Run("wait 0.1"));
			Assert.Equal(165 - 16, Torque());

			// Slipping on dirt spins the car out, on the road it does not.
			EfectosCoche effects = Car("Player").GetComponent<EfectosCoche>();
			WheelCollider rear = Car("Player").GetComponent<ParametrosCoche>().wheel_collider_trasero_derecho;
			Run("ground Base 0.7");
			Assert.True(effects.GetHaciendoTrompo());
			Assert.False(effects.sonido_gravilla.mute);
			Assert.Equal(0.4f * 0.5f, rear.sidewaysFriction.stiffness);
			Run("ground Carretera 0.7", "wait 0.1");
			Assert.False(effects.GetHaciendoTrompo());
			Assert.Equal(1, rear.sidewaysFriction.stiffness);
			// A front-left wheel in the air leaves the surface as it was.
			StandIn.PutGround(Car("Player").GetComponent<ParametrosCoche>().wheel_collider_delantero_izquierdo, null);
			Run("wait 0.1");
			Assert.Equal("Asfalto", effects.GetSuperficie());
		}

		[Fact]
		public void PitStopRefitsWheelsAndBodyworkRestoresTheCarAndSavesTheRace()
		{
			ToRace();
			Run("wait 7.5", "speed Player 40", "hit Muro", "wait 1.6", "hit Muro", "wait 1.6", "hit Muro", "wait 1.6", "hit Muro", "wait 1.6", "hit Muro");
			GameObject player = Car("Player");
			Assert.Equal(176, Torque());
			Assert.DoesNotContain("gui_quitar", Run("pit Player", "wait 2.9"));
			Assert.Equal(RigidbodyConstraints.FreezeAll, player.rigidbody.constraints);
			string screen = Run("wait 0.1");
			foreach (int i in new[] { 0, 1, 2, 3 }) Assert.Contains("button gui_quitar_rueda_monoplaza_" + i, screen);
			Assert.Contains("button gui_desmontar_carroceria", screen);
			Assert.DoesNotContain("gui_colocar", screen);

			// Each button takes off or refits its own wheel only, though wheels 0 and 2 (1 and 3) share a side.
			Run("click gui_quitar_rueda_monoplaza_2");
			Assert.Null(GameObject.Find("MeshRuedaMonoplaza_2"));
			Assert.NotNull(GameObject.Find("MeshRuedaMonoplaza_0"));
			screen = Run("click gui_quitar_rueda_monoplaza_3", "click gui_quitar_rueda_monoplaza_0", "click gui_quitar_rueda_monoplaza_1");
			foreach (int i in new[] { 0, 1, 2, 3 }) Assert.Contains("button gui_colocar_rueda_monoplaza_" + i, screen);
			Run("click gui_colocar_rueda_monoplaza_3");
			Assert.NotNull(GameObject.Find("MeshRuedaMonoplaza_3"));
			Assert.Null(GameObject.Find("MeshRuedaMonoplaza_1"));
			Run("click gui_colocar_rueda_monoplaza_2", "click gui_colocar_rueda_monoplaza_1", "click gui_colocar_rueda_monoplaza_0");
			Assert.Contains("button gui_reparar_carroceria", Run("click gui_desmontar_carroceria"));
			Assert.Equal(RigidbodyConstraints.FreezeAll, player.rigidbody.constraints);
			screen = Run("click gui_reparar_carroceria");
			Assert.Contains("button HUDStatusMonoplaza [imagen_hud_status_1]", screen);
			Assert.DoesNotContain("gui_reparar", screen);
			Assert.Equal(180, Torque());
			Assert.Equal(RigidbodyConstraints.None, player.rigidbody.constraints);
			Assert.Equal(1, Find<EntradaPitStop>("LogicaPitStop").GetNumeroEntradasPitStop());

			Run("cross Player 10", "wait 30", "cross Player 10", "wait 30", "cross Player 10", "wait 30", "cross Player", "wait 3.1");
			Assert.Equal("ESCENA_RESULT_GP", Scene);
			Assert.Equal(25, PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_CIRCUITO_0"));
			screen = Run("wait 0.1");
			Assert.DoesNotContain(TextoJuego.descalificado_1, screen);
			Assert.Contains("Money won", screen);
		}

		// Impacts, then seconds on dirt: the icon and the torque of car 5 (210). Torque follows the
		// level held before each call, so it lags the last impact by one.
		[Theory]
		[InlineData(3, 10, 1, 210)]
		[InlineData(0, 16, 2, 206)]
		[InlineData(0, 32, 3, 202)]
		[InlineData(4, 0, 4, 210)]
		[InlineData(5, 20, 5, 202)]
		[InlineData(5, 32, 6, 198)]
		[InlineData(6, 0, 7, 206)]
		[InlineData(7, 16, 8, 198)]
		[InlineData(9, 32, 9, 194)]
		public void StatusLevelFromImpactsAndWear(int impacts, int seconds, int icon, float torque)
		{
			VariablesGlobales.coche_seleccionado = 5;
			VariablesGlobales.lluvia_activa = false;
			StandIn.Load("CIRCUITO_BAHRAIN");
			Run("wait 0.1");
			StatusCoche status = Car("Player").GetComponent<StatusCoche>();
			for (int i = 0; i < impacts; i++) status.ModificarEstadoImpactos();
			for (int i = 0; i < seconds * 60; i++) status.ModificarEstadoNeumaticos();
			Assert.Equal("imagen_hud_status_" + icon, Find<GUITexture>("HUDStatusMonoplaza").texture.name);
			Assert.Equal(torque, Torque());
		}

		// Fourteen messages at once: the first shows, twelve wait in the queue and the last is lost.
		[Fact]
		public void QueuedMessagesShowInOrderAndAFullQueueDropsTheRest()
		{
			PlayerPrefs.SetInt("NumeroVueltasCarreras", 1);
			StandIn.Load("CIRCUITO_BAHRAIN");
			Run("wait 0.1");
			GUICarrera gui = Find<GUICarrera>("GameLogic");
			for (int i = 0; i < 14; i++) gui.MostrarNuevoMensaje("m" + i, 0);
			Assert.Equal(Enumerable.Range(0, 13).Select(i => "m" + i), Messages(45));
		}

		// A rival at the given metres ahead of the player (behind when negative), the others far
		// off: the name tag's alpha (null when hidden) and the distance text (null when hidden).
		[Theory]
		[InlineData(9, null, null)]
		[InlineData(20, 2f, null)]
		[InlineData(40, 1f, null)]
		[InlineData(70, -0.5f, null)]
		[InlineData(90, null, null)]
		[InlineData(-7, null, null)]
		[InlineData(-20, null, "14")]
		[InlineData(-100, null, "94")]
		[InlineData(-101, null, null)]
		public void RivalTagAlphaAndDistanceBehindFollowTheGap(float metres, float? alpha, string behind)
		{
			StandIn.Load("CIRCUITO_BAHRAIN");
			Run("wait 0.1");
			GameObject player = Car("Player");
			for (int k = 0; k < 11; k++) Car("Player_IA_" + k).transform.position = new Vector3(0, 0, -5000 - k);
			Car("Player_IA_1").transform.position = player.transform.TransformPoint(0, 0, metres);
			string screen = Run("wait 0.05");
			IndicadorVehiculosIA tag = Find<IndicadorVehiculosIA>("IndicadorVehiculosIA");
			Assert.Equal(alpha.HasValue, screen.Contains("text guitext_nombre_piloto: Nitro"));
			if (alpha.HasValue) Assert.Equal(alpha.Value, tag.guitext_nombre_piloto.color.a, 4);
			if (alpha.HasValue) Assert.Equal(alpha.Value, tag.guitexture_fondo.color.a, 4);
			Assert.Equal(behind != null, screen.Contains("text guitext_distancia: " + behind + "\n"));
		}
	}
}
