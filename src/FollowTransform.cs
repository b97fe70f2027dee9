/*
 * Each frame, copies the target's world position onto this object, and also copies its forward
 * direction when faceForward is set.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	
	public bool faceForward;
	
	private Transform thisTransform;
	
	public virtual void Start()
	{
		thisTransform
			=
			transform;
	}
	
	public virtual void Update()
	{
		// targetTransform must be assigned; if it is null, Update throws every frame.
		thisTransform.position
			=
			targetTransform.position;
		if (faceForward)
			thisTransform.forward
				=
				targetTransform.forward;
	}
}
