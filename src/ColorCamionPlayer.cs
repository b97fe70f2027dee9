/*
 * At Start, gives the truck mesh the material indexed by VariablesGlobales.coche_seleccionado.
 */
using UnityEngine;
using System;

[Serializable]
public class ColorCamionPlayer : MonoBehaviour {
	public Material[] array_materiales_camiones;
	public GameObject mesh_camion;

	public virtual void Start() {
		mesh_camion.renderer.material = array_materiales_camiones[VariablesGlobales.coche_seleccionado];
	}
}
