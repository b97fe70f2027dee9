/*
 * Runs the start lights. Five light textures are hidden in Awake, switched on one per second from
 * two to six seconds after Start, then all hidden at seven seconds. At that point salida_permitida
 * becomes true and stays true, and GetSalidaPermitida reports it to pollers such as
 * GestionAudioSalida.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionarSalida : MonoBehaviour
{
	public GUITexture semaforo_1;
	public GUITexture semaforo_2;
	public GUITexture semaforo_3;
	public GUITexture semaforo_4;
	public GUITexture semaforo_5;

	private float tiempo_semaforo_1 = 0.0f;
	private float tiempo_semaforo_2 = 0.0f;
	private float tiempo_semaforo_3 = 0.0f;
	private float tiempo_semaforo_4 = 0.0f;
	private float tiempo_semaforo_5 = 0.0f;
	private float tiempo_salida = 0.0f;

	private bool semaforo_1_encendido = false;
	private bool semaforo_2_encendido = false;
	private bool semaforo_3_encendido = false;
	private bool semaforo_4_encendido = false;
	private bool semaforo_5_encendido = false;
	private bool salida_permitida = false;

	public virtual void Awake()
	{
		DesactivarSemaforos();
	}

	public virtual void Start()
	{
		salida_permitida = false;

		// Times are absolute, based on Time.time at Start. If Start runs at 0.5 s, the lights come
		// on from 2.5 to 6.5 s and the start is given at 7.5 s.
		tiempo_semaforo_1 = 2 + Time.time;
		tiempo_semaforo_2 = 3 + Time.time;
		tiempo_semaforo_3 = 4 + Time.time;
		tiempo_semaforo_4 = 5 + Time.time;
		tiempo_semaforo_5 = 6 + Time.time;
		tiempo_salida = 7 + Time.time;
	}

	public virtual void Update()
	{
		if(!salida_permitida)
		{
			// Each light switches on in the first frame after its time. Its flag stops SetActive
			// from repeating on later frames.
			if(tiempo_semaforo_1 < Time.time)
			{
				if(!semaforo_1_encendido)
				{
					semaforo_1.gameObject.SetActive(true);
					semaforo_1_encendido = true;
				}
			}
			if(tiempo_semaforo_2 < Time.time)
			{
				if(!semaforo_2_encendido)
				{
					semaforo_2.gameObject.SetActive(true);
					semaforo_2_encendido = true;
				}
			}
			if(tiempo_semaforo_3 < Time.time)
			{
				if(!semaforo_3_encendido)
				{
					semaforo_3.gameObject.SetActive(true);
					semaforo_3_encendido = true;
				}
			}
			if(tiempo_semaforo_4 < Time.time)
			{
				if(!semaforo_4_encendido)
				{
					semaforo_4.gameObject.SetActive(true);
					semaforo_4_encendido = true;
				}
			}
			if(tiempo_semaforo_5 < Time.time)
			{
				if(!semaforo_5_encendido)
				{
					semaforo_5.gameObject.SetActive(true);
					semaforo_5_encendido = true;
				}
			}
			if(tiempo_salida < Time.time)
			{
				// The start needs the fifth light to be lit. Once salida_permitida is set, this
				// whole block is skipped.
				if(semaforo_5_encendido)
				{
					salida_permitida = true;
					DesactivarSemaforos();
				}
			}
		}
	}

	public virtual bool GetSalidaPermitida()
	{
		return salida_permitida;
	}

	public virtual void DesactivarSemaforos()
	{
		semaforo_1.gameObject.SetActive(false);
		semaforo_2.gameObject.SetActive(false);
		semaforo_3.gameObject.SetActive(false);
		semaforo_4.gameObject.SetActive(false);
		semaforo_5.gameObject.SetActive(false);
	}
}
