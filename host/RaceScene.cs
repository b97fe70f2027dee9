using UnityEngine;

namespace Host
{
	/// <summary>The race scene that the host builds for every CIRCUITO_ name.</summary>
	public static class RaceScene
	{
		public static void Build(string level)
		{
			StandIn.Print("[host] race scene not built yet: " + level);
		}

		/// <summary>The race commands; null when the command is not one of them.</summary>
		public static string Command(string[] w)
		{
			return "unknown command " + w[0];
		}
	}
}
