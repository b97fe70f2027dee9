/*
 * Shows a name label with a background over the nearest AI car in front of the player. Start
 * collects eleven AI cars by tag together with their ControlMonoplazaIA scripts, or deactivates
 * the object in "VUELTA_RAPIDA" mode. Each LateUpdate picks the closest car that lies at least 10
 * units ahead in the player's local frame. It hides the label outside a 5–80 distance band.
 * Otherwise it fades the label by distance and places it on screen through the exterior camera.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class IndicadorVehiculosIA : MonoBehaviour {
	public GUIText guitext_nombre_piloto;
	public GUITexture guitexture_fondo;
	private GameObject player;
	private Vector3 posicion_relativa_al_player;
	private GameObject[] array_players_ia;
	private float distancia_monoplaza_mas_cercano;
	private float distancia_auxiliar;
	private int indice_array_monoplaza_mas_cercano;
	private Camera camara_exterior;
	private CambioCamara script_cambio_camara;
	private ControlMonoplazaIA[] array_script_control_monoplaza_ia;
	/// <summary>
	/// Interpolation factor for the Lerp calls in LateUpdate. At 0.95, each frame covers 95% of the
	/// gap to the target.
	/// </summary>
	private float smooth;

	public IndicadorVehiculosIA() {
		smooth = 0.95f;
	}

	public virtual void Awake() {
		camara_exterior = (Camera)GameObject.Find("ObjetoCamaraExterior").GetComponent(typeof(Camera));
	}

	public virtual void Start() {
		script_cambio_camara = (CambioCamara)GameObject.Find("GameLogic").GetComponent(typeof(CambioCamara));
		player = GameObject.FindGameObjectWithTag("Player");
		// Eleven slots, one for each tag from Player_IA_0 to Player_IA_10.
		array_players_ia = (GameObject[])(new UnityScript.Lang.Array(11)).ToBuiltin(typeof(GameObject));
		array_players_ia[0] = GameObject.FindGameObjectWithTag("Player_IA_0");
		array_players_ia[1] = GameObject.FindGameObjectWithTag("Player_IA_1");
		array_players_ia[2] = GameObject.FindGameObjectWithTag("Player_IA_2");
		array_players_ia[3] = GameObject.FindGameObjectWithTag("Player_IA_3");
		array_players_ia[4] = GameObject.FindGameObjectWithTag("Player_IA_4");
		array_players_ia[5] = GameObject.FindGameObjectWithTag("Player_IA_5");
		array_players_ia[6] = GameObject.FindGameObjectWithTag("Player_IA_6");
		array_players_ia[7] = GameObject.FindGameObjectWithTag("Player_IA_7");
		array_players_ia[8] = GameObject.FindGameObjectWithTag("Player_IA_8");
		array_players_ia[9] = GameObject.FindGameObjectWithTag("Player_IA_9");
		array_players_ia[10] = GameObject.FindGameObjectWithTag("Player_IA_10");
		if (VariablesGlobales.modo_juego == "VUELTA_RAPIDA") {
			gameObject.SetActive(false);
		} else {
			// Same length as array_players_ia, so index i in both arrays refers to the same car.
			array_script_control_monoplaza_ia = (ControlMonoplazaIA[])(new UnityScript.Lang.Array(11)).ToBuiltin(typeof(ControlMonoplazaIA));
			for (int i = 0; i < array_script_control_monoplaza_ia.Length; i++) {
				array_script_control_monoplaza_ia[i] = (ControlMonoplazaIA)array_players_ia[i].GetComponent(typeof(ControlMonoplazaIA));
			}
		}
	}

	public virtual void LateUpdate() {
		// 5000 and 100 are sentinels. Any real distance below 5000 replaces the first, and an
		// index still at 100 means no car qualified.
		distancia_monoplaza_mas_cercano = 5000;
		distancia_auxiliar = distancia_monoplaza_mas_cercano;
		indice_array_monoplaza_mas_cercano = 100;
		for (int i = 0; i < array_players_ia.Length; i++) {
			distancia_auxiliar = array_script_control_monoplaza_ia[i].GetDistanciaAlPlayer();
			if (!(distancia_auxiliar < distancia_monoplaza_mas_cercano)) {
				continue;
			}
			// A car closer than the current best is accepted only if its z in the player's local
			// space is at least 10, meaning it is in front of the player.
			posicion_relativa_al_player = player.transform.InverseTransformPoint(array_players_ia[i].transform.position);
			if (posicion_relativa_al_player.z < 10) {
				continue;
			}
			distancia_monoplaza_mas_cercano = distancia_auxiliar;
			indice_array_monoplaza_mas_cercano = i;
		}
		// The label is hidden when no car qualified, when the nearest car is farther than 80, or
		// when it is closer than 5. The negated >= also hides a NaN distance. For example, 30
		// shows the label and 90 hides it.
		if (indice_array_monoplaza_mas_cercano == 100 || distancia_monoplaza_mas_cercano > 80 || !(distancia_monoplaza_mas_cercano >= 5)) {
			guitext_nombre_piloto.gameObject.SetActive(false);
			guitexture_fondo.gameObject.SetActive(false);
		} else {
			ControlAlphaGUI(distancia_monoplaza_mas_cercano);
			guitext_nombre_piloto.gameObject.SetActive(true);
			guitexture_fondo.gameObject.SetActive(true);
			Vector2 posicion_fondo;
			Vector3 posicion_monoplaza = array_players_ia[indice_array_monoplaza_mas_cercano].transform.position;
			// The horizontal screen position comes from the car itself. The vertical one is
			// projected from a point 3 units above the car, so the label sits over it.
			float pantalla_x = camara_exterior.WorldToScreenPoint(posicion_monoplaza).x;
			Rect inset_x = guitexture_fondo.guiTexture.pixelInset;
			inset_x.x = pantalla_x;
			guitexture_fondo.guiTexture.pixelInset = inset_x;
			float pantalla_y = camara_exterior.WorldToScreenPoint(new Vector3(posicion_monoplaza.x, posicion_monoplaza.y + 3, posicion_monoplaza.z)).y;
			Rect inset_y = guitexture_fondo.guiTexture.pixelInset;
			inset_y.y = pantalla_y;
			guitexture_fondo.guiTexture.pixelInset = inset_y;
			Rect inset_actual = guitexture_fondo.guiTexture.pixelInset;
			// Lerping at 0.95 toward a point half a width to the left shifts the background left
			// by 95% of half its width, nearly centring it. Example: x 400 and width 100 give
			// 352.5.
			posicion_fondo = Vector2.Lerp(new Vector2(inset_actual.x, inset_actual.y), new Vector2(inset_actual.x - inset_actual.width / 2, inset_actual.y), smooth);
			Rect inset_suavizado_x = guitexture_fondo.guiTexture.pixelInset;
			inset_suavizado_x.x = posicion_fondo.x;
			guitexture_fondo.guiTexture.pixelInset = inset_suavizado_x;
			Rect inset_suavizado_y = guitexture_fondo.guiTexture.pixelInset;
			inset_suavizado_y.y = posicion_fondo.y;
			guitexture_fondo.guiTexture.pixelInset = inset_suavizado_y;
			// The text offset eases toward the centre of the background rect.
			guitext_nombre_piloto.guiText.pixelOffset = Vector2.Lerp(guitext_nombre_piloto.guiText.pixelOffset, new Vector2(guitexture_fondo.guiTexture.pixelInset.x + guitexture_fondo.guiTexture.pixelInset.width / 2, guitexture_fondo.guiTexture.pixelInset.y + guitexture_fondo.guiTexture.pixelInset.height / 2), smooth);
		}
	}

	public virtual void ControlAlphaGUI(float distancia) {
		// Alpha falls linearly with distance as (60 − d) × 0.05. For example, d = 20 gives 2, d =
		// 50 gives 0.5, d = 60 gives 0 and d = 70 gives −0.5.
		float alpha = (60 - distancia) * 0.5f / 10f;
		Color color_texto = guitext_nombre_piloto.color;
		color_texto.a = alpha;
		guitext_nombre_piloto.color = color_texto;
		Color color_fondo = guitexture_fondo.color;
		color_fondo.a = guitext_nombre_piloto.color.a;
		guitexture_fondo.color = color_fondo;
		// Reads indice_array_monoplaza_mas_cercano, which LateUpdate sets before calling this
		// method.
		guitext_nombre_piloto.text = array_script_control_monoplaza_ia[indice_array_monoplaza_mas_cercano].GetNombrePiloto();
	}
}
