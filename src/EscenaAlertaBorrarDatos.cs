/*
 * Confirmation screen for starting a new world championship. Awake fills the title and button
 * labels from TextoJuego. Update records which button a new touch lands on and acts once all
 * fingers are lifted. Yes resets the championship, sets the game mode and loads the car setup
 * scene, while No returns to the main menu. In both cases CargarEscena plays the button sound,
 * shows the loading overlay and waits for the length of the clip before loading.
 */
using System;
using UnityEngine;

[Serializable]
public class EscenaAlertaBorrarDatos : MonoBehaviour
{
	public GUITexture boton_yes;
	public GUITexture boton_not;
	public GUIText guitext_boton_yes;
	public GUIText guitext_boton_not;
	bool boton_yes_pulsado;
	bool boton_not_pulsado;
	
	public GameObject gui_loading;
	
	AudioSource efecto_sonido_boton;
	
	public GUIText titulo;

	Vector2 input_position;
	bool cargando_escena;
		
	public virtual void  Awake (){
		AjustarGUI();
		
		efecto_sonido_boton = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	public virtual void  Update (){
		
		for (int i=0; i < Input.touchCount; ++i) {
			if ( Input.GetTouch(i).phase == TouchPhase.Began) {

				input_position = Input.GetTouch(i).position;
				
				if (boton_yes.HitTest(input_position)) boton_yes_pulsado = true;
				else if (boton_not.HitTest(input_position)) boton_not_pulsado = true;
			}
		}
		
		// Acting on release means a pressed flag fires on the first frame with no touches. The
		// flags are never cleared, so this branch runs every frame afterwards.
		if (Input.touchCount == 0)
		{
			if (boton_yes_pulsado)
			{
				VariablesGlobales.ReiniciarCampeonato(); // Restaurar Campeonato
				VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
				StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA"));
			}
			else if (boton_not_pulsado)
			{
				StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
			}
		}
	}
	
	public virtual void AjustarGUI()
	{
		titulo.text = TextoJuego.comenzar_nuevo_campeonato_del_mundo;
		guitext_boton_yes.text = TextoJuego.boton_si_reiniciar_mundial;
		guitext_boton_not.text = TextoJuego.boton_no_reiniciar_mundial;
	}
	
	public virtual System.Collections.IEnumerator  CargarEscena (string escena){
		
		// Only the first call does anything; later calls from later frames end at once.
		if (!cargando_escena)
		{
			cargando_escena = true;
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			
			gui_loading.gameObject.SetActive(true);
			
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			
			Application.LoadLevel(escena);
		}
	}
}
