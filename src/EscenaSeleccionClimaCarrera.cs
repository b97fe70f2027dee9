/*
 * Weather choice screen with two GUITexture buttons. Both start at alpha 0.7 and drop to 0.5 when
 * a touch ends on them. Once no finger remains, the chosen button sets
 * VariablesGlobales.lluvia_activa. The next scene depends on the game mode: ESCENA_PRECARGA for
 * WORLD_CHAMPIONSHIP, MENU_CIRCUITOS otherwise.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class EscenaSeleccionClimaCarrera : MonoBehaviour
{
	private bool boton_clima_seco_pulsado = false;
	private bool boton_clima_lluvia_pulsado = false;
	public GUITexture boton_clima_seco;
	public GUITexture boton_clima_lluvia;
	public GUIText titulo;
	private AudioSource efecto_sonido_boton;
	
	private Vector2 input_position;
	
	private bool cargando_escena = false;
	
	public virtual void  Awake ()
	{
		//AJUSTAR LA GUI
		AjustesGUI();
		efecto_sonido_boton = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	public virtual void  Update ()
	{
		for(int i = 0; i < Input.touchCount; ++i)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				input_position = Input.GetTouch(i).position;
				// Dry is tested first, so a touch over both buttons picks dry.
				if(boton_clima_seco.HitTest(input_position))
				{
					Color auxiliar = boton_clima_seco.color;
					auxiliar.a = 0.5f;
					boton_clima_seco.color = auxiliar;
					
					boton_clima_seco_pulsado = true;
				}
				else if(boton_clima_lluvia.HitTest(input_position))
				{
					Color auxiliar = boton_clima_lluvia.color;
					auxiliar.a = 0.5f;
					boton_clima_lluvia.color = auxiliar;
					
					boton_clima_lluvia_pulsado = true;
				}
			}
		}
		if(Input.touchCount == 0)
		{	
			// If both flags were set by separate touches, dry wins. The flags are never cleared,
			// but cargando_escena stops repeated loads.
			if(boton_clima_seco_pulsado == true)
			{	
				VariablesGlobales.lluvia_activa = false;
				//CARGAMOS ESCENA 
				if(VariablesGlobales.modo_juego == "WORLD_CHAMPIONSHIP")
				StartCoroutine_Auto(CargarEscena("ESCENA_PRECARGA"));
				else
				StartCoroutine_Auto(CargarEscena("MENU_CIRCUITOS"));
			}
			else if(Input.touchCount == 0 && boton_clima_lluvia_pulsado == true)
			{	
				VariablesGlobales.lluvia_activa = true;
				//CARGAMOS ESCENA 
				if(VariablesGlobales.modo_juego == "WORLD_CHAMPIONSHIP")
				StartCoroutine_Auto(CargarEscena("ESCENA_PRECARGA"));
				else
				StartCoroutine_Auto(CargarEscena("MENU_CIRCUITOS"));
			}
		}
	}
	
	public virtual void  AjustesGUI ()
	{
		Color auxiliar = boton_clima_seco.color;
		auxiliar.a = 0.7f;
		boton_clima_seco.color = auxiliar;
		
		Color auxiliar_2 = boton_clima_lluvia.color;
		auxiliar_2.a = 0.7f;
		boton_clima_lluvia.color = auxiliar_2;
		
		titulo.text = TextoJuego.seleccionar_clima;
	}
	
	public virtual IEnumerator CargarEscena (System.String escena)
	{
		// The click plays, and the scene loads once the clip's length has passed.
		if (!cargando_escena) {
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot (efecto_sonido_boton.clip,1);
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			Application.LoadLevel (escena);
		}
	}
}
