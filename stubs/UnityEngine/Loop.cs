// Stand-in for the Unity engine's player loop (UnityEngine), written for this project: the scene's
// objects, script messages called by reflection, coroutines, Destroy, Instantiate and level loading.
// The host drives it frame by frame through StandIn (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Loop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading;
		internal static string pendingLevel;
		internal static float fixedAccumulator;
		internal static double clock;

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static MethodInfo Find(Type t, string message)
		{
			string key = t.FullName + ":" + message;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type k = t; k != null && m == null; k = k.BaseType)
					m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message);
				methods[key] = m;
			}
			return m;
		}

		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), message);
			if (m == null) return;
			object result;
			try { result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) b.StartCoroutine(routine);
		}

		// A component added outside a scene load wakes at once, as in Unity.
		internal static void Added(Component c)
		{
			if (!loading && c is MonoBehaviour b && c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Send(b, "Awake");
			if (Runs(b)) Send(b, "OnEnable");
		}

		internal static void WakeAll(IEnumerable<GameObject> gos)
		{
			foreach (GameObject g in gos.ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					if (g.activeInHierarchy) Wake(b);
		}

		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToList())
				foreach (GameObject d in Tree(c.gameObject)) yield return d;
		}

		// Only the part of the tree whose own switch is on changes with g. A deactivated object's
		// sound stops, as in Unity.
		internal static void ActiveChanged(GameObject g, bool active)
		{
			if (!active) foreach (AudioSource a in g.components.OfType<AudioSource>()) a.Stop();
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (active) { if (!b.awoken) Wake(b); else if (b.enabled) Send(b, "OnEnable"); }
				else if (b.awoken && b.enabled) { Send(b, "OnDisable"); b.coroutines.Clear(); }
			}
			foreach (Transform c in g.transform.children.ToList())
				if (c.gameObject.activeSelfValue) ActiveChanged(c.gameObject, active);
		}

		internal static void ScheduleDestroy(Object o, float at) { pendingDestroy.Add(new KeyValuePair<Object, float>(o, at)); }

		/// <summary>
		/// Destroying sends OnDisable but never OnDestroy in this stub, unlike Unity, which calls
		/// OnDestroy on each destroyed script that had woken.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				// Every script hears OnDisable while the whole tree still stands, as in Unity.
				foreach (MonoBehaviour b in Tree(g).SelectMany(d => d.components.OfType<MonoBehaviour>()).ToList())
					if (b.awoken && Runs(b)) { Send(b, "OnDisable"); b.enabledValue = false; }
				foreach (GameObject d in Tree(g).Reverse().ToList())
				{
					foreach (Component c in d.components.ToList()) DestroyNow(c);
					d.destroyed = true;
				}
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b)
				{
					if (b.awoken && Runs(b)) Send(b, "OnDisable");
					b.coroutines.Clear();
				}
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		// Runs a coroutine until its next yield.
		internal static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				object y = top.Current;
				co.resumeFrame = Time.frameCount + 1;
				co.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0;
				if (y is WaitForSeconds) return;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is Coroutine other) { co.waitingFor = other; return; }
				// Any other yielded value, null included, resumes the coroutine in the next frame
				// between Update and LateUpdate; Unity instead resumes WaitForFixedUpdate after
				// the next FixedUpdate and WaitForEndOfFrame at the end of the same frame.
				return;
			}
			co.done = true;
		}

		static void RunCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine co in b.coroutines.ToList())
			{
				if (co.done || b.destroyed || !b.gameObject.activeInHierarchy || !b.coroutines.Contains(co)) continue;
				if (co.waitingFor != null) { if (!co.waitingFor.done) continue; co.waitingFor = null; }
				else if (Time.frameCount < co.resumeFrame || Time.time < co.resumeAt) continue;
				Step(co);
			}
			b.coroutines.RemoveAll(c => c.done);
		}

		internal static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			Time.frameCount++;
			Input.BeginFrame();

			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && Runs(b)) { b.started = true; Send(b, "Start"); }

			fixedAccumulator += Time.deltaTime;
			float fixedStep = Time.fixedDeltaTime;
			// Inside FixedUpdate, deltaTime reads the fixed step, as in Unity.
			Time.deltaTime = fixedStep;
			while (fixedAccumulator >= fixedStep && fixedStep > 0)
			{
				fixedAccumulator -= fixedStep;
				foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Send(b, "FixedUpdate");
			}
			Time.deltaTime = dt * Time.timeScale;

			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Send(b, "Update");
			foreach (MonoBehaviour b in Behaviours()) RunCoroutines(b);
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Send(b, "LateUpdate");

			GUI.BeginPass();
			// OnGUI runs once per frame here, unlike Unity, which calls it at least twice per
			// frame, for layout and repaint, and once more for each input event.
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Send(b, "OnGUI");

			foreach (var p in pendingDestroy.ToList())
				if (p.Value <= Time.time) { pendingDestroy.Remove(p); DestroyNow(p.Key); }
			objects.RemoveAll(g => g.destroyed);

			if (pendingLevel != null) LoadNow();
		}

		internal static void LoadNow()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in Live().Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
			pendingDestroy.RemoveAll(p => p.Key.destroyed);
			Application.loadedLevelName = level;
			StandIn.Print("[scene] " + level);
			List<GameObject> before = objects.ToList();
			loading = true;
			try { StandIn.sceneLoader?.Invoke(level); }
			finally { loading = false; }
			WakeAll(objects.Except(before));
		}

		internal static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			fixedAccumulator = 0;
			clock = 0;
			loading = false;
		}
	}

	// Instantiate: copies a whole object tree with its components; references into the copied tree
	// point at the copy. Scripts keep their serialized fields (public, or marked SerializeField).
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasLoading = Loop.loading;
			Loop.loading = true;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { Loop.loading = wasLoading; }
			if (!wasLoading) Loop.WakeAll(map.Values.OfType<GameObject>());
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<object, object> map)
		{
			GameObject to = new GameObject(from.name) { tag = from.tag, activeSelfValue = from.activeSelfValue };
			map[from] = to;
			map[from.transform] = to.transform;
			foreach (Component c in from.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				to.Attach(n);
				map[c] = n;
			}
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			if (parent != null) { to.transform.parent = parent; to.transform.localPosition = from.transform.localPosition; to.transform.localRotation = from.transform.localRotation; }
			foreach (Transform child in from.transform.children.ToList()) CopyTree(child.gameObject, to.transform, map);
			return to;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Transform) return;
			if (from is Behaviour fb) ((Behaviour)to).enabledValue = fb.enabledValue;
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.Name.Contains("<")) continue;
					bool script = from is MonoBehaviour;
					if (script && t.Namespace == "UnityEngine") continue;
					if (script && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object copy)) return copy;
			if (value is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			// Any other reference, such as a List or an instance of a plain serializable class, is
			// shared with the original here, whereas Unity's Instantiate gives the clone its own
			// copy of serialized lists and class-typed fields.
			return value;
		}
	}
}
