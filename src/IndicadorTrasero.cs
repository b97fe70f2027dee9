/*
 * Shows an arrow and a distance for the nearest AI car behind the player. Start gathers eleven
 * cars by the tags Player_IA_0 to Player_IA_10 and deactivates the object in VUELTA_RAPIDA mode.
 * Each Update looks for the closest car whose position in the player's local frame has negative z,
 * and shows the indicator only for distances from 8 to 100. The arrow's x comes from the car's
 * position on the exterior camera, mirrored across the screen and clamped.
 */
using System;
using UnityEngine;

[Serializable]
public class IndicadorTrasero : MonoBehaviour
{
	public GUIText guitext_distancia;

	public GUITexture guitexture_flecha;

	private float separacion_gui;

	private GameObject player;

	private Vector3 posicion_relativa_al_player;

	private GameObject[] array_players_ia;

	private float distancia_monoplaza_mas_cercano;

	private float distancia_auxiliar;

	private int indice_array_monoplaza_mas_cercano;

	private Camera camara_exterior;

	private CambioCamara script_cambio_camara;

	public virtual void Awake()
	{
		camara_exterior = (Camera)GameObject.Find("ObjetoCamaraExterior").GetComponent(typeof(Camera));
	}

	public virtual void Start()
	{
		script_cambio_camara = (CambioCamara)GameObject.Find("GameLogic").GetComponent(typeof(CambioCamara));
		// Gap between arrow and text, 4% of screen width: 51.2 pixels on a 1280-wide screen.
		separacion_gui = Screen.width * 0.04f;
		player = GameObject.FindGameObjectWithTag("Player");
		// Update reads each entry's transform, so every one of the eleven tags must match an
		// object.
		array_players_ia = new GameObject[11];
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
		if (VariablesGlobales.modo_juego == "VUELTA_RAPIDA")
		{
			gameObject.SetActive(false);
		}
	}

	public virtual void Update()
	{
		// 5000 means no car found yet, and 100 is an index no car can have, since valid indices
		// are 0 to 10.
		distancia_monoplaza_mas_cercano = 5000f;
		distancia_auxiliar = distancia_monoplaza_mas_cercano;
		indice_array_monoplaza_mas_cercano = 100;
		for (int i = 0; i < array_players_ia.Length; i++)
		{
			distancia_auxiliar = Vector3.Distance(player.transform.position, array_players_ia[i].transform.position);
			if (!(distancia_auxiliar >= distancia_monoplaza_mas_cercano))
			{
				posicion_relativa_al_player = player.transform.InverseTransformPoint(array_players_ia[i].transform.position);
				// Only cars behind the player count; a closer car ahead is ignored.
				if (!(posicion_relativa_al_player.z >= 0f))
				{
					distancia_monoplaza_mas_cercano = distancia_auxiliar;
					indice_array_monoplaza_mas_cercano = i;
				}
			}
		}
		// Hidden when no car is behind, when the nearest is farther than 100, or when it is closer
		// than 8.
		if (indice_array_monoplaza_mas_cercano == 100 || distancia_monoplaza_mas_cercano > 100f || !(distancia_monoplaza_mas_cercano >= 8f))
		{
			guitexture_flecha.gameObject.SetActive(false);
			guitext_distancia.gameObject.SetActive(false);
			return;
		}
		guitexture_flecha.gameObject.SetActive(true);
		guitext_distancia.gameObject.SetActive(true);
		// Rect is a struct, so each step copies pixelInset, edits it and writes it back. E.g. on a
		// 1280-wide screen a car at x 300 gives 980, which is then clamped to between 0 and the
		// width minus three arrow widths.
		float x = camara_exterior.WorldToScreenPoint(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position).x;
		Rect pixelInset = guitexture_flecha.guiTexture.pixelInset;
		pixelInset.x = x;
		guitexture_flecha.guiTexture.pixelInset = pixelInset;
		pixelInset = guitexture_flecha.guiTexture.pixelInset;
		pixelInset.x = Screen.width - guitexture_flecha.guiTexture.pixelInset.x;
		guitexture_flecha.guiTexture.pixelInset = pixelInset;
		pixelInset = guitexture_flecha.guiTexture.pixelInset;
		pixelInset.x = Mathf.Clamp(guitexture_flecha.guiTexture.pixelInset.x, 0f, Screen.width - 3f * guitexture_flecha.guiTexture.pixelInset.width);
		guitexture_flecha.guiTexture.pixelInset = pixelInset;
		Vector2 pixelOffset = guitext_distancia.guiText.pixelOffset;
		pixelOffset.x = guitexture_flecha.guiTexture.pixelInset.x + separacion_gui;
		guitext_distancia.guiText.pixelOffset = pixelOffset;
		// The text is the distance minus 6, rounded down: 23.7 shows 17.
		guitext_distancia.guiText.text = Mathf.FloorToInt(distancia_monoplaza_mas_cercano - 6f).ToString();
	}
}
