using UnityEngine;
using System.Collections;

public class CambioCamara : MonoBehaviour {
	
	public GUITexture boton_cambio_camara; // BOTON CON EL QUE SE CONTROLA EL CAMBIO DE CAMARA EN EL TELEFONO
	private bool boton_cambio_camara_pulsado; // BOOLEANO INDICA SI EL BOTON DE LA CAMARA HA SIDO PULSADO
	private int estado_camara; // VARIABLE QUE CONTROLA EL ESTADO DE LA CAMARA

	//CONTROLDORES QUE SE COGERAN POR SCRIPT
	private CarSmoothFollow script_camara_exterior; // SCRIPT CONTROLADOR DE LA CAMARA
	private GameObject camara_exterior; // GAMEOBJECT DE LA CAMARA
	
	public virtual int GetEstadoCamara(){ // DEVUELVE EL ESTADO ACTUAL DE LA CAMARA
		return this.estado_camara;
	}
	
	public virtual void Awake(){
		this.camara_exterior = GameObject.Find("CamaraExterior"); // CONTROLADOR DE LA CAMARA
	}
	
	// Use this for initialization
	public virtual void Start (){	
		this.script_camara_exterior = (CarSmoothFollow)this.camara_exterior.GetComponent("CarSmoothFollow"); // CONTROLADOR DE LA CAMARA
		// Starting at -1 makes the first call in Start land on view 0, the farthest one.
		this.estado_camara = -1; // EN ESTE VALORY A QUE SE INICIALIZA LA CAMARA SE INICIALIZA EN UNA VISTA 
		this.CambiarSiguienteVistaCamara(); // PONEMOS LA VISTA CORRECTA DE LA CAMARA
	}
	
	// Update is called once per frame
	public virtual void Update (){ 
		for( int i=0;i<Input.touchCount;i++) { // BUCLE PARA DETECTAR TODOS LOS TOQUES EN LA PAANTALLA DEL DISPOSITIVO
			if( Input.GetTouch(i).phase == TouchPhase.Began) { // SI SE SALE DEL BUCLE SE HA TOCADO LA PANTALLA CON UN DEDO
				// Only touches in their first frame count, so holding a finger on the button
				// changes the view once.
				if( this.boton_cambio_camara.HitTest(Input.GetTouch(i).position) && this.boton_cambio_camara.gameObject.activeSelf) // COMPRUEBA SI EL BOTON DE CAMBIO DE CAMARA SE HA TOCADO Y SE ESTA ACTIVO
					this.boton_cambio_camara_pulsado = true; // BOTON DE CAMBIO DE CAMARA PULSADO
			}
		}
		// The flag is cleared before switching, so several touches on the button in one frame
		// still advance only one view.
		if( this.boton_cambio_camara_pulsado){ // EL BOTON DE CAMBIO DE CAMARA ES PULSADO
			this.boton_cambio_camara_pulsado = false; // VOLVEMOS A PONER ESTA VARIABLE EN FALSE
			this.CambiarSiguienteVistaCamara(); // CAMBIAMOS EL SIGUIENTE ESTADO DE LA CAMARA
		}
	}
	
	/// <summary>
	/// Cycles 0, 1, 2 and back to 0, moving the camera closer at each step; height is 0 in every
	/// view.
	/// </summary>
	public virtual void CambiarSiguienteVistaCamara (){ // FUNCION QUE MODIFICA EL ESTADO DEN QUE ESTA LA CAMARA
		// Each switch restarts the mute, so quick repeated presses can overlap coroutines and the
		// first to finish restores full volume.
		this.StartCoroutine(this.DesactivarActivarAudioJuego()); // LLAMANDO ESTA CORUTUNE LO QUE CONSEGUIMOS ES UNA REDUCCION DEL VOLUMEN DEL AUDIO DEL JUEGO
		this.estado_camara++; // INCREMENTAMOS EL ESTADO DE LA CAMARA
		if( this.estado_camara > 2){ // SI LA CAMARA ESTA EN MAS DE 2 ESTADOS VOLVEMOS A LA PRIMERA VISTA
			this.estado_camara = 0;
		}

		if( this.estado_camara == 0){ // CAMARA MAS LEJANA DEL COCHE

			this.script_camara_exterior.SetAltura(0); // ALTURA DE LA CAMARA
			this.script_camara_exterior.SetDistancia(10); // DISTANCIA DE LA CAMARA AL COCHE
		
		}else if( this.estado_camara == 1){ // CAMARA INTERMEDIA

			this.script_camara_exterior.SetAltura(0); // ALTURA DE LA CAMARA
			this.script_camara_exterior.SetDistancia(8); // DISTANCIA DE LA CAMARA AL COCHE
		
		}else if( this.estado_camara == 2){ // CAMARA MAS CERCANA AL COCHE

			this.script_camara_exterior.SetAltura(0); // ALTURA DE LA CAMARA
			this.script_camara_exterior.SetDistancia(6); // DISTANCIA DE LA CAMARA AL COCHE
		}
		
	}
	/// <summary>
	/// Sets the global listener volume, so all game audio, not only the car, is silent for 0.3
	/// seconds and then forced to 1.
	/// </summary>
	public virtual IEnumerator DesactivarActivarAudioJuego (){ // BAJA EL VOLUMEN DEL AUDIO DEL JUEGO PARA QUE AL CAMBIAR DE CAMARA NO SEA BRUSCO EL CAMBIO DEL SONIDO DEL COCHE
		AudioListener.volume = 0; // DESACTIVAMOS EL VOLUMEN DE LA ESCUCHA DE AUDIO DEL JUEGO
		yield return new WaitForSeconds (0.3f); // ESPERAMOS 0.3 SEGUNDOS
		AudioListener.volume = 1; // ACTIVAMOS EL VOLUMEN DE LA ESCUCHA DE AUDIO DEL JUEGO DENUEVO
	}
}
