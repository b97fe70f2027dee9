/*
 * Puts the game's loading text on this object's GUIText when it starts.
 */
using UnityEngine;

public class GUILoading : MonoBehaviour {
	
	public virtual void Start () {
		guiText.text = TextoJuego.cargando;
	}

}
