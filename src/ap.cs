/*
 * Tracks race time elapsed since IniciarCronometro and keeps it as minutes:seconds text and
 * minutes:seconds:hundredths text. Cronometro must be called repeatedly to refresh the value.
 * AplicarPenalizacion adds seconds only to the current value, so a penalty lasts only until
 * Cronometro recomputes from start_time.
 */
using System;
using UnityEngine;

[Serializable]
public class ap : MonoBehaviour
{
	float start_time;
	float tiempo_crono;
	string text_time;
	string text_time_exacto;

	int minutos;
	int segundos;
	int fraccion;

	public ap()
	{
		// These texts are returned until the first Cronometro or AplicarPenalizacion call.
		text_time = "00:00";
		text_time_exacto = "00:00:00";
	}
	
	public virtual void  Cronometro (){
		tiempo_crono = Time.time-start_time;
		
		minutos = (int)(tiempo_crono / 60);
		segundos = (int)(tiempo_crono % 60);
		// Example: 125.5 s gives 2 minutes, 5 seconds and 50 hundredths, formatted as 02:05:50.
		fraccion = (int)((tiempo_crono * 100) % 100);
		
		text_time = String.Format("{0:00}:{1:00}", minutos, segundos);
		text_time_exacto = String.Format("{0:00}:{1:00}:{2:00}", minutos, segundos, fraccion);
	}
	
	public virtual void  AplicarPenalizacion (float penalizacion){
		tiempo_crono += penalizacion;
		
		minutos = (int)(tiempo_crono / 60);
		segundos = (int)(tiempo_crono % 60);
		fraccion = (int)((tiempo_crono * 100) % 100);
		
		text_time = String.Format("{0:00}:{1:00}", minutos, segundos);
		text_time_exacto = String.Format("{0:00}:{1:00}:{2:00}", minutos, segundos, fraccion);
	}
	
	public virtual float  TiempoCronoNumerico (){
		return tiempo_crono;
	}
	
	public virtual string  TiempoCronoTexto (){
		return text_time;
	}
	
	public virtual string  TiempoCronoTextoExacto (){
		return text_time_exacto;
	}
	
	public virtual void  IniciarCronometro (){
		start_time = Time.time;
	}
	
	/// <summary>
	/// Uses the same conversion on any given time without touching state; minutes are not capped,
	/// so 3725 s prints as 62:05:00.
	/// </summary>
	public virtual string  FormatearTiempo (float t){
		int t_mins = (int)(t / 60);
		int t_secs = (int)(t % 60);
		int t_centesimas = (int)((t * 100) % 100);
		return String.Format("{0:00}:{1:00}:{2:00}",t_mins,t_secs,t_centesimas);
	}
}
