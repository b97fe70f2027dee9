/*
 * Plays an impact sound and calls StatusCoche.ModificarEstadoImpactos when this object hits an
 * object named "PlayerIA" or tagged "Muro". After each reported hit, a coroutine keeps the
 * desactivar_impactos flag set for 1.5 seconds, and any such collision during that time is
 * ignored.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class Collisionador : MonoBehaviour {
	public AudioSource sonido_impacto;
	private bool desactivar_impactos;
	private StatusCoche script_status_coche;

	public virtual void Awake() {
		sonido_impacto.pitch = 1f;
		sonido_impacto.volume = 0.1f;
		sonido_impacto.playOnAwake = false;
		script_status_coche = (StatusCoche)GetComponent(typeof(StatusCoche));
	}

	public virtual void OnCollisionEnter(Collision colision) {
		if (colision.gameObject.name == "PlayerIA" || colision.gameObject.tag == "Muro") {
			if (!desactivar_impactos) {
				// The flag is set before the coroutine starts, so a second contact in the same
				// physics step finds it already set.
				desactivar_impactos = true;
				StartCoroutine(ActivarImpactos(1.5f));
				EfectoImpacto();
				script_status_coche.ModificarEstadoImpactos();
			}
		}
	}

	public virtual IEnumerator ActivarImpactos(float t) {
		yield return new WaitForSeconds(t);
		desactivar_impactos = false;
	}

	public virtual void EfectoImpacto() {
		if (sonido_impacto.gameObject.activeInHierarchy) {
			sonido_impacto.PlayOneShot(sonido_impacto.clip, 1f);
		}
	}
}
