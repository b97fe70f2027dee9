/*
 * Emits a water trail behind an AI car: FixedUpdate records the rigidbody speed, and Update turns
 * emission on, with start speed equal to that speed, only while the trail object is active, speed
 * exceeds 10 and the player is within 50 units.
 */
using System;
using UnityEngine;

[Serializable]
public class EfectosMonoplazaIA : MonoBehaviour
{
	private ParticleSystem estela_agua;

	public GameObject objeto_estela_agua;

	private float velocidad_rigidbody;

	private GameObject player;

	public virtual void Awake()
	{
		estela_agua = (ParticleSystem)objeto_estela_agua.GetComponent(typeof(ParticleSystem));
		player = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void FixedUpdate()
	{
		velocidad_rigidbody = gameObject.rigidbody.velocity.magnitude;
	}

	public virtual void Update()
	{
		// When the trail object is inactive, emission is left as it was.
		if (objeto_estela_agua.activeSelf)
		{
			if (velocidad_rigidbody > 10f && Vector3.Distance(transform.position, player.transform.position) < 50f)
			{
				estela_agua.enableEmission = true;
				estela_agua.startSpeed = velocidad_rigidbody;
			}
			else
			{
				estela_agua.enableEmission = false;
			}
		}
	}
}
