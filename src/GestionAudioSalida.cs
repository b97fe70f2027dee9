/*
 * Plays a start-line sound. When GestionarSalida allows the start, it plays the engine sound of
 * each active AI car at an even index, then deactivates itself so this happens once. In
 * VUELTA_RAPIDA mode it deactivates at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionAudioSalida : MonoBehaviour
{
	private AudioSource[] sonidos_motor_ia;
	private GameObject[] objetos_audio;

	private GestionarSalida script_gestionar_salida;

	public virtual void Start()
	{
		if(VariablesGlobales.modo_juego == "VUELTA_RAPIDA")
		{
			gameObject.SetActive(false);
		}
		else
		{
			this.audio.Play();
			script_gestionar_salida = (GestionarSalida)GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));

			objetos_audio = GameObject.FindGameObjectsWithTag("SonidoMotorIA");
			// Has a fixed 11 slots, filled in the order FindGameObjectsWithTag returns the tagged
			// objects.
			sonidos_motor_ia = (AudioSource[])new UnityScript.Lang.Array(11).ToBuiltin(typeof(AudioSource));

			for(int i = 0; i < objetos_audio.Length; i++)
			{
				sonidos_motor_ia[i] = (AudioSource)objetos_audio[i].GetComponent(typeof(AudioSource));
			}
		}
	}

	public virtual void Update()
	{
		if(script_gestionar_salida.GetSalidaPermitida())
		{
			for(int i = 0; i < sonidos_motor_ia.Length; i++)
			{
				if(i % 2 == 0 && sonidos_motor_ia[i].gameObject.activeSelf)
				{
					sonidos_motor_ia[i].Play();
				}
			}

			gameObject.SetActive(false);
		}
	}

	public virtual void ActivarAudioMotorIA()
	{
		for(int i = 0; i < sonidos_motor_ia.Length; i++)
		{
			sonidos_motor_ia[i].Play();
		}
	}
}
