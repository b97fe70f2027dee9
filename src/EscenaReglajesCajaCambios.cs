/*
 * Gearbox setup screen where six sliders set each gear's top speed, within limits from
 * ReglajesCoche for the chosen car type. Awake loads the defaults, sizes the GUI skin from the
 * screen, then lays values saved in PlayerPrefs over the defaults. OnGUI draws the sliders and
 * writes them back into the array every frame, while Update watches touch releases on two
 * GUITexture buttons. Saving writes the six values and moves on after the click sound. Restoring
 * only swaps the defaults back into the array and writes nothing.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class EscenaReglajesCajaCambios : MonoBehaviour
{
	/// <summary>
	/// Awake and the restore button load defaults only for Formula_1 and Rally.
	/// </summary>
	public TipoReglajes tipo_reglajes;
	
	/// <summary>
	/// Top speed per gear, with index 0 to 5 matching the PlayerPrefs keys Marcha_1 to Marcha_6.
	/// </summary>
	private float[] array_velocidad_maxima_marchas;
	/// <summary>
	/// Slider limits in pairs: gear index n uses [2n] as its minimum and [2n+1] as its maximum, so
	/// twelve entries are read. For example, gear 3 (index 2) uses [4] and [5].
	/// </summary>
	private float[] array_reglajes;
	
	private float ancho_area;
	private float alto_area;
	private float pos_x_area;
	private float pos_y_area;
	
	public GUISkin mi_skin;
	
	private bool boton_guardar_configuracion_pulsado = false;
	public GUITexture boton_guardar_configuracion;
	public GUIText guitext_boton_guardar_configuracion;
	
	private bool boton_restaurar_reglajes_pulsado = false;
	public GUITexture boton_restaurar_reglajes;
	
	public GUIText titulo;
	
	private AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	
	private bool cargando_escena = false;
	
	public virtual void  Awake ()
	{
		efecto_sonido_boton = (AudioSource) GetComponent(typeof(AudioSource));
		if(tipo_reglajes == TipoReglajes.Formula_1)
		{
			array_velocidad_maxima_marchas = (System.Single[]) new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_formula_1).ToBuiltin(typeof(System.Single));
			array_reglajes = (System.Single[]) new UnityScript.Lang.Array(ReglajesCoche.array_reglajes_formula_1).ToBuiltin(typeof(System.Single));
		}
		else if(tipo_reglajes == TipoReglajes.Rally)
		{
			array_velocidad_maxima_marchas = (System.Single[]) new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_rally).ToBuiltin(typeof(System.Single));
			array_reglajes = (System.Single[]) new UnityScript.Lang.Array(ReglajesCoche.array_reglajes_rally).ToBuiltin(typeof(System.Single));
		}
		
		// Layout sizes come from Screen once, here. Only the label font size is reapplied later,
		// in each OnGUI call.
		EstablecerParametrosOnGUI();
		AjustarGUI();
		
		//CARGAMOS LA CONFIGURACIÓN GUARDADA
		array_velocidad_maxima_marchas[0] = PlayerPrefs.GetFloat("Marcha_1",array_velocidad_maxima_marchas[0]);
		// Each saved speed falls back to the default loaded above, so a first run shows the
		// defaults. These are the same keys the save button writes.
		array_velocidad_maxima_marchas[1] = PlayerPrefs.GetFloat("Marcha_2",array_velocidad_maxima_marchas[1]);
		array_velocidad_maxima_marchas[2] = PlayerPrefs.GetFloat("Marcha_3",array_velocidad_maxima_marchas[2]);
		array_velocidad_maxima_marchas[3] = PlayerPrefs.GetFloat("Marcha_4",array_velocidad_maxima_marchas[3]);
		array_velocidad_maxima_marchas[4] = PlayerPrefs.GetFloat("Marcha_5",array_velocidad_maxima_marchas[4]);
		array_velocidad_maxima_marchas[5] = PlayerPrefs.GetFloat("Marcha_6",array_velocidad_maxima_marchas[5]);
	}
	 
	 public virtual void  Update ()
	{
		// A button counts only when a touch ends over it. Within one touch, save is tested first,
		// so a point over both buttons counts as save.
		for(int i = 0; i < Input.touchCount; ++i)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				input_position = Input.GetTouch(i).position;
				if(boton_guardar_configuracion.HitTest(input_position))
				{
					boton_guardar_configuracion_pulsado = true;
				}
				else if(boton_restaurar_reglajes.HitTest(input_position))
				{
					boton_restaurar_reglajes_pulsado = true;
				}
			}
		}
		// Actions wait until no finger is on the screen. The flags carry over frames until then.
		if(Input.touchCount == 0)
		{
			if(boton_guardar_configuracion_pulsado == true)
			{
				// Clearing the flag first makes the save run once. The current slider values, not
				// the loaded ones, are the ones stored.
				boton_guardar_configuracion_pulsado = false;
				
				PlayerPrefs.SetFloat("Marcha_1",array_velocidad_maxima_marchas[0]);
				PlayerPrefs.SetFloat("Marcha_2",array_velocidad_maxima_marchas[1]);
				PlayerPrefs.SetFloat("Marcha_3",array_velocidad_maxima_marchas[2]);
				PlayerPrefs.SetFloat("Marcha_4",array_velocidad_maxima_marchas[3]);
				PlayerPrefs.SetFloat("Marcha_5",array_velocidad_maxima_marchas[4]);
				PlayerPrefs.SetFloat("Marcha_6",array_velocidad_maxima_marchas[5]);
				
				// The click sound for saving is played inside CargarEscena, which is why no sound
				// is played here.
				StartCoroutine_Auto(CargarEscena("MENU_OPTIONS"));
			}
			else if(boton_restaurar_reglajes_pulsado == true)
			{
				// Only the in-memory speeds are replaced. PlayerPrefs keeps the old values until
				// save is pressed.
				efecto_sonido_boton.PlayOneShot (efecto_sonido_boton.clip,1);
				boton_restaurar_reglajes_pulsado = false;
				if(tipo_reglajes == TipoReglajes.Formula_1)
					array_velocidad_maxima_marchas = (System.Single[]) new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_formula_1).ToBuiltin(typeof(System.Single));
				else if(tipo_reglajes == TipoReglajes.Rally)
					array_velocidad_maxima_marchas = (System.Single[]) new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_rally).ToBuiltin(typeof(System.Single));
			}
		}
	}
	
	public virtual void  OnGUI ()
	{
		GUI.skin = mi_skin;
		// Integer division, so a 1280-pixel-wide screen gives size 32.
		mi_skin.label.fontSize = Screen.width / 40;
		GUILayout.BeginArea (new Rect (pos_x_area, pos_y_area, ancho_area, alto_area));
		GUILayout.BeginVertical ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label(TextoJuego.marcha + " 1");
		// The label shows the floored value, so 123.9 reads as 123 Km/h. The same pattern repeats
		// for the other five gears.
		array_velocidad_maxima_marchas[0] = GUILayout.HorizontalSlider (array_velocidad_maxima_marchas[0], array_reglajes[0],  array_reglajes[1]);
		GUILayout.Label(Mathf.FloorToInt( array_velocidad_maxima_marchas[0]).ToString() + " Km/h");
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label(TextoJuego.marcha + " 2");
		array_velocidad_maxima_marchas[1] = GUILayout.HorizontalSlider (array_velocidad_maxima_marchas[1], array_reglajes[2],  array_reglajes[3]);
		GUILayout.Label(Mathf.FloorToInt( array_velocidad_maxima_marchas[1]).ToString() + " Km/h");
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label(TextoJuego.marcha + " 3");
		array_velocidad_maxima_marchas[2] = GUILayout.HorizontalSlider (array_velocidad_maxima_marchas[2], array_reglajes[4],  array_reglajes[5]);
		GUILayout.Label(Mathf.FloorToInt( array_velocidad_maxima_marchas[2]).ToString() + " Km/h");
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label(TextoJuego.marcha + " 4");
		array_velocidad_maxima_marchas[3] = GUILayout.HorizontalSlider (array_velocidad_maxima_marchas[3], array_reglajes[6],  array_reglajes[7]);
		GUILayout.Label(Mathf.FloorToInt( array_velocidad_maxima_marchas[3]).ToString() + " Km/h");
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label(TextoJuego.marcha + " 5");
		array_velocidad_maxima_marchas[4] = GUILayout.HorizontalSlider (array_velocidad_maxima_marchas[4], array_reglajes[8],  array_reglajes[9]);
		GUILayout.Label(Mathf.FloorToInt( array_velocidad_maxima_marchas[4]).ToString() + " Km/h");
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label(TextoJuego.marcha + " 6");
		array_velocidad_maxima_marchas[5] = GUILayout.HorizontalSlider (array_velocidad_maxima_marchas[5], array_reglajes[10],  array_reglajes[11]);
		GUILayout.Label(Mathf.FloorToInt( array_velocidad_maxima_marchas[5]).ToString() + " Km/h");
		GUILayout.EndHorizontal ();
		
		// Text colour is put back to white at the end of every GUI pass.
		mi_skin.label.normal.textColor = Color.white;
		
		GUILayout.Space(Screen.height*0.05f);
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}
	
	public virtual void  EstablecerParametrosOnGUI ()
	{
		mi_skin.label.alignment = TextAnchor.MiddleCenter;
		mi_skin.label.normal.textColor = Color.white;
		mi_skin.label.fontSize = Screen.width / 40;
		mi_skin.label.fixedWidth = Screen.width * 0.15f;
		
		// For a 1280x720 screen: the area is 1152 wide and 640 tall (width/2, not height), placed
		// at (128, 180). Sliders are 576 wide, and slider and thumb are 42 pixels (1280/30 in
		// integer division).
		ancho_area = Screen.width * 0.9f;
		alto_area = Screen.width / 2;
		pos_x_area = Screen.width * 0.1f;
		pos_y_area = Screen.height * 0.25f;
		
		mi_skin.horizontalSlider.fixedWidth = ancho_area * 0.5f;
		mi_skin.horizontalSlider.fixedHeight = Screen.width / 30;
		mi_skin.horizontalSliderThumb.fixedHeight = Screen.width / 30;
		mi_skin.horizontalSliderThumb.fixedWidth = Screen.width / 30;
	}
	
	public virtual void  AjustarGUI ()
	{
		titulo.text = TextoJuego.reglajes_caja_cambios;
		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
	}
	
	/// <summary>
	/// The click plays first and the load waits for the clip's length so the sound is heard.
	/// cargando_escena is never cleared here, so only the first call loads a scene.
	/// </summary>
	public virtual IEnumerator CargarEscena (System.String escena)
	{
		if (!cargando_escena) {
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot (efecto_sonido_boton.clip,1);
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			Application.LoadLevel (escena);
		}
	}
}
