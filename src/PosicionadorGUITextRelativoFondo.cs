/*
 * Once, at start, moves this GUIText vertically so it sits level with the middle of the
 * fondo_guitexture's pixel inset.
 */
using System;
using UnityEngine;

[Serializable]
public class PosicionadorGUITextRelativoFondo : MonoBehaviour
{
	public GUITexture fondo_guitexture;
	
	public virtual void  Start (){
		
		Vector2 offset = guiText.pixelOffset;
		offset.y = fondo_guitexture.guiTexture.pixelInset.y + fondo_guitexture.guiTexture.pixelInset.height / 2;
		guiText.pixelOffset = offset;
	}
}
