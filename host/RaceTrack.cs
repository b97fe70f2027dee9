using UnityEngine;

namespace Host
{
	/// <summary>The race scene's pause menu, sounds, weather and track parts.</summary>
	public static class RaceTrack
	{
		public static void Build(GameObject logic, MenuAjustes_Y_Pausa pause)
		{
		}
	}
}
