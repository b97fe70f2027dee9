// Stand-in for Unity's built-in components (UnityEngine), written for this project: GUI elements,
// audio, rendering and physics hold what the scripts set and simulate nothing. Only the members the
// game's scripts use are here.
using System;
using System.Linq;

namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
	}

	public class GUITexture : GUIElement
	{
		public Color color = Color.white;
		public Texture texture;
		public Rect pixelInset;

		// The element's screen rectangle: its position times the screen size, plus pixelInset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// In this stub isPlaying stays true until Stop is called or the object is deactivated,
		/// unlike Unity, where it turns false by itself when a clip that does not loop finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// PlayOneShot plays nothing in this stub and does not change isPlaying, unlike Unity,
		/// which plays the clip once at the given volume scale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float startSpeed;
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
		public LightShadows shadows;
		public float shadowStrength = 1f;
		public float shadowBias;
	}

	public enum FogMode { Linear, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static float fogStartDistance;
		public static float fogEndDistance;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Color ambientLight;
		public static Material skybox;
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float orthographicSize = 5f;
		public Rect pixelRect = new Rect(0, 0, Screen.width, Screen.height);
		Matrix4x4? projection;

		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				// Camera space looks down -z, as in Unity.
				Matrix4x4 m = Matrix4x4.identity;
				Quaternion inv = Quaternion.Inverse(transform.rotation);
				Vector3 x = inv * Vector3.right, y = inv * Vector3.up, z = inv * Vector3.forward, t = inv * -transform.position;
				m.m00 = x.x; m.m01 = y.x; m.m02 = z.x; m.m03 = t.x;
				m.m10 = x.y; m.m11 = y.y; m.m12 = z.y; m.m13 = t.y;
				m.m20 = -x.z; m.m21 = -y.z; m.m22 = -z.z; m.m23 = -t.z;
				return m;
			}
		}

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (projection.HasValue) return projection.Value;
				float f = 1f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f), aspect = pixelRect.width / pixelRect.height;
				Matrix4x4 m = new Matrix4x4();
				m.m00 = f / aspect; m.m11 = f;
				m.m22 = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				m.m23 = -2f * farClipPlane * nearClipPlane / (farClipPlane - nearClipPlane);
				m.m32 = -1f;
				return m;
			}
			set { projection = value; }
		}

		// A plain perspective projection from the camera's transform; z is the depth in front of it.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = (pixelRect.height / 2f) / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			if (Mathf.Abs(c.z) < 1e-6f) return new Vector3(pixelRect.x + pixelRect.width / 2f, pixelRect.y + pixelRect.height / 2f, c.z);
			return new Vector3(pixelRect.x + pixelRect.width / 2f + c.x / c.z * f, pixelRect.y + pixelRect.height / 2f + c.y / c.z * f, c.z);
		}
	}

	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		/// <summary>
		/// Only ForceMode.VelocityChange changes velocity in this stub, and nothing moves the body
		/// afterwards; Force, Impulse and Acceleration are ignored, unlike Unity, which applies
		/// every mode scaled by mass and time step as that mode defines.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.VelocityChange) velocity += force;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider ? collider.gameObject : null; } }
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip;
		public float extremumValue;
		public float asymptoteSlip;
		public float asymptoteValue;
		public float stiffness;
	}

	public struct WheelHit
	{
		public Collider collider;
		public Vector3 point;
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public float radius = 0.5f;
		public Vector3 center;
		public float suspensionDistance = 0.1f;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
		internal Collider ground;
		internal float sidewaysSlip;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (!ground) return false;
			hit.collider = ground;
			hit.point = transform.position - transform.up * radius;
			hit.sidewaysSlip = sidewaysSlip;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>
		/// This stub never hits anything and always returns false with an empty hit, unlike Unity,
		/// which tests the ray against the scene's colliders up to the given distance.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			return false;
		}
	}
}
