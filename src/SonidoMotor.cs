/*
 * Sets engine sound pitch from the Player-tagged car's RPM value and starts the clip one second
 * after the object is enabled.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SonidoMotor : MonoBehaviour {

	public float min_pitch;
	public float max_pitch;
	public float divisor_pitch;

	//OTROS SCRIPTS
	private RPM script_rpm;

	//FUNCIONES
	public virtual void Start () {
		script_rpm = (RPM)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(RPM));
		audio.volume = volumen;
	}

	public virtual void Update () {
		// Pitch is absolute rpm over divisor_pitch, then clamped: 6000 rpm with divisor 4000 gives
		// 1.5 before the clamp.
		audio.pitch = Mathf.Abs (script_rpm.GetRpm () / divisor_pitch);
		audio.pitch = Mathf.Clamp(audio.pitch, min_pitch, max_pitch);
	}

	public virtual IEnumerator ActivarAudioMotor (float t) {
		yield return new WaitForSeconds(t);
		audio.Play();
	}

	public virtual void OnEnable () {
		StartCoroutine (ActivarAudioMotor(1));
	}

	public virtual void OnDisable () {
		audio.Stop();
	}

	public float volumen;
}
