/*
 * A trigger that counts passes of one tagged car. When the car matching tag_coche enters before
 * the race is over, its slot in GameLogic.array_variables_contador is incremented. Slot 0 is
 * Player, and slots 1 to 11 are Player_IA_0 to Player_IA_10. After a hit the collider is switched
 * off for 30 seconds, so a car staying in or re-crossing the trigger is counted once in that
 * window.
 */
using System;
using UnityEngine;

[Serializable]
public class Posicionador : MonoBehaviour
{
	Collider col;
	public string tag_coche;
	
	GameLogic script_gamelogic;
	
	
	public virtual void  Start (){
		col = (Collider) GetComponent(typeof(Collider));
		// Needs an object named GameLogic that carries a GameLogic component; the lookup is done
		// only once.
		script_gamelogic = (GameLogic) GameObject.Find("GameLogic").GetComponent(typeof(GameLogic));
	}
	
	public virtual void  OnTriggerEnter (Collider other){
	
		if (script_gamelogic.GetFinalCarrera() == false)
		{
		
			if (other.gameObject.tag == tag_coche)
			{		
				// A matching tag outside this list counts nothing but still disables the collider
				// below.
				if (tag_coche == "Player") GameLogic.array_variables_contador[0] = GameLogic.array_variables_contador[0] + 1; 
				else if (tag_coche == "Player_IA_0") GameLogic.array_variables_contador[1] = GameLogic.array_variables_contador[1] + 1;
				else if (tag_coche == "Player_IA_1") GameLogic.array_variables_contador[2] = GameLogic.array_variables_contador[2] + 1;
				else if (tag_coche == "Player_IA_2") GameLogic.array_variables_contador[3] = GameLogic.array_variables_contador[3] + 1;
				else if (tag_coche == "Player_IA_3") GameLogic.array_variables_contador[4] = GameLogic.array_variables_contador[4] + 1;
				else if (tag_coche == "Player_IA_4") GameLogic.array_variables_contador[5] = GameLogic.array_variables_contador[5] + 1;
				else if (tag_coche == "Player_IA_5") GameLogic.array_variables_contador[6] = GameLogic.array_variables_contador[6] + 1;
				else if (tag_coche == "Player_IA_6") GameLogic.array_variables_contador[7] = GameLogic.array_variables_contador[7] + 1;
				else if (tag_coche == "Player_IA_7") GameLogic.array_variables_contador[8] = GameLogic.array_variables_contador[8] + 1;
				else if (tag_coche == "Player_IA_8") GameLogic.array_variables_contador[9] = GameLogic.array_variables_contador[9] + 1;
				else if (tag_coche == "Player_IA_9") GameLogic.array_variables_contador[10] = GameLogic.array_variables_contador[10] + 1;
				else if (tag_coche == "Player_IA_10") GameLogic.array_variables_contador[11] = GameLogic.array_variables_contador[11] + 1;
				
				// While disabled, the trigger ignores every car; ActivarCollider turns it back on
				// after 30 seconds.
				col.enabled = false;
				StartCoroutine(ActivarCollider());
			}
		}
	}
	
	public virtual System.Collections.IEnumerator  ActivarCollider (){
		yield return new WaitForSeconds (30);
		col.enabled = true;
	}
}
