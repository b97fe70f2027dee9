/*
 * Options menu that routes to four sub-screens. Update records which GUITexture a new touch began
 * on. Once every finger is lifted, it hands the matching scene name to CargarEscena, which plays
 * the button sound, waits for it to finish, then loads that scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class EscenaOpciones : MonoBehaviour {

	public GUITexture boton_control_settings;
	public GUITexture boton_options_racing;
	public GUITexture boton_reglajes_caja_cambios;
	public GUITexture boton_configuracion_parrilla;
	bool boton_control_settings_pulsado;
	bool boton_options_racing_pulsado;
	bool boton_reglajes_caja_cambios_pulsado;
	bool boton_configuracion_parrilla_pulsado;

	public GUIText titulo;

	AudioSource efecto_sonido_boton;

	Vector2 input_position;

	bool cargando_escena = false;
	
	void Awake ()
	{
		AjustesGUI ();
		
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
				
				// Only this button also checks activeSelf, so deactivating its GameObject disables
				// it. The else-if chain means one touch marks at most one button.
				if(boton_control_settings.HitTest(input_position) && boton_control_settings.gameObject.activeSelf)
				{
					boton_control_settings_pulsado = true;
				}
				else
				if(boton_options_racing.HitTest(input_position))
				{
					boton_options_racing_pulsado = true;
				}
				else
				if(boton_reglajes_caja_cambios.HitTest(input_position))
				{
					boton_reglajes_caja_cambios_pulsado = true;
				}
				else
				if(boton_configuracion_parrilla.HitTest(input_position))
				{
					boton_configuracion_parrilla_pulsado = true;
				}
			}
		}

		//Detectamos lanzar el resto de las escenas//
		
		// If no touches are detected
		if(Input.touchCount == 0)		
		{
			
			// These flags are never cleared, so while one is set CargarEscena is started on every
			// frame with no touches. The cargando_escena guard lets only the first start act.
			if(boton_control_settings_pulsado)
			{
				StartCoroutine (CargarEscena ("MENU_OPTIONS_CONTROL_SETTINGS"));
			}
			else
			if(boton_options_racing_pulsado)
			{
				StartCoroutine (CargarEscena ("MENU_OPTIONS_RACING"));
			}
			else
			if(boton_reglajes_caja_cambios_pulsado)
			{
				StartCoroutine (CargarEscena ("ESCENA_REGLAJES_CAJA_CAMBIOS"));
			}
			else
			if(boton_configuracion_parrilla_pulsado)
			{
				StartCoroutine (CargarEscena ("ESCENA_CONFIGURACION_PARRILLA"));
			}
			
		}
	}

	public void AjustesGUI()
	{
		titulo.text = TextoJuego.opciones;
	}

	public IEnumerator CargarEscena (string escena)
	{
		//Solo lanzamos la escena una vez//	
		
		if(!cargando_escena)
		{
			cargando_escena = true;
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
			
			// Waiting for the clip's length lets the sound finish before the scene is replaced.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			Application.LoadLevel (escena);
		}
		
	}
}
