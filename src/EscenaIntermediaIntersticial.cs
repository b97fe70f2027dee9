/*
 * Restores normal time and sound, asks Publicidad to show an interstitial, waits two seconds, then
 * loads MENU_PRINCIPAL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
[System.Serializable]
public class EscenaIntermediaIntersticial : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		// WaitForSeconds runs on scaled time, so a timeScale of 0 left over from a pause would
		// stall the wait.
		Time.timeScale
			=
			1;
		AudioListener.volume
			=
			1;
		Publicidad.MostrarIntersticialAdmob();
		yield return
			new WaitForSeconds(2);
		Application.LoadLevel("MENU_PRINCIPAL");
	}
}
