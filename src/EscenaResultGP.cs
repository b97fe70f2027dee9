/*
 * Race result screen. Awake sums the stored per-circuit scores of twelve players; when
 * Estado_Mundial is 2 and player 0 holds the top total, it adds a championship win and 10000
 * experience. It then hides the result texts if the player was disqualified. Start turns the last
 * finishing position into money and experience, adds both to the PlayerPrefs totals, and fills the
 * texts and trophy image. After the standings button is released and no touch remains, the click
 * plays and the standings scene loads.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class EscenaResultGP : MonoBehaviour
{
	public GUITexture boton_ver_clasificacion;
	public GUIText guitext_boton_ver_clasificacion;
	private bool boton_ver_clasificacion_pulsado = false;
	
	public GUIText guitext_descalificado;
	public GUIText guitext_descalificado_2;
	public GUIText guitext_dinero_conseguido;
	public GUIText guitext_dinero_total;
	public GUIText guitext_posicion;
	public GUIText guitext_titulo;
	public GUITexture guitexture_fondo_copa;
	public Texture2D copa_oro;	
	public Texture2D copa_plata;	
	public Texture2D copa_bronce;	
	public Texture2D copa_vacia;
	
	public GUIText guitext_texto_experiencia_conseguida;
	public GUIText guitext_texto_experiencia_total;
	public GUIText guitext_valor_experiencia_conseguida;
	public GUIText guitext_valor_experiencia_total;
	public GUIText guitext_info_exp;
	public GUIText guitext_info_valor_exp;
	private int experiencia_total;
	private int experiencia_conseguida;
	
	private AudioSource efecto_sonido_boton;
	
	private int dinero_total;
	private int dinero_conseguido;
	/// <summary>
	/// Rows are the twelve players and columns the eighteen circuits, read from PlayerPrefs.
	/// </summary>
	private int[,] matriz_puntuaciones;
	private int[] array_puntuaciones_totales;
	private UnityScript.Lang.Array array_puntos_totales;
	
	private Vector2 input_position;
	
	private bool cargando_escena = false;
	
	public virtual void  Awake ()
	{
		Publicidad.MostrarIntersticialAdmob();
		
		efecto_sonido_boton = (AudioSource) GetComponent(typeof(AudioSource));
		matriz_puntuaciones = new int[12, 18];
		array_puntuaciones_totales = (System.Int32[]) new UnityScript.Lang.Array(12).ToBuiltin(typeof(System.Int32));
		array_puntos_totales = new UnityScript.Lang.Array(12);
		
		// The win bonus below is written to EXP here in Awake, before Start reads EXP. So the
		// shown experience total includes the 10000 bonus, but the shown experience gained does
		// not.
		CalcularPuntuacionTotal();
		
		//COMPROBAR SI EL JUGADOR HA GANADO
		if(PlayerPrefs.GetInt("Estado_Mundial",0) == 2)
		{
			for(int i = 0;i < 12; i++)
			{
				array_puntos_totales[i] = array_puntuaciones_totales[i];
			}
			// An ascending sort puts the highest total at [11]. Player 0 counts as winner whenever
			// its total equals that value, including a tie with another player.
			array_puntos_totales.Sort();
			//COMPROBAR SI EL JUGADOR ESTÁ PRIMERO
			if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array_puntos_totales[11],array_puntuaciones_totales[0]))
			{
				//CON LA VICTORIA AUMENTAMOS EL Nº DE CAMPEONATOS GANADOS
				PlayerPrefs.SetInt("CampeonatosGanados",PlayerPrefs.GetInt("CampeonatosGanados")+1);
				//CON LA VICTORIA SE AUMENTA LA EXPERIENCIA TOTAL
				PlayerPrefs.SetInt("EXP",PlayerPrefs.GetInt("EXP",0)+10000);
			}
		}
		
		// This runs before Start, so the texts it hides still get filled in by AjustarGUI but stay
		// inactive.
		ComprobarDescalificacion();
	}
	
	public virtual void  Start ()
	{
		EstablecerDineroConseguido();
		EstablecerDineroTotal();
		EstablecerExperienciaConseguida();
		EstablecerExperienciaTotal();
		AjustarGUI();
	}
	
	public virtual void  Update ()
	{
		for(int i = 0; i < Input.touchCount; ++i)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				input_position = Input.GetTouch(i).position;
				if(boton_ver_clasificacion.HitTest(input_position))
				{
					boton_ver_clasificacion_pulsado = true;
				}
			}
		}
		if(Input.touchCount == 0)
		{	
			// The flag is never cleared, so every touch-free frame starts the coroutine again.
			// Only the first one loads, because of cargando_escena.
			if(boton_ver_clasificacion_pulsado == true)
			{
				StartCoroutine_Auto(CargarEscena("ESCENA_LISTADO_CLASIFICACION"));
			}
		}
	}
	
	public virtual void  EstablecerDineroConseguido ()
	{	
		//SEGÚN LA POSICIÓN HAREMOS VARIAR LA CANTIDAD A GANAR
		//ADEMÁS, POR SUPUESTO SI TE DESCALIFICAN NO SE APUNTARA NINGUN RESULTADO
		if(VariablesGlobales.posicion_player_ultima_carrera == 1)
		dinero_conseguido = 20000;
		else if(VariablesGlobales.posicion_player_ultima_carrera == 2)
		dinero_conseguido = 5000;
		else if(VariablesGlobales.posicion_player_ultima_carrera == 3)
		dinero_conseguido = 2500;
		else if(VariablesGlobales.posicion_player_ultima_carrera > 3)
		dinero_conseguido = 500;
		
		if(VariablesGlobales.abandonar_carrera == true || VariablesGlobales.descalificado == true)
		dinero_conseguido = 0;
	}
	
	public virtual void  EstablecerDineroTotal ()
	{
		// A missing Dinero key counts as 20000. On a fresh save, finishing second stores 25000.
		PlayerPrefs.SetInt("Dinero",PlayerPrefs.GetInt("Dinero",20000)+ dinero_conseguido);
		dinero_total = PlayerPrefs.GetInt("Dinero",20000);
	}
	
	public virtual void  ComprobarDescalificacion ()
	{
		//SI EL JUGADOR HA SIDO DESCALIFICADO
		if(VariablesGlobales.descalificado == true)
		{
			guitext_dinero_conseguido.gameObject.SetActive(false);
			guitext_dinero_total.gameObject.SetActive(false);
			guitext_posicion.gameObject.SetActive(false);
			guitext_titulo.gameObject.SetActive(false);
			guitexture_fondo_copa.gameObject.SetActive(false);
			guitext_texto_experiencia_conseguida.gameObject.SetActive(false);
			guitext_texto_experiencia_total.gameObject.SetActive(false);
			guitext_info_exp.gameObject.SetActive(false);
			guitext_info_valor_exp.gameObject.SetActive(false);
			guitext_descalificado.gameObject.SetActive(true);
			guitext_descalificado_2.gameObject.SetActive(true);
		}
	}
	
	public virtual void  AjustarGUI ()
	{
		guitext_descalificado.text = TextoJuego.descalificado_1;
		guitext_descalificado_2.text = TextoJuego.descalificado_2;
		guitext_dinero_conseguido.text = TextoJuego.dinero_ganado + ": " + dinero_conseguido;
		guitext_dinero_total.text = TextoJuego.dinero_total + ": " + dinero_total;
		guitext_posicion.text = TextoJuego.posicion + ": " + VariablesGlobales.posicion_player_ultima_carrera;
		guitext_titulo.text = TextoJuego.campeonato_del_mundo + ": " + VariablesGlobales.circuito_mundial;
		
		// Any position other than 1, 2 or 3 shows the empty trophy.
		if(VariablesGlobales.posicion_player_ultima_carrera == 1)
			guitexture_fondo_copa.texture = copa_oro;
		else if(VariablesGlobales.posicion_player_ultima_carrera == 2)
			guitexture_fondo_copa.texture = copa_plata;
		else if(VariablesGlobales.posicion_player_ultima_carrera == 3)
			guitexture_fondo_copa.texture = copa_bronce;
		else 
			guitexture_fondo_copa.texture = copa_vacia;
		
		
		guitext_boton_ver_clasificacion.text = TextoJuego.boton_clasificacion_mundial;
		guitext_texto_experiencia_conseguida.text = TextoJuego.experiencia_ganada + ": " + experiencia_conseguida.ToString();
		guitext_texto_experiencia_total.text = TextoJuego.experiencia_total + ": " + experiencia_total.ToString();
	}
	
	public virtual void  CalcularPuntuacionTotal ()
	{
		// RECORREMOS LA MATRIZ QUE CONTIENE LAS PUNTUACIONES PARA CADA CIRCUITO
		for(int i = 0; i < 12; i++)
		{
			for(int j = 0; j < 18; j++)
			{
				// Missing keys read as 0. Player 2 on circuit 5 uses the key
				// PUNTUACION_PLAYER_2_CIRCUITO_5.
				matriz_puntuaciones[i,j] = PlayerPrefs.GetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + j);
				array_puntuaciones_totales[i] = array_puntuaciones_totales[i] + matriz_puntuaciones[i,j];
			}
		}
	}
	
	public virtual void  EstablecerExperienciaConseguida ()
	{	
		//SEGÚN LA POSICIÓN HAREMOS VARIAR LA CANTIDAD A GANAR
		//ADEMÁS, POR SUPUESTO SI TE DESCALIFICAN NO SE APUNTARA NINGUN RESULTADO
		if(VariablesGlobales.posicion_player_ultima_carrera == 1)
		experiencia_conseguida = 5000;
		else if(VariablesGlobales.posicion_player_ultima_carrera == 2)
		experiencia_conseguida = 1000;
		else if(VariablesGlobales.posicion_player_ultima_carrera == 3)
		experiencia_conseguida = 500;
		else if(VariablesGlobales.posicion_player_ultima_carrera > 3)
		experiencia_conseguida = 100;
		
		if(VariablesGlobales.abandonar_carrera == true || VariablesGlobales.descalificado == true)
		experiencia_conseguida = 0;
	}
	
	public virtual void  EstablecerExperienciaTotal ()
	{
		// The stored EXP already includes any championship bonus added in Awake.
		PlayerPrefs.SetInt("EXP",PlayerPrefs.GetInt("EXP",0)+ experiencia_conseguida);
		experiencia_total = PlayerPrefs.GetInt("EXP",0);
	}
	
	public virtual IEnumerator CargarEscena (System.String escena)
	{
		// The guard makes repeated calls from Update do nothing after the first one. The load
		// waits for the click clip to finish.
		if (!cargando_escena) {
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot (efecto_sonido_boton.clip,1);
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			Application.LoadLevel (escena);
		}
	}
}
