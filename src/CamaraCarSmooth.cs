/*
 * Keeps the camera behind the object tagged Player. Start finds that object and copies its yaw
 * onto the camera. Each LateUpdate then eases the camera's rotation toward the target's and sets
 * the position from that eased rotation. The move happens in LateUpdate, after Update has moved
 * things for the frame.
 */
using UnityEngine;
using System;

[Serializable]
public class CarSmoothFollow : MonoBehaviour
{
	
	public GameObject target;
	public float distancia;
	public float altura;	
	public float smooth_elevacion;
	public float smooth_rotacion;
	public float smooth_distancia;
	private float smooth_rotacion_inicial;
	
	private float velocidad_rigidbody_target;
	
	private Vector3 vector_distancia;
	
	private float diferencia_angulos_camara_target;
	private float variacion_giro_target_frame;
	private float giro_frame_anterior;
	public float factor_rotacion;
	
	public CarSmoothFollow()
	{
		smooth_rotacion_inicial = smooth_rotacion;
	}
	
	public virtual void  Start ()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		float angulo_vehiculo_y = target.transform.eulerAngles.y;
		Vector3 angulos_camara = transform.eulerAngles;
		angulos_camara.y = angulo_vehiculo_y;
		transform.eulerAngles = angulos_camara;
	}
	
	public virtual void  FixedUpdate ()
	{
		velocidad_rigidbody_target = target.rigidbody.velocity.magnitude;
	}
	
	public virtual void  LateUpdate ()
	{
		//SMOOTH ROTACION
		diferencia_angulos_camara_target = Mathf.Abs(Mathf.DeltaAngle(target.transform.eulerAngles.y, transform.eulerAngles.y));

		// Lerp factor grows with the yaw gap and frame time; the gap is the shortest turn either
		// way, so 350 against 10 degrees gives 20. Lerp clamps the factor to 0..1.
		factor_rotacion = diferencia_angulos_camara_target * Time.deltaTime*100 * smooth_rotacion;
		
		// This follows the target's whole orientation, pitch and roll included, not only its yaw.
		// With factor_rotacion at 1 or more, the camera snaps fully to the target's rotation this
		// frame.
		transform.rotation = Quaternion.Lerp(transform.rotation, target.transform.rotation, factor_rotacion);
		//SMOOTH ELEVACIÓN
		transform.position = new Vector3(target.transform.position.x,target.transform.position.y + altura,target.transform.position.z);

		// The offset is taken along the camera's eased forward, not the car's, so it trails behind
		// during turns. With the camera facing +Z, a target at (0,0,0), altura 2 and distancia 5,
		// the camera ends at (0,2,-5).
		transform.position = transform.position - transform.rotation * Vector3.forward * distancia ;
		
	}
	
	public virtual void SetAltura(float a)
	{
		altura = a;
	}
	
	public virtual void SetDistancia(float d)
	{
		distancia = d;
	}
	
	public virtual Quaternion GiroSmoothMantis(Quaternion origen, Quaternion destino, float smooth)
	{
		Quaternion q = new Quaternion();
		
		return q;
	}
}
