using UnityEngine;
using System.Collections;

[System.Serializable]

public class EscenaPresentacion : MonoBehaviour {

	public GUIText subtitulo;

	void Awake()
	{
		//Siempre que arranque el juego como tiene que ser//
		
		TextoJuego.EstablecerIdioma();
		
		AjustarGUI ();
	}
	
	IEnumerator Start () {

		// Splash stays for one second before the main menu loads.
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("MENU_PRINCIPAL");
	}

	public void AjustarGUI()
	{
		subtitulo.text = TextoJuego.presenta;
	}
}
