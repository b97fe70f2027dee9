using System;
using Host;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Starts the host's game afresh, with saved values in memory and English texts.</summary>
	public abstract class GameTest
	{
		protected Game game;

		protected GameTest() : this("en_GB.UTF-8") { }
		protected GameTest(string lang)
		{
			Environment.SetEnvironmentVariable("LANG", lang);
			game = new Game(null);
		}

		protected string Run(params string[] commands)
		{
			string last = "";
			foreach (string c in commands) last = game.Run(c);
			return last;
		}

		protected static T Find<T>(string name) where T : Component
		{
			GameObject g = GameObject.Find(name);
			return g ? g.GetComponent<T>() : null;
		}

		protected static string Scene { get { return Application.loadedLevelName; } }

		// From the main menu through the garage (after the given garage taps), weather and preload
		// into the first circuit; the race scene loads about 0.25 s before this returns.
		protected string ToRace(string weather = "boton_clima_seco", params string[] garage)
		{
			Run("wait 1.1", "touch boton_nuevo_mundial", "wait 0.3");
			Run(garage);
			return Run("touch boton_iniciar_carrera", "wait 0.3", "touch " + weather, "wait 2.4");
		}

		// Straight into a race with the given laps, car and weather: the rules tests need no menus.
		protected static void Race(int laps = 3, int car = 0, bool rain = false, string circuit = "CIRCUITO_BAHRAIN")
		{
			PlayerPrefs.SetInt("NumeroVueltasCarreras", laps);
			VariablesGlobales.coche_seleccionado = car;
			VariablesGlobales.lluvia_activa = rain;
			StandIn.Load(circuit);
		}

		protected static GameObject Car(string tag) { return GameObject.FindGameObjectWithTag(tag); }
	}
}
