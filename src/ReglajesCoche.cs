/*
 * Static speed tables for the Formula 1 and Rally setups; ParametrosCoche clones the six-gear top
 * speeds so each car edits its own copy.
 */
using UnityEngine;

[System.Serializable]
public class ReglajesCoche : MonoBehaviour {

	//SOBRE VELOCIDAD MAXIMA MARCHAS
	[System.NonSerialized]
	public static float[] array_velocidad_maxima_marchas_formula_1 = {115, 165, 195, 220, 260, 290};
	//						0	      1	   2	 3     4    5    6    7    8    9	  10   11
	[System.NonSerialized]
	public static float[] array_reglajes_formula_1 = {100, 130, 131, 170, 171, 200, 201, 230, 231, 270, 271, 300};

	/// <summary>
	/// Each reglajes table holds six ascending pairs, each pair starting one above the previous
	/// pair's end.
	/// </summary>
	[System.NonSerialized]
	public static float[] array_velocidad_maxima_marchas_rally = {80, 110, 130, 150, 170, 190};
	//						   0   1    2    3    4    5    6    7    8    9   10   11
	[System.NonSerialized]
	public static float[] array_reglajes_rally = {60, 100, 101, 120, 121, 140, 141, 160, 161, 180, 181, 200};
}
