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
	}
}
