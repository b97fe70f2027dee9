/*
 * Keeps rain particles on the Player object at low speed. FixedUpdate samples the player's speed,
 * and Update hides the particles above 20, otherwise shows them and moves this object onto the
 * player.
 */
using UnityEngine;
using System;

[Serializable]
public class Lluvia : MonoBehaviour
{
	private GameObject player;
	private float velocidad_rigidbody;
	
	public GameObject particulas_lluvia;
	
	public virtual void  OnEnable ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	public virtual void  FixedUpdate ()
	{
		velocidad_rigidbody = player.rigidbody.velocity.magnitude;
	}
	
	public virtual void  Update ()
	{
		if (player) {
			if (velocidad_rigidbody > 20) {
				particulas_lluvia.SetActive(false);
			}
			else {
				particulas_lluvia.SetActive(true);
				transform.position = player.transform.position;
			}
		}
	}
}
