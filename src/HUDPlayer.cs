/*
 * Keeps a HUD object floating in front of the player's car every frame. Its distance, height and
 * turn speed depend on whether the camera is in cabin view or exterior view.
 */
using UnityEngine;

public class HUDPlayer : MonoBehaviour {
	public float distancia_vista_camara_exterior;								// Distancia de colocación de HUD en vista exterior //////////////
	public float distancia_vista_camara_cabina;									// Distancia de colocación de HUD en vista cabina ////////////////
	
	public float altura_vista_camara_exterior;									// Altura de colocación de HUD en vista exterior /////////////////
	public float altura_vista_camara_cabina;									// Altura de colocación de HUD en vista cabina ///////////////////
	
	public float velocidad_rotacion_exterior;									// Velocidad de rotación del HUD en vista exterior ///////////////
	public float velocidad_rotacion_cabina;										// Velocidad de rotación del HUD en vista cabina /////////////////
	
	private GameObject player;													// Referencia del jugador ////////////////////////////////////////
	private CambioCamara script_cambio_camara;									// Script que controla los cambios de cámara /////////////////////
	
	public virtual void Start () {
		script_cambio_camara = GameObject.Find("GameLogic").GetComponent<CambioCamara>();
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	public virtual void Update () {
		// Camera states 3 and above use the cabin values; lower states use the exterior ones.
		if(script_cambio_camara.GetEstadoCamara() >= 3){	
			// Places the HUD the given distance ahead along the car's forward axis, then
			// overwrites only the local height.
			transform.position = player.transform.TransformPoint(0, 0, distancia_vista_camara_cabina);

			var posicion_local = transform.localPosition;
			posicion_local.y = altura_vista_camara_cabina;
			transform.localPosition = posicion_local;
			
			// Each frame, turns a fraction (speed times frame time) of the way toward the car's
			// rotation, for example 5 times 0.02 gives 0.1. Pitch and roll are then zeroed, so the
			// HUD stays level and only follows yaw.
			transform.rotation = Quaternion.Slerp (transform.rotation, player.transform.rotation, velocidad_rotacion_cabina * Time.deltaTime);
	    	transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			
		}
		
		else{
			transform.position = player.transform.TransformPoint(0, 0, distancia_vista_camara_exterior);
			
			var posicion_local = transform.localPosition;
			posicion_local.y = altura_vista_camara_exterior;
			transform.localPosition = posicion_local;

			transform.rotation = Quaternion.Slerp (transform.rotation, player.transform.rotation, velocidad_rotacion_exterior * Time.deltaTime);
	    	transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
	}
}
