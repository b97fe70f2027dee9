/*
 * Destroys its own GameObject tiempo seconds after it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class Autodestruir : MonoBehaviour
{
	public float tiempo;

	public virtual void Start()
	{
		Destroy(gameObject, tiempo);
	}

}
