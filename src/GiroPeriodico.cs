/*
 * Each frame sets local yaw to a sine wave, swinging between minus and plus angulo_maximo degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class GiroPeriodico : MonoBehaviour
{
	public float velocidad_rotacion;
	public float angulo_maximo;

	public virtual void Update()
	{
		transform.localRotation = Quaternion.Euler(0, Mathf.Sin(Time.time * velocidad_rotacion) * angulo_maximo, 0);	
	}
}
