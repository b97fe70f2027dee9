/*
 * Race options screen for lap count and difficulty. Awake reads both from PlayerPrefs, defaulting
 * to 1 lap and "Easy", and marks the active choice. Update flags the button a touch began on. Once
 * no finger is down, it applies that choice, clears the flag, plays the sound and refreshes the
 * markers through MostrarSimboloBotonesActivos. Choices live only in fields until the save button
 * writes them back under the same keys and returns to MENU_OPTIONS through CargarEscena.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class EscenaOpcionesCarrera : MonoBehaviour {

	/// <summary>
	/// Each button has a pending-press flag: it is set when a touch begins on the button and
	/// cleared when the press is handled after all fingers lift.
	/// </summary>
	bool boton_1_vuelta_pulsado;
	bool boton_3_vuelta_pulsado;
	bool boton_5_vuelta_pulsado;
	bool boton_10_vuelta_pulsado;
	
	bool boton_dificultad_easy_pulsado;
	bool boton_dificultad_medium_pulsado;
	bool boton_dificultad_hard_pulsado;

	public GUITexture boton_1_vuelta;
	public GUITexture boton_3_vuelta;
	public GUITexture boton_5_vuelta;
	public GUITexture boton_10_vuelta;

	public GUITexture boton_dificultad_easy;
	public GUITexture boton_dificultad_medium;
	public GUITexture boton_dificultad_hard;

	public GUITexture simbolo_activo_1_vuelta;
	public GUITexture simbolo_activo_3_vuelta;
	public GUITexture simbolo_activo_5_vuelta;
	public GUITexture simbolo_activo_10_vuelta;

	public GUITexture simbolo_activo_easy;
	public GUITexture simbolo_activo_medium;
	public GUITexture simbolo_activo_hard;


	bool boton_guardar_configuracion_pulsado;
	public GUITexture boton_guardar_configuracion;
	public GUIText guitext_boton_guardar_configuracion;

	public GUIText titulo;

	public GUIText guitext_dificultad;
	public GUIText guitext_numero_vueltas;

	AudioSource efecto_sonido_boton;

	Vector2 input_position;

	bool cargando_escena = false;

	/// <summary>
	/// This is the current, unsaved selection; it must use the exact strings and values that
	/// MostrarSimboloBotonesActivos tests for.
	/// </summary>
	string dificultad_seleccionada;
	int numero_vueltas_seleccionadas;
	
	void Awake ()
	{
		// These keys must match the ones written by the save branch. A stored lap count or
		// difficulty outside the tested values makes no marker branch run.
		numero_vueltas_seleccionadas = PlayerPrefs.GetInt("NumeroVueltasCarreras", 1);
		dificultad_seleccionada = PlayerPrefs.GetString("Dificultad", "Easy");

		MostrarSimboloBotonesActivos ();

		AjustarGUI ();

		efecto_sonido_boton = GetComponent(typeof(AudioSource)) as AudioSource;
	}

	void Update ()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);

			if(touch.phase == TouchPhase.Began)
			{
				input_position = touch.position;
				
				// The else-if order sets at most one flag per touch, and a touch outside every
				// button sets none.
				if(boton_1_vuelta.HitTest(input_position))
				{
					boton_1_vuelta_pulsado = true;
				}
				else
				if(boton_3_vuelta.HitTest(input_position))
				{
					boton_3_vuelta_pulsado = true;
				}
				else
				if(boton_5_vuelta.HitTest(input_position))
				{
					boton_5_vuelta_pulsado = true;
				}
				else
				if(boton_10_vuelta.HitTest(input_position))
				{
					boton_10_vuelta_pulsado = true;
				}
				else
				if(boton_dificultad_easy.HitTest(input_position))
				{
					boton_dificultad_easy_pulsado = true;
				}
				else
				if(boton_dificultad_medium.HitTest(input_position))
				{
					boton_dificultad_medium_pulsado = true;
				}
				else
				if(boton_dificultad_hard.HitTest(input_position))
				{
					boton_dificultad_hard_pulsado = true;
				}
				else
				if(boton_guardar_configuracion.HitTest(input_position))
				{
					boton_guardar_configuracion_pulsado = true;
				}
			}
		}

		//Detectamos lanzar el resto de las escenas//
		
		// If no touches are detected
		if(Input.touchCount == 0)		
		{
			
			// Only one pending press is handled per touch-free frame, in this order. If two
			// fingers pressed different buttons, the other flag is handled on the next frame with
			// no touches.
			if(boton_1_vuelta_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

				boton_1_vuelta_pulsado = false;

				numero_vueltas_seleccionadas = 1;

				MostrarSimboloBotonesActivos ();
			}
			else
			if(boton_3_vuelta_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

				boton_3_vuelta_pulsado = false;
				
				// Tapping 3 laps sets the flag when the touch starts; on release this stores 3,
				// and the redraw enables only simbolo_activo_3_vuelta.
				numero_vueltas_seleccionadas = 3;
				
				MostrarSimboloBotonesActivos ();
			}
			else
			if(boton_5_vuelta_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

				boton_5_vuelta_pulsado = false;
				
				numero_vueltas_seleccionadas = 5;
				
				MostrarSimboloBotonesActivos ();
			}
			else
			if(boton_10_vuelta_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
				
				boton_10_vuelta_pulsado = false;
				
				numero_vueltas_seleccionadas = 10;
				
				MostrarSimboloBotonesActivos ();
			}
			else
			if(boton_dificultad_easy_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
				
				boton_dificultad_easy_pulsado = false;
				
				dificultad_seleccionada = "Easy";
				
				MostrarSimboloBotonesActivos ();
			}
			else
			if(boton_dificultad_medium_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
				
				boton_dificultad_medium_pulsado = false;
				
				dificultad_seleccionada = "Medium";
				
				MostrarSimboloBotonesActivos ();
			}
			else
			if(boton_dificultad_hard_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
				
				boton_dificultad_hard_pulsado = false;
				
				dificultad_seleccionada = "Hard";
				
				MostrarSimboloBotonesActivos ();
			}
			else
			if(boton_guardar_configuracion_pulsado)
			{
				// The save press plays no sound here; CargarEscena plays it and waits before
				// leaving.
				boton_guardar_configuracion_pulsado = false;

				// Edits made since Awake reach PlayerPrefs only at this point.
				PlayerPrefs.SetString("Dificultad", dificultad_seleccionada);
				PlayerPrefs.SetInt("NumeroVueltasCarreras", numero_vueltas_seleccionadas);

				StartCoroutine (CargarEscena ("MENU_OPTIONS"));
			}
		}
	}

	public void AjustarGUI()
	{
		titulo.text = TextoJuego.opciones_carrera;
		guitext_dificultad.text = TextoJuego.dificultad;
		guitext_numero_vueltas.text = TextoJuego.numero_vueltas;

		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
	}

	/// <summary>
	/// Each block enables the marker for the current value and disables the rest, so one marker
	/// stays on. A value matching no branch, such as 2 laps, leaves every marker as it was.
	/// </summary>
	public void MostrarSimboloBotonesActivos()
	{
		//Número de vueltas//

		if(numero_vueltas_seleccionadas == 1)
		{
			simbolo_activo_1_vuelta.enabled = true;

			simbolo_activo_3_vuelta.enabled = false;
			simbolo_activo_5_vuelta.enabled = false;
			simbolo_activo_10_vuelta.enabled = false;
		}
		else
		if(numero_vueltas_seleccionadas == 3)
		{
			simbolo_activo_3_vuelta.enabled = true;

			simbolo_activo_1_vuelta.enabled = false;
			simbolo_activo_5_vuelta.enabled = false;
			simbolo_activo_10_vuelta.enabled = false;
		}
		else
		if(numero_vueltas_seleccionadas == 5)
		{
			simbolo_activo_5_vuelta.enabled = true;
			
			simbolo_activo_1_vuelta.enabled = false;
			simbolo_activo_3_vuelta.enabled = false;
			simbolo_activo_10_vuelta.enabled = false;
		}
		else
		if(numero_vueltas_seleccionadas == 10)
		{
			simbolo_activo_10_vuelta.enabled = true;
			
			simbolo_activo_1_vuelta.enabled = false;
			simbolo_activo_3_vuelta.enabled = false;
			simbolo_activo_5_vuelta.enabled = false;
		}
		
		//Dificultad//
		
		if(dificultad_seleccionada == "Easy")
		{
			simbolo_activo_easy.enabled = true;
			
			simbolo_activo_medium.enabled = false;
			simbolo_activo_hard.enabled = false;
		}
		else
		if(dificultad_seleccionada == "Medium")
		{
			simbolo_activo_medium.enabled = true;
			
			simbolo_activo_easy.enabled = false;
			simbolo_activo_hard.enabled = false;
		}
		else
		if(dificultad_seleccionada == "Hard")
		{
			simbolo_activo_hard.enabled = true;
			
			simbolo_activo_easy.enabled = false;
			simbolo_activo_medium.enabled = false;
		}

	}

	/// <summary>
	/// Started from Update; the cargando_escena check makes later starts do nothing, so the scene
	/// loads once even if save is pressed again during the wait.
	/// </summary>
	public IEnumerator CargarEscena (string escena)
	{
		//Solo lanzamos la escena una vez//	
		
		if(!cargando_escena)
		{
			cargando_escena = true;
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
			
			// Waits for the length of the clip so the sound finishes before the scene changes.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			Application.LoadLevel (escena);
		}
		
	}
}
