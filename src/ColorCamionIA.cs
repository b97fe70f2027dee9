/*
 * Picks one material at random from the array on start and puts it on the truck mesh.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorCamionIA : MonoBehaviour
{
	public Material[] array_materiales_coches_ia;

	public GameObject mesh_camion;

	public virtual void Start()
	{
		mesh_camion.renderer.material = array_materiales_coches_ia[UnityEngine.Random.Range(0, array_materiales_coches_ia.Length)];
	}
}
