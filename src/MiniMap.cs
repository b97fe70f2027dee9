/*
 * At start, sizes the assigned camera's viewport as a small box centred horizontally near the top
 * of the screen, and sets its orthographic size and clip planes.
 */
using System;
using UnityEngine;

[Serializable]
public class MiniMap : MonoBehaviour
{
	public float height;
	public Camera camara;
	
	Rect rect_camera;
	
	public virtual void  Start (){
		
		// Example: on a 1280x720 screen the box is 192 by 128 pixels, at x 544 and y 566.4.
		rect_camera.height = Screen.width * 0.1f;
		rect_camera.width = rect_camera.height*1.5f;
		rect_camera.x = Screen.width / 2 - rect_camera.width / 2;
		rect_camera.y = Screen.height - rect_camera.height* 1.2f;
		
		camara.camera.pixelRect = rect_camera;
		
		camara.camera.orthographicSize = 150;
		camara.camera.farClipPlane = 500;
		camara.camera.nearClipPlane = 0.2f;
	}

}
