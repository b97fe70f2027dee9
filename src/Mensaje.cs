/*
 * Pairs a race message's text with its hold time in seconds; GUICarrera queues these.
 */
using System;

[Serializable]
public class Mensaje {
	public string texto;															// Texto del mensaje ////////////////////////////////////
	public float duracion;															// Duración del mensaje en pantalla //////////////////////

	public Mensaje (string msj, float t) {
		texto = msj;
		duracion = t;
	}
}
