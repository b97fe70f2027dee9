/*
 * Enters races through the GameTest helpers and checks the race logic: the starting grid, the
 * start lights, each control scheme, gears and revs, rival driving and pit stops, the end of a
 * race with its points and saved statistics, the final ranking, when pit stops open, rival torques
 * and the chase camera. Each test first writes PlayerPrefs or VariablesGlobales, then enters a
 * race with ToRace or Race, then steps time and input with Run command strings. After each step it
 * reads components found by name or tag. Settings are written before the race is entered, so the
 * race starts with them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RaceTests : GameTest
	{
		/// <summary>
		/// Rival k is the car named Player_IA_k; its ControlMonoplazaIA gives the driver name,
		/// torque, waypoint and pit state used below.
		/// </summary>
		static ControlMonoplazaIA Rival(int k) { return Car("Player_IA_" + k).GetComponent<ControlMonoplazaIA>(); }
		/// <summary>
		/// Builds the child name from the wheel position, so "RearRight" looks up
		/// RearRightWheelColliderPlayer under the player's car.
		/// </summary>
		static WheelCollider Wheel(string name) { return Car("Player").transform.Find(name + "WheelColliderPlayer").GetComponent<WheelCollider>(); }
		static float Torque(GameObject car) { return car.GetComponent<ParametrosCoche>().GetEngineTorque(); }

		[Fact]
		public void GridTakesThePlayersCarRainAndRivalNames()
		{
			PlayerPrefs.SetString("NombrePilotoIA_1", "Ayrton");
			// The rain button is passed to ToRace, so the grid is built in rain; the player's
			// torque below is 15 under the car's 180 for it, and rival 0 shows its water wake.
			ToRace("boton_clima_lluvia");
			Assert.Equal("CIRCUITO_BAHRAIN", Scene);
			Vector3[] points = Enumerable.Range(1, 12).Select(i => GameObject.Find("Punto_" + i).transform.position).ToArray();
			GameObject[] rivals = Enumerable.Range(0, 11).Select(k => Car("Player_IA_" + k)).ToArray();
			// Each of the twelve cars must stand on one of Punto_1 to Punto_12, and Distinct then
			// Count proves no two share a point; a car on no point gives -1, is dropped by the
			// Where and lowers the count.
			Assert.Equal(12, rivals.Append(Car("Player")).Select(c => Array.IndexOf(points, c.transform.position)).Where(i => i >= 0).Distinct().Count());
			Assert.All(rivals, r => Assert.Equal("PlayerIA", r.name));
			// NombrePilotoIA_1 names rival 0, so the saved name's index is one above the car's;
			// rival 1, with no saved name, is Nitro.
			Assert.Equal("Ayrton", Rival(0).GetNombrePiloto());
			Assert.Equal("Nitro", Rival(1).GetNombrePiloto());
			Assert.Equal(180 - 15, Torque(Car("Player")));
			Assert.Equal(280 - 35 - 15, Rival(0).GetEngineTorque());
			Assert.True(rivals[0].transform.Find("EstelaAguaIA").gameObject.activeSelf);
		}

		[Fact]
		public void FiveLightsThenTheStartWithNoTorqueBefore()
		{
			ToRace();
			string screen = Run("wait 1.9");
			// After 1.9 s only the first light is lit; by 5.9 s all five are.
			Assert.Contains("button semaforo_1", screen);
			Assert.DoesNotContain("semaforo_2", screen);
			screen = Run("wait 4");
			Assert.All(Enumerable.Range(1, 5), i => Assert.Contains("button semaforo_" + i, screen));
			// Throttle before the start raises the revs above 5000 but leaves the rear wheel's
			// motorTorque at 0.
			Run("hold ControlACELERADOR 0.5");
			Assert.Equal(0, Wheel("RearRight").motorTorque);
			Assert.True(Car("Player").GetComponent<RPM>().GetRpm() > 5000);
			Func<int> engines = () => GameObject.FindGameObjectsWithTag("SonidoMotorIA").Count(g => g.audio.isPlaying);
			Assert.Equal(0, engines());
			// At 6.4 s the lights are gone and six rival engine sounds play where none did before.
			Assert.DoesNotContain("semaforo", Run("wait 0.5"));
			Assert.Equal(6, engines());
			Run("hold ControlACELERADOR 0.2");
			Assert.True(Wheel("RearRight").motorTorque > 0);
		}

		/// <summary>
		/// Each row gives a scheme, a pedal input with the sign it must give the rear-left torque,
		/// then a steering input with the sign of the front-right steerAngle; in every row the
		/// front wheels get no torque. Botones_1 brakes with the lower half of the screen and
		/// Volante steers with the right half.
		/// </summary>
		[Theory]
		[InlineData("Botones_0", "hold ControlACELERADOR 0.3", 1, "hold ControlDERECHA 0.3", 1)]
		[InlineData("Botones_1", "hold ControlMITAD_INFERIOR 0.3", -1, "hold ControlIZQUIERDA 0.3", -1)]
		[InlineData("Acelerometro", "hold ControlMITAD_DERECHA 0.3", 1, "tilt -0.5,wait 0.05", -1)]
		[InlineData("Volante", "hold ControlFRENAR 0.3", -1, "hold ControlMITAD_DERECHA 0.3", 1)]
		public void EachControlSchemeDrivesTheWheelColliders(string scheme, string pedal, int torque, string steer, int angle)
		{
			PlayerPrefs.SetString("Control", scheme);
			ToRace();
			Run("wait 7", pedal);
			Assert.Equal(torque, Math.Sign(Wheel("RearLeft").motorTorque));
			Assert.Equal(0, Wheel("FrontLeft").motorTorque);
			// The split lets the tilt row run its tilt and its wait as two commands.
			string screen = Run(steer.Split(','));
			Assert.Equal(angle, Math.Sign(Wheel("FrontRight").steerAngle));
			Assert.Equal(scheme == "Volante", screen.Contains("gui texture: textura_volante"));
		}

		/// <summary>
		/// Speeds are in m/s: the HUD shows the gear plus one and the speed times 3.6 cut to an
		/// int, so 75 m/s in gear 5 reads 6 | 270 Km/h.
		/// </summary>
		[Theory]
		[InlineData(20, 0, 4747)]
		[InlineData(50, 2, 7775)]
		[InlineData(75, 5, 7673)]
		[InlineData(85, 6, 7653)]
		public void GearAndRevsFollowTheSpeed(float speed, int gear, float revs)
		{
			Race(3);
			string screen = Run("wait 7.5", "speed Player " + speed, "wait 1");
			Assert.Equal(gear, Car("Player").GetComponent<ControlCochePlayer>().GetMarchaActual());
			Assert.Contains("mesh HUDVelocimetro3D: " + (gear + 1) + " | " + (int)(speed * 3.6f) + " Km/h", screen);
			// The revs may fall up to 50 below the expected figure but no more than 1 above it.
			Assert.InRange(Car("Player").GetComponent<RPM>().GetRpm(), revs - 50, revs + 1);
		}

		[Fact]
		public void RivalsSteerToTheirWaypointReverseWhenStuckAndStopInTheirPit()
		{
			ToRace();
			ControlMonoplazaIA ia = Rival(0);
			WheelCollider front = ia.rueda_delantera_derecha;
			Run("wait 7.5");
			// After the start rival 0 steers right toward its waypoint and drives forward; two
			// seconds later its torque is negative and it is backing up.
			Assert.True(front.steerAngle > 0);
			Assert.True(front.motorTorque > 0);
			Run("wait 2");
			Assert.True(front.motorTorque < 0);
			Run("speed Player_IA_0 20", "cross Player 10", "wait 30", "cross Player");
			// The stand-in moves no car: this one is put where the pit lane branches off.
			Waypoint branch = GameObject.Find("Waypoint_9").GetComponent<Waypoint>();
			ia.transform.position = branch.transform.position;
			// Setting the position and active_waypoint together puts the car on the branch without
			// driving there; one step later it has picked PitLane_0.
			ia.active_waypoint = branch;
			Run("wait 0.1");
			Assert.Equal("PitLane_0", ia.active_waypoint.name);
			// In the pit lane the front wheel gets a third of the engine torque.
			Assert.Equal(ia.GetEngineTorque() / 3, front.motorTorque, 3);
			Run("pit Player_IA_0");
			// The pit command stops the rival dead and freezes it; after 3.1 s it is free again,
			// and its pit message shows within four more seconds.
			Assert.Equal(Vector3.zero, ia.rigidbody.velocity);
			Assert.Equal(RigidbodyConstraints.FreezeAll, ia.rigidbody.constraints);
			Run("wait 3.1");
			Assert.Equal(RigidbodyConstraints.None, ia.rigidbody.constraints);
			Assert.Contains("text guitext_mensaje: Max in PitStop", Run("wait 4"));
			Assert.True(ia.GetParadaPitlaneEfectuada());
		}

		[Fact]
		public void ARivalLeavesItsPitOutsideTheChampionshipToo()
		{
			// modo_juego is static and read by later tests, so the finally puts back
			// WORLD_CHAMPIONSHIP even when an assert fails.
			VariablesGlobales.modo_juego = "VUELTA_RAPIDA";
			try
			{
				Race();
				Run("wait 7.5", "pit Player_IA_0", "wait 3.1");
				Assert.Equal(RigidbodyConstraints.None, Rival(0).rigidbody.constraints);
			}
			finally { VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP"; }
		}

		[Fact]
		public void OneLapRaceEndsInTheCrossingOrderWithPointsStatisticsAndResult()
		{
			PlayerPrefs.SetInt("NumeroVueltasCarreras", 1);
			ToRace();
			// Rival 3 crosses first, so the player's crossing reads position 2 and, with one lap
			// set, shows the last-lap message.
			Run("wait 7", "speed Player 60", "cross Player_IA_3 10");
			string screen = Run("cross Player 10");
			Assert.Contains("Lap 1|1 / Pos 2", screen);
			Assert.Contains("text guitext_mensaje: " + TextoJuego.ultima_vuelta, screen);
			Run("wait 30", "cross Player_IA_3", "cross Player_IA_5 5");
			screen = Run("cross Player");
			Assert.Contains("Lap 2|1 / Pos 2", screen);
			Assert.Contains(TextoJuego.final_carrera, screen);
			// Points per car index with the player at 0: 18 for the player's second place, 25 at
			// index 4 for rival 3 and 15 at index 6 for rival 5; the rest come from the counters.
			Assert.Equal(new[] { 18, 0, 0, 0, 25, 1, 15, 2, 4, 6, 8, 10 }, Enumerable.Range(0, 12).Select(i => PlayerPrefs.GetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_0")));
			Assert.Equal(18, PlayerPrefs.GetInt("PuntosTotalesGlobales"));
			screen = Run("wait 3.1");
			Assert.Equal("ESCENA_RESULT_GP", Scene);
			Assert.Equal(1, PlayerPrefs.GetInt("CarrerasDisputadas"));
			Assert.Equal(1, PlayerPrefs.GetInt("SegundosPuestos"));
			Assert.Equal(1, PlayerPrefs.GetInt("CircuitoSiguienteMundial"));
			Assert.Equal(1, PlayerPrefs.GetInt("BotonContinuarMundialActivado"));
			Assert.Contains("Money won: 5000", screen);
			Assert.Contains("EXP won: 1000", screen);
		}

		[Fact]
		public void ThreeLapsWithoutAPitStopDisqualify()
		{
			Race(3);
			// Three lap crossings 30 s apart with no pit stop leave the player on 0 points while
			// the car at index 11 takes 18.
			Run("wait 7.5", "cross Player 10", "wait 30", "cross Player 10", "wait 30", "cross Player 10", "wait 30", "cross Player", "wait 3.1");
			Assert.Equal("ESCENA_RESULT_GP", Scene);
			Assert.Equal(0, PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_CIRCUITO_0"));
			Assert.Equal(18, PlayerPrefs.GetInt("PUNTUACION_PLAYER_11_CIRCUITO_0"));
			string screen = Run("wait 0.1");
			Assert.Contains(TextoJuego.descalificado_1, screen);
			Assert.DoesNotContain("Money won", screen);
			Assert.Equal(20000, PlayerPrefs.GetInt("Dinero"));
		}

		[Fact]
		public void TheLastCircuitClosesTheChampionshipWithTheWinnersBonus()
		{
			// 17 is taken as the last circuit: finishing it sets Estado_Mundial to 2, clears the
			// next circuit and the continue button, and counts one championship won.
			PlayerPrefs.SetInt("CircuitoSiguienteMundial", 17);
			Race(1);
			Run("wait 7.5", "cross Player 10", "wait 30", "cross Player", "wait 3.1");
			Assert.Equal(2, PlayerPrefs.GetInt("Estado_Mundial"));
			Assert.Equal(0, PlayerPrefs.GetInt("CircuitoSiguienteMundial"));
			Assert.Equal(0, PlayerPrefs.GetInt("BotonContinuarMundialActivado"));
			Assert.Equal(1, PlayerPrefs.GetInt("CampeonatosGanados"));
			Assert.Contains("Total EXP: 15000", Run("wait 0.1"));
		}

		// Counters per car (player first) at the end; cars on equal counters rank by higher index.
		[Theory]
		[InlineData(false, new[] { 12, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 }, new[] { 25, 18, 15, 10, 8, 6, 4, 2, 1, 0, 0, 0 })]
		[InlineData(false, new[] { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 }, new[] { 0, 0, 0, 1, 2, 4, 6, 8, 10, 15, 18, 25 })]
		[InlineData(true, new[] { 12, 11, 0, 0, 0, 0, 0, 0, 0, 0, 0, 11 }, new[] { 0, 15, 0, 0, 0, 1, 2, 4, 6, 8, 10, 18 })]
		public void FinalRankingGivesPointsByPosition(bool disqualified, int[] counters, int[] points)
		{
			Race(1);
			GameLogic logic = Find<GameLogic>("GameLogic");
			// The counters are written straight into the static array, so the ranking reads these
			// values and not the race; positions are set first and points are given from them.
			counters.CopyTo(GameLogic.array_variables_contador, 0);
			VariablesGlobales.descalificado = disqualified;
			logic.EstablecerPosicionesFinalCarrera();
			logic.EstablecerPuntuaciones();
			// With descalificado set, the player gets 0 and no one takes 25: in the third row car
			// 11 wins the tie at 11 for 18, car 1 gets 15, and the tied zeros score 10, 8, 6, 4,
			// 2, 1 from car 10 down.
			Assert.Equal(points, Enumerable.Range(0, 12).Select(i => PlayerPrefs.GetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_0")));
		}

		// The player passes checkpoints a frame apart until the race ends; stops open at that lap
		// (0 for never), and the lap count ends one past the race's laps.
		[Theory]
		[InlineData(1, 0)]
		[InlineData(3, 2)]
		[InlineData(5, 3)]
		[InlineData(10, 5)]
		public void PitStopsOpenByRaceLength(int laps, int openLap)
		{
			Race(laps);
			GameLogic logic = Find<GameLogic>("GameLogic");
			Run("wait 0.1");
			int opened = 0;
			// Each pass adds one checkpoint to the player's counter and steps 0.02 s; for 3 laps,
			// 31 passes end at lap 4, which fits 10 checkpoints a lap.
			for (int n = 0; n <= 10 * laps; n++)
			{
				GameLogic.array_variables_contador[0]++;
				Run("wait 0.02");
				// Records only the first lap at which GetEfectuarParadas is true.
				if (opened == 0 && logic.GetEfectuarParadas()) opened = logic.GetLap();
			}
			Assert.Equal(openLap, opened);
			Assert.Equal(laps + 1, logic.GetLap());
		}

		[Theory]
		[InlineData("Easy", 0, false, 0, 245, 225, 180)]
		[InlineData("Medium", 4, false, 0, 265, 245, 200)]
		[InlineData("Hard", 9, true, 3, 280, 260, 240 - 15 + 3 * 1.6f + 3 * 1.7f)]
		[InlineData("Other", 0, true, 0, 160, 160, 165)]
		public void RivalTorquesFollowDifficultyCarAndRain(string difficulty, int car, bool rain, int upgrades, int first, int last, float player)
		{
			// Difficulty sets rival 0's and rival 10's torques, and an unknown name gives 160 to
			// both. The player's torque is the chosen car's base (180, 200 and 240 for cars 0, 4
			// and 9), 15 less in rain, plus 3 × 1.6 and 3 × 1.7 for three engine and three aero
			// upgrades.
			PlayerPrefs.SetString("Dificultad", difficulty);
			PlayerPrefs.SetInt("MejorasEngine", upgrades);
			PlayerPrefs.SetInt("MejorasAerodinamica", upgrades);
			Race(3, car, rain);
			Assert.Equal(first, Rival(0).GetEngineTorque());
			Assert.Equal(last, Rival(10).GetEngineTorque());
			Assert.Equal(player, Torque(Car("Player")), 3);
		}

		[Fact]
		public void CameraButtonCyclesTheChaseDistances()
		{
			ToRace();
			Run("wait 1");
			CarSmoothFollow chase = Find<CarSmoothFollow>("CamaraExterior");
			// Each press steps the chase distance from 10 to 8 to 6 and back to 10, and the camera
			// already sits that far from the car when checked.
			foreach (float d in new[] { 10f, 8f, 6f, 10f })
			{
				Assert.Equal(d, chase.distancia);
				Assert.Equal(d, Vector3.Distance(chase.transform.position, Car("Player").transform.position), 3);
				Run("touch boton_cambio_camara");
			}
			// A car turned 30 degrees left or right of the camera's heading, across 0 or not, is
			// followed round.
			foreach (float turn in new[] { 30f, -30f })
			{
				// Adding 360 before the modulo keeps the yaw within 0 to 360 when the turn goes
				// below zero, so a heading of 10 turned by -30 gives 340; DeltaAngle then compares
				// across the wrap.
				float yaw = (chase.transform.eulerAngles.y + turn + 360) % 360;
				Car("Player").transform.eulerAngles = new Vector3(0, yaw, 0);
				Run("wait 0.1");
				Assert.Equal(0, Mathf.DeltaAngle(chase.transform.eulerAngles.y, yaw), 1);
			}
		}
	}
}
