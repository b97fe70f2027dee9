/*
 * Makes a minimap marker follow the object tagged TagObjetivo. Each frame it copies the target's
 * x, z and yaw, keeping its own height and other rotation axes. In VUELTA_RAPIDA mode, markers for
 * anything but the player are deactivated.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjetoMiniMap : MonoBehaviour
{
	public string TagObjetivo;
	private GameObject Target;
	private bool SeguirObjetivo;

	public virtual void Start()
	{
		if(TagObjetivo != "Player" && VariablesGlobales.modo_juego == "VUELTA_RAPIDA")
		{
			gameObject.SetActive(false);
		}
		else
		{
			SeguirObjetivo = true;
			Target = GameObject.FindGameObjectWithTag(TagObjetivo);
			transform.position = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, Target.transform.eulerAngles.y, transform.eulerAngles.z);
		}
	}

	public virtual void Update()
	{
		if(SeguirObjetivo)
		{
			transform.position = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, Target.transform.eulerAngles.y, transform.eulerAngles.z);
		}
	}
}
