/*
 * Shows the next championship circuit name and the title, waits two seconds, then calls
 * VariablesGlobales.GestionarCargaSiguienteCircuitoMundial.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaPrecarga : MonoBehaviour {

	public GUIText guitext_nombre_circuito;
	public GUIText titulo;
	
	IEnumerator Start () {

		AjustarGUI();

		yield return new WaitForSeconds (2.0f);

		VariablesGlobales.GestionarCargaSiguienteCircuitoMundial();
	}

	public void AjustarGUI()
	{

		guitext_nombre_circuito.text = VariablesGlobales.GetCircuitoSiguienteMundial ();

		titulo.text = TextoJuego.campeonato_del_mundo;
	}
}
