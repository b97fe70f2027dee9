/*
 * Makes this GUIText's opacity oscillate on a sine wave around the alpha it had at start.
 */
using System;
using UnityEngine;

[Serializable]
public class IluminacionPeriodicaGUIText : MonoBehaviour
{
	public float velocidad;
	public float rango;
	
	float intensidad_inicial;
	public virtual void  Start (){
		intensidad_inicial = guiText.color.a;
	}
	
	public virtual void  Update (){
	
		Color color = guiText.color;
		// Alpha swings between initial minus rango and initial plus rango, at velocidad radians
		// per second.
		color.a = Mathf.Sin(Time.time * velocidad) *  rango + intensidad_inicial;
		guiText.color = color;
	}
}
