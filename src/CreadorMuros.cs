/*
 * At start, builds a closed loop of wall segments between consecutive points in array_puntos, with
 * the last point linking back to the first. Each wall is placed at the segment midpoint, turned to
 * face along the segment, stretched on z to the segment length, set to height 3 and parented to
 * this object. Segments of 30 units or more also get a distance sign as a child of the wall,
 * chosen by length band. The muro_exterior flag reverses the segment direction, which turns both
 * the wall and its sign around.
 */
using System;
using UnityEngine;

[Serializable]
public class CreadorMuros : MonoBehaviour
{
	public GameObject prefab_muro;
	public GameObject prefab_letrero_20;
	public GameObject prefab_letrero_70;
	public GameObject prefab_letrero_200;

	public GameObject[] array_puntos;
	
	Vector3 vector_distancia_puntos;
	Vector3 punto_medio;
	GameObject muro;
	GameObject letrero;
	
	public bool muro_exterior;
	
	public virtual void  Start (){
		// The shared fields are scratch space, overwritten for each segment.
		for (int i = 0; i < array_puntos.Length; i++)
		{
			// The final point pairs with index 0 to close the loop; with a single point the
			// segment has zero length, so no sign is created.
			if (i == (array_puntos.Length-1))
			{	// Si es el último
				punto_medio.x = (array_puntos[0].transform.position.x + array_puntos[i].transform.position.x) / 2;
				punto_medio.y = (array_puntos[0].transform.position.y + array_puntos[i].transform.position.y) / 2;
				punto_medio.z = (array_puntos[0].transform.position.z + array_puntos[i].transform.position.z) / 2;
				
				// Reversing the direction turns the wall 180 degrees about y, so the sign's local
				// x offset lands on the other side.
				if (muro_exterior)
					vector_distancia_puntos = array_puntos[i].transform.position - array_puntos[0].transform.position;	
				else
					vector_distancia_puntos = array_puntos[0].transform.position - array_puntos[i].transform.position;	
			}
			else
			{
				punto_medio.x = (array_puntos[i].transform.position.x + array_puntos[i+1].transform.position.x) / 2;
				punto_medio.y = (array_puntos[i].transform.position.y + array_puntos[i+1].transform.position.y) / 2;
				punto_medio.z = (array_puntos[i].transform.position.z + array_puntos[i+1].transform.position.z) / 2;
				
				if (muro_exterior)
					vector_distancia_puntos = array_puntos[i].transform.position - array_puntos[i+1].transform.position;	
				else
					vector_distancia_puntos = array_puntos[i+1].transform.position - array_puntos[i].transform.position;					
			}
		
		
			// Creamos instancia de muro
			muro = (GameObject) Instantiate(prefab_muro, punto_medio, Quaternion.LookRotation(vector_distancia_puntos));
			muro.transform.parent = transform;


			// Ajustamos la escala del muro-->
			// The wall spans the whole segment only if the prefab is one unit deep along its local
			// z.
			Vector3 escala = muro.transform.localScale;
			escala.z = vector_distancia_puntos.magnitude;
			muro.transform.localScale = escala;
			
			// Height is fixed at 3 whatever the prefab's own y scale is.
			escala = muro.transform.localScale;
			escala.y = 3;
			muro.transform.localScale = escala;
			
			// Example: a 250-unit segment gets the 200 sign, 100 units the 70 sign, 50 units the
			// 20 sign, and anything under 30 gets no sign.
			if (vector_distancia_puntos.magnitude >= 210)
			{
				letrero = (GameObject) Instantiate(prefab_letrero_200, muro.transform.position, muro.transform.rotation);

				letrero.transform.parent = muro.transform;
				Vector3 posicion = letrero.transform.localPosition;
				// The +2 is in the wall's local space, so it is multiplied by the wall's x scale,
				// which this loop leaves as the prefab's.
				posicion.x = posicion.x + 2;
				letrero.transform.localPosition = posicion;
			}
			else if (vector_distancia_puntos.magnitude < 210 && vector_distancia_puntos.magnitude >= 80)
			{
				letrero = (GameObject) Instantiate(prefab_letrero_70, muro.transform.position, muro.transform.rotation);
				
				letrero.transform.parent = muro.transform;
				Vector3 posicion = letrero.transform.localPosition;
				posicion.x = posicion.x + 2;
				letrero.transform.localPosition = posicion;
			}
			else if (vector_distancia_puntos.magnitude < 80 && vector_distancia_puntos.magnitude >= 30)
			{
				letrero = (GameObject) Instantiate(prefab_letrero_20, muro.transform.position, muro.transform.rotation);
				
				letrero.transform.parent = muro.transform;
				Vector3 posicion = letrero.transform.localPosition;
				posicion.x = posicion.x + 2;
				letrero.transform.localPosition = posicion;
			}
		}
	}
}
