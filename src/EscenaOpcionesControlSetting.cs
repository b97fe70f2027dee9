/*
 * Control-mode screen choosing among four stored names: "Botones_0", "Botones_1", "Volante" and
 * "Acelerometro". Awake loads the saved name from the PlayerPrefs key "Control", defaulting to
 * "Botones_0", then fills the labels, the active-marker icons and the description. Update flags
 * the button a touch began on. Once no finger is down, it stores the new name and refreshes
 * EstablecerTextoInfo and MostrarSimboloBotonesActivos. The save button writes the name back and
 * returns to MENU_OPTIONS through CargarEscena.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class EscenaOpcionesControlSetting : MonoBehaviour {

	public GUITexture boton_control_botones_0;
	public GUITexture boton_control_botones_1;
	public GUITexture boton_control_volante_joystick;
	public GUITexture boton_control_acelerometro;
	bool boton_control_botones_0_pulsado;
	bool boton_control_botones_1_pulsado;
	bool boton_control_volante_joystick_pulsado;
	bool boton_control_acelerometro_pulsado;
	
	bool boton_guardar_configuracion_pulsado;
	public GUIText guitext_boton_guardar_configuracion;
	public GUITexture boton_guardar_configuracion;

	public GUITexture simbolo_activo_buttons_0;
	public GUITexture simbolo_activo_buttons_1;
	public GUITexture simbolo_activo_joystick;
	public GUITexture simbolo_activo_accelerometer;

	public GUIText info_control;
	public GUIText titulo;

	AudioSource efecto_sonido_boton;

	Vector2 input_position;

	bool cargando_escena = false;
	/// <summary>
	/// Holds one of the four mode names; every branch in this class compares against those exact
	/// strings.
	/// </summary>
	string control_seleccionado;
	
	void Awake ()
	{
		control_seleccionado = PlayerPrefs.GetString("Control", "Botones_0");

		// Shows the raw stored name first, so an unrecognised value stays visible:
		// EstablecerTextoInfo then overwrites the label only for the four known names.
		info_control.text = control_seleccionado;

		AjustarGUI ();

		MostrarSimboloBotonesActivos();

		EstablecerTextoInfo ();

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
				
				if(boton_control_botones_0.HitTest(input_position))
				{
					boton_control_botones_0_pulsado = true;
				}
				else
				if(boton_control_botones_1.HitTest(input_position))
				{
					boton_control_botones_1_pulsado = true;
				}
				else
				if(boton_control_volante_joystick.HitTest(input_position))
				{
					boton_control_volante_joystick_pulsado = true;
				}
				else
				if(boton_control_acelerometro.HitTest(input_position))
				{
					boton_control_acelerometro_pulsado = true;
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
			
			// Handles one pending press per touch-free frame in this order, then clears its flag
			// so the same tap is not applied twice.
			if(boton_control_botones_0_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

				boton_control_botones_0_pulsado = false;

				control_seleccionado = "Botones_0";

				EstablecerTextoInfo ();
				MostrarSimboloBotonesActivos();
			}
			else
			if(boton_control_botones_1_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

				boton_control_botones_1_pulsado = false;
				
				control_seleccionado = "Botones_1";
				
				EstablecerTextoInfo ();
				MostrarSimboloBotonesActivos();
			}
			else
			if(boton_control_volante_joystick_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

				boton_control_volante_joystick_pulsado = false;

				// The joystick button stores "Volante", the name that EstablecerTextoInfo and
				// MostrarSimboloBotonesActivos test for.
				control_seleccionado = "Volante";

				EstablecerTextoInfo ();
				MostrarSimboloBotonesActivos();
			}
			else
			if(boton_control_acelerometro_pulsado)
			{
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

				boton_control_acelerometro_pulsado = false;
				
				control_seleccionado = "Acelerometro";

				EstablecerTextoInfo ();
				MostrarSimboloBotonesActivos();
			}
			else
			if(boton_guardar_configuracion_pulsado)
			{
				boton_guardar_configuracion_pulsado = false;

				// Only here does the choice reach PlayerPrefs; the label and markers change before
				// then without saving.
				PlayerPrefs.SetString("Control", control_seleccionado);

				StartCoroutine (CargarEscena ("MENU_OPTIONS"));
			}
		}
	}

	/// <summary>
	/// Maps the stored name to a display string; for example, "Botones_1" gives "Buttons mode 2 -
	/// Accelerator Auto". An unknown name leaves the label as it was.
	/// </summary>
	public void EstablecerTextoInfo()
	{
		if(control_seleccionado == "Botones_0")
		{
			info_control.text = "Buttons mode 1 - Accelerator Manual";
		}
		else
		if(control_seleccionado == "Botones_1")
		{
			info_control.text = "Buttons mode 2 - Accelerator Auto";
		}
		else
		if(control_seleccionado == "Volante")
		{
			info_control.text = "Steering Wheel";
		}
		else
		if(control_seleccionado == "Acelerometro")
		{
			info_control.text = "Accelerometer";
		}
	}

	public void AjustarGUI()
	{
		titulo.text = TextoJuego.ajustes_control;
		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
	}

	/// <summary>
	/// Enables the marker for the current name and disables the other three; the joystick marker
	/// stands for "Volante". An unknown name changes nothing.
	/// </summary>
	public void MostrarSimboloBotonesActivos()
	{
		if(control_seleccionado == "Botones_0")
		{
			simbolo_activo_buttons_0.enabled = true;
			
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = false;
		}
		else
		if(control_seleccionado == "Botones_1")
		{
			simbolo_activo_buttons_1.enabled = true;
			
			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = false;
		}
		else
		if(control_seleccionado == "Volante")
		{
			simbolo_activo_joystick.enabled = true;
			
			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_accelerometer.enabled = false;
		}
		else
		if(control_seleccionado == "Acelerometro")
		{
			simbolo_activo_accelerometer.enabled = true;

			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = false;
		}
		
	}

	/// <summary>
	/// The guard means only the first start plays the sound, waits for it and loads the scene;
	/// later starts finish at once.
	/// </summary>
	public IEnumerator CargarEscena (string escena)
	{
		//Solo lanzamos la escena una vez//	
		
		if(!cargando_escena)
		{
			cargando_escena = true;
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
			
			// The wait matches the clip length, so the sound is heard before the scene is
			// replaced.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			Application.LoadLevel (escena);
		}
		
	}
}
