/*
 * On start, calls Publicidad.IniciarIntersticialAdmob once to prepare interstitial ads.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
[System.Serializable]
public class IniciarPublicidad : MonoBehaviour
{
	public virtual void Start()
	{
		Publicidad.IniciarIntersticialAdmob();
	}
}
