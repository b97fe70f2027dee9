/*
 * Keeps one key-handling object alive across scene loads: Home or Menu quits the application, and
 * Escape loads the main menu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class BotonesHard : MonoBehaviour
{
	public virtual void  Start()
	{
		GameObject[] clon = GameObject.FindGameObjectsWithTag("BotonesHard");
		
		if (clon.Length > 1)
			Destroy(gameObject);
		
		DontDestroyOnLoad(gameObject);
		
	
	}
	
	public virtual void  Update (){
		// Home and Menu are tested first, so quitting wins when Escape is held at the same time.
		if (Input.GetKey(KeyCode.Home)  || Input.GetKey(KeyCode.Menu) )
		{
			Application.Quit();
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		 {
		 	Application.LoadLevel("MENU_PRINCIPAL");
		 }
	}
}
