// Not part of Unity: the one class through which the host program plays the engine's part on this
// stand-in. It registers the scene loader and the prefabs, names the PlayerPrefs file, seeds Random,
// steps frames, feeds touches, keys, mouse, tilt and GUI values, puts ground (and its sideways slip)
// under a wheel, delivers the physics events the host reads from its input, and collects the lines
// the stand-ins print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class StandIn
	{
		internal static Action<string> sceneLoader;
		static readonly List<string> printed = new List<string>();

		public static void SetSceneLoader(Action<string> loader) { sceneLoader = loader; }
		public static void UsePrefsFile(string path) { PlayerPrefs.Open(path); }
		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		// Takes a built object tree out of the scene and keeps it as a prefab under its Resources path.
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			foreach (GameObject g in Loop.Tree(prefab).ToList()) Loop.objects.Remove(g);
			Resources.prefabs[path] = prefab;
		}

		// Loads a scene at once, as the first scene of a run.
		public static void Load(string level)
		{
			Application.LoadLevel(level);
			Loop.LoadNow();
		}

		public static void Frame(float seconds = 1f / 60f) { Loop.Frame(seconds); }

		public static void SetTouches(params Touch[] touches) { Input.nextTouches = touches; }
		public static void SetKeys(params KeyCode[] keys) { Input.nextKeys.Clear(); Input.nextKeys.UnionWith(keys); }
		public static void SetMouse(Vector3 position, bool buttonDown) { Input.mousePosition = position; Input.nextMouseDown = buttonDown; }
		public static void SetTilt(float x) { Input.acceleration = new Vector3(x, Input.acceleration.y, Input.acceleration.z); }
		public static void TypeText(int field, string text) { GUI.typed[field] = text; }
		public static void Slide(int slider, float value) { GUI.slid[slider] = value; }
		public static void PutGround(WheelCollider wheel, Collider ground, float sidewaysSlip = 0) { wheel.ground = ground; wheel.sidewaysSlip = sidewaysSlip; }

		// Physics events: both objects get the message, and a disabled collider reports nothing.
		public static void Trigger(Collider trigger, Collider other)
		{
			if (!trigger || !other || !trigger.enabled || !other.enabled) return;
			Message(trigger.gameObject, "OnTriggerEnter", other);
			Message(other.gameObject, "OnTriggerEnter", trigger);
		}
		public static void Collide(Collider a, Collider b)
		{
			if (!a || !b || !a.enabled || !b.enabled) return;
			Message(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
			Message(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
		}
		static void Message(GameObject g, string message, object arg)
		{
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (b && b.enabled) Loop.Send(b, message, arg);
		}

		public static IEnumerable<GameObject> Objects() { return Loop.Live(); }
		public static IEnumerable<Component> Components(GameObject g) { return g.components.Where(c => !c.destroyed).ToList(); }
		public static IList<string> GuiShown() { return GUI.shown.ToList(); }
		public static bool QuitRequested() { return Application.quitRequested; }

		public static void Print(string line) { printed.Add(line); }
		public static List<string> TakePrinted() { List<string> l = printed.ToList(); printed.Clear(); return l; }

		// Starts afresh: an empty scene, time 0, no input (for the next run in the same process).
		public static void Reset()
		{
			Loop.Reset();
			Resources.prefabs.Clear();
			printed.Clear();
			GUI.typed.Clear(); GUI.slid.Clear(); GUI.shown.Clear();
			Input.nextTouches = new Touch[0]; Input.nextKeys.Clear(); Input.nextMouseDown = false; Input.acceleration = Vector3.zero;
			Input.BeginFrame(); Input.BeginFrame();
			Time.time = 0; Time.frameCount = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
			Application.quitRequested = false; Application.loadedLevelName = "";
			AudioListener.volume = 1;
			PlayerPrefs.Open(null);
		}
	}
}
