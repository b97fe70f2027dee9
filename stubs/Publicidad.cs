// Stand-in for the interstitial ad service (Publicidad): shows no ad and prints one line saying
// which call was made.
using UnityEngine;

public static class Publicidad
{
	public static void IniciarIntersticialAdmob() { StandIn.Print("[ad] IniciarIntersticialAdmob"); }
	public static void MostrarIntersticialAdmob() { StandIn.Print("[ad] MostrarIntersticialAdmob"); }
}
