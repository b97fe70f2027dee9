/*
 * Turns scene sound effects and background music on and off by activating or deactivating their
 * GameObjects. Two flags report the current state. Start must run before any toggle, because it
 * finds the player and AI sound objects.
 */
using UnityEngine;

[System.Serializable]
public class GestionSonidosEscena : MonoBehaviour
{
	private GameObject[] sonidos_ia;
	private GameObject sonidos_player;

	public GameObject musica_fondo;

	private bool musica_activada;
	private bool efectos_activados;

	public virtual bool GetMusicaActivada()
	{
		return musica_activada;
	}

	public virtual bool GetEfectosActivados()
	{
		return efectos_activados;
	}

	public virtual void Start()
	{
		sonidos_player = GameObject.Find("SonidosPlayer");
		sonidos_ia = GameObject.FindGameObjectsWithTag("SonidoMotorIA");

		efectos_activados = true;
		musica_activada = true;
	}

	public virtual void DesactivarSonidosFX()
	{
		for(int i = 0; i < sonidos_ia.Length; i++)
		{
			sonidos_ia[i].SetActive(false);
		}

		sonidos_player.SetActive(false);
		efectos_activados = false;
	}

	public virtual void ActivarSonidosFX()
	{
		for(int i = 0; i < sonidos_ia.Length; i++)
		{
			sonidos_ia[i].SetActive(true);
			// Play is called explicitly after reactivation so each engine sound is running again,
			// as with the music below.
			sonidos_ia[i].audio.Play();
		}

		sonidos_player.SetActive(true);
		efectos_activados = true;
	}

	public virtual void DesactivarMusica()
	{
		musica_fondo.SetActive(false);
		musica_activada = false;
	}

	public virtual void ActivarMusica()
	{
		musica_fondo.SetActive(true);
		musica_fondo.audio.Play();
		musica_activada = true;
	}
}
