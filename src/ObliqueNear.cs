/*
 * Before each cull, replaces the camera's projection with an oblique one whose near plane passes
 * through the plane Transform's position with a world-down normal. Geometry on the far side of
 * that plane is then clipped. The script has to sit on a camera object for OnPreCull to run.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
[System.Serializable]
public class ObliqueNear : MonoBehaviour
{
	public Transform plane;
	
	/// <summary>
	/// Rewrites the third row of the projection matrix, using column-major indices 2, 6, 10 and 14,
	/// as the scaled plane minus the fourth row, so the near clip plane becomes clipPlane.
	/// </summary>
	public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
	{
		// The clip-space corner chosen by the signs of the plane's x and y is the one used to fit
		// the skewed far plane.
		var normalizedClipSpaceCorner
			=
			new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y),1.0f,1.0f);
		var viewSpaceCorner
			=
			projection.inverse * normalizedClipSpaceCorner;
		// The scale makes that corner land on the far plane after the rewrite, which keeps the
		// depth range usable.
		var scale
			=
				2.0f /
				Vector4.Dot(clipPlane,
					viewSpaceCorner);
		var modifiedPlane
			=
			clipPlane *
			scale;
		projection[2]
			=
			modifiedPlane.x -
			projection[3];
		projection[6]
			=
			modifiedPlane.y -
			projection[7];
		projection[10]
			=
			modifiedPlane.z -
			projection[11];
		projection[14]
			=
			modifiedPlane.w -
			projection[15];
		return
			projection;
	}
	
	public virtual void OnPreCull()
	{
		var projection
			=
			camera.projectionMatrix;
		var viewSpacePosition
			=
			camera.worldToCameraMatrix.MultiplyPoint(plane.position);
		// The normal is always world down; only the plane Transform's position is used, not its
		// rotation.
		var viewSpaceNormal
			=
			camera.worldToCameraMatrix.MultiplyVector(- Vector3.up);
		viewSpaceNormal.Normalize();
		var viewSpacePlane
			=
			(Vector4)viewSpaceNormal;
		// Setting w to minus the dot of the normal and the position makes points on the plane
		// evaluate to zero.
		viewSpacePlane.w
			=
			- Vector3.Dot(viewSpaceNormal,
				viewSpacePosition);
		camera.projectionMatrix
			=
			CalculateObliqueMatrix(projection,
				viewSpacePlane);
	}
}
