using UnityEngine;

namespace Host
{
	/// <summary>The race scene's HUD, damage and player pit stop parts, and their commands.</summary>
	public static class RaceHud
	{
		public static void Build(GameObject logic)
		{
		}

		/// <summary>The hit and ground commands; an error for any other command.</summary>
		public static string Command(string[] w)
		{
			return "unknown command " + w[0];
		}
	}
}
