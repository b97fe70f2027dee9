/*
 * Bobs the camera's local y up and down while the Player's rigidbody moves faster than 40. Each
 * physics step moves y by velocidad_vibracion, turning at -rango and just past +rango; at lower
 * speeds y snaps back to 0.
 */
using UnityEngine;

public class EfectoVibracionCamara : MonoBehaviour {

	public float rango;
	public float velocidad_vibracion;
	
	/// <summary>
	/// The direction flags survive when speed drops, so shaking resumes in the direction it had.
	/// </summary>
	private bool subir = true;
	private bool bajar;
	
	private GameObject player;
	private float velocidad_player;

	// Use this for initialization
	public void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
	} 
	 
	public void  FixedUpdate (){
		Vector3 posicion;
		
		velocidad_player = player.rigidbody.velocity.magnitude;
		
		if (velocidad_player>40){
			if (subir){
				posicion = transform.localPosition;
				posicion.y = transform.localPosition.y + velocidad_vibracion;
				transform.localPosition = posicion;
				if (transform.localPosition.y > rango){
					subir = false;
					bajar = true;
				}
			} else if (bajar) {
				posicion = transform.localPosition;
				posicion.y = transform.localPosition.y - velocidad_vibracion;
				transform.localPosition = posicion;
				if (transform.localPosition.y <= -rango){
					bajar = false;
					subir = true;
				}
			}
		} else {
			posicion = transform.localPosition;
			posicion.y = 0;
			transform.localPosition = posicion;
		}
		
	}
}
