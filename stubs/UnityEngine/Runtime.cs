// Engine core of the Unity stand-in (not Unity API): objects, scripts, messages by reflection, coroutines, invokes, destroys, scene loads, the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> (); // awoken, in wake order
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		internal static List<MonoBehaviour> deferred;   // scripts whose Awake waits for the scene, copy or prefab being built
		internal static bool buildingTemplate;          // new objects belong to a prefab, outside the scene
		internal static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>> ();
		static string pendingLoad;
		static AsyncOperation pendingOp;
		static int pendingFrame;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		const double Eps = 1e-6;

		// ---- objects and scripts ----

		internal static void Created (GameObject go)
		{
			if (buildingTemplate)
				go.template = true;
			else
				roots.Add (go);
		}

		internal static void Added (MonoBehaviour mb)
		{
			if (deferred != null) {
				mb.pending = true;
				deferred.Add (mb);
			} else if (mb.gameObject.activeInHierarchy)
				Wake (mb);
		}

		static void Wake (MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed)
				return;
			mb.awoken = true;
			mb.pending = false;
			scripts.Add (mb);
			Send (mb, "Awake");
			if (!mb.destroyed && mb.isActiveAndEnabled && !mb.enableSent) {
				mb.enableSent = true;
				Send (mb, "OnEnable");
			}
		}

		/// <summary>Awake and OnEnable, in creation order, for the scripts of a scene or copy just built.</summary>
		internal static void WakeAll (List<MonoBehaviour> list)
		{
			foreach (MonoBehaviour mb in list) {
				mb.pending = false;
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Wake (mb);
			}
		}

		internal static void ActiveChanged (GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (go.activeInHierarchy != nowActive)
					return;
				if (!(c is MonoBehaviour mb) || mb.destroyed)
					continue;
				if (nowActive) {
					if (!mb.awoken) {
						if (!mb.pending)
							Wake (mb);
					} else if (mb.enabled && !mb.enableSent) {
						mb.enableSent = true;
						Send (mb, "OnEnable");
					}
				} else {
					StopCoroutines (mb, co => true);
					if (mb.enableSent) {
						mb.enableSent = false;
						Send (mb, "OnDisable");
					}
				}
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf && go.activeInHierarchy == nowActive)
					ActiveChanged (child.gameObject, nowActive);
		}

		internal static void EnabledChanged (MonoBehaviour mb)
		{
			if (!mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy)
				return;
			if (mb.enabled && !mb.enableSent) {
				mb.enableSent = true;
				Send (mb, "OnEnable");
			} else if (!mb.enabled && mb.enableSent) {
				mb.enableSent = false;
				Send (mb, "OnDisable");
			}
		}

		// ---- messages ----

		static MethodInfo Find (Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (methods.TryGetValue (key, out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == argc && !m.IsGenericMethodDefinition);
			return methods [key] = found;
		}

		/// <summary>Calls a method of any visibility by name; an exception in it is logged, as Unity does.</summary>
		internal static object Call (MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = Find (mb.GetType (), name, args.Length);
			if (m == null && args.Length == 1) {
				m = Find (mb.GetType (), name, 0);
				args = new object[0];
			}
			if (m == null)
				return null;
			try {
				return m.Invoke (mb, args);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
		}

		/// <summary>Sends a Unity message; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Send (MonoBehaviour mb, string name, params object[] args)
		{
			if (Call (mb, name, args) is IEnumerator routine)
				StartCoroutine (mb, routine, name);
		}

		static void SendAll (string name, params object[] args)
		{
			foreach (MonoBehaviour mb in scripts.ToArray ())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Send (mb, name, args);
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartCoroutine (MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (!mb.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb, method = method };
			co.stack.Push (routine);
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void Step (Coroutine co)
		{
			while (!co.done) {
				IEnumerator top = co.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Debug.LogException (e);
					Finish (co);
					return;
				}
				if (co.done)
					return;
				if (!more) {
					co.stack.Pop ();
					if (co.stack.Count == 0) {
						Finish (co);
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) {
					co.stack.Push (nested);
					continue;
				}
				co.wait = y;
				co.frame = Time.frameCount;
				if (y is WaitForSeconds w)
					co.due = Time.now + w.seconds;
				return;
			}
		}

		static void Finish (Coroutine co)
		{
			co.done = true;
			coroutines.Remove (co);
			foreach (Coroutine waiter in coroutines.ToArray ())
				if (waiter.wait == co && !waiter.done && Alive (waiter.owner)) {
					waiter.wait = null;
					Step (waiter);
				}
		}

		static bool Alive (MonoBehaviour mb) => !mb.destroyed && mb.gameObject.activeInHierarchy;

		static bool Ready (Coroutine co)
		{
			if (Time.frameCount <= co.frame)
				return false;
			switch (co.wait) {
			case WaitForSeconds _:
				return Time.now + Eps >= co.due;
			case Coroutine c:
				return c.done;
			case AsyncOperation op:
				return op.isDone;
			case WWW www:
				www.WaitUntilDone ();
				return true;
			default:
				return true;
			}
		}

		internal static void StopCoroutines (MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray ())
				if (ReferenceEquals (co.owner, mb) && which (co)) {
					co.done = true;
					coroutines.Remove (co);
				}
		}

		internal static void AddInvoke (MonoBehaviour mb, string method, float delay)
		{
			invokes.Add (new Invocation { target = mb, method = method, due = Time.now + delay });
		}

		// ---- destruction ----

		internal static void QueueDestroy (Object obj, float delay)
		{
			doomed.Add (new KeyValuePair<Object, double> (obj, Time.now + delay));
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go) {
				Transform parent = go.transform.parent;
				DestroyTree (go);
				if (parent != null)
					parent.children.Remove (go.transform);
				else
					roots.Remove (go);
			} else if (obj is Transform) {
				Debug.LogError ("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			} else if (obj is Component c) {
				if (c is MonoBehaviour mb)
					Dispose (mb);
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			} else
				obj.destroyed = true;
		}

		static void DestroyTree (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb)
					Dispose (mb);
			foreach (Transform child in go.transform)
				DestroyTree (child.gameObject);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
		}

		static void Dispose (MonoBehaviour mb)
		{
			if (mb.destroyed)
				return;
			if (mb.enableSent) {
				mb.enableSent = false;
				Send (mb, "OnDisable");
			}
			StopCoroutines (mb, co => true);
			if (mb.awoken)
				Send (mb, "OnDestroy");
			mb.destroyed = true;
			invokes.RemoveAll (i => ReferenceEquals (i.target, mb));
		}

		// ---- scenes ----

		/// <summary>The scene loads at the end of this frame, or of the next one for an async load.</summary>
		internal static AsyncOperation RequestLoad (string name, bool async)
		{
			pendingLoad = name;
			pendingFrame = Time.frameCount + (async ? 1 : 0);
			return pendingOp = new AsyncOperation ();
		}

		internal static void LoadScene (string name)
		{
			if (!scenes.TryGetValue (name, out KeyValuePair<int, Action> scene)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject root in roots.ToArray ())
				if (!root.kept)
					DestroyNow (root);
			bool first = Application.loadedLevelName == null;
			Application.loadedLevelName = name;
			var list = new List<MonoBehaviour> ();
			List<MonoBehaviour> outer = deferred;
			deferred = list;
			try {
				scene.Value ();
				SerializedFields.Fill (list, roots.ToArray ());
			} finally {
				deferred = outer;
			}
			WakeAll (list);
			if (!first)
				SendAll ("OnLevelWasLoaded", scene.Key);
		}

		// ---- the frame loop ----

		internal static void Frame ()
		{
			Input.BeginFrame ();
			// deltaTime is always the fixed EngineHost.FrameTime scaled by timeScale, whereas
			// Unity measures how long each frame really took.
			Time.deltaTime = EngineHost.FrameTime * Time.timeScale;
			foreach (MonoBehaviour mb in scripts.ToArray ())
				if (!mb.destroyed && !mb.started && mb.isActiveAndEnabled) {
					mb.started = true;
					Send (mb, "Start");
				}
			foreach (MonoBehaviour mb in scripts.ToArray ())
				if (!mb.destroyed && mb.started && mb.isActiveAndEnabled)
					Send (mb, "Update");
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (co.done)
					continue;
				if (!Alive (co.owner)) {
					co.done = true;
					coroutines.Remove (co);
				} else if (Ready (co)) {
					co.wait = null;
					Step (co);
				}
			}
			foreach (Invocation inv in invokes.ToArray ()) {
				if (!invokes.Contains (inv) || Time.now + Eps < inv.due)
					continue;
				invokes.Remove (inv);
				if (!inv.target.destroyed)
					Call (inv.target, inv.method, new object[0]);
			}
			foreach (MonoBehaviour mb in scripts.ToArray ())
				if (!mb.destroyed && mb.started && mb.isActiveAndEnabled)
					Send (mb, "LateUpdate");
			foreach (KeyValuePair<Object, double> d in doomed.ToArray ())
				if (d.Value <= Time.now + Eps) {
					doomed.Remove (d);
					DestroyNow (d.Key);
				}
			if (pendingLoad != null && Time.frameCount >= pendingFrame) {
				string name = pendingLoad;
				AsyncOperation op = pendingOp;
				pendingLoad = null;
				LoadScene (name);
				op.isDone = true;
			}
			scripts.RemoveAll (mb => mb.destroyed);
			Input.EndFrame ();
			Time.now += Time.deltaTime;
			// Real time also advances by the fixed FrameTime on each frame, rather than by
			// wall-clock time as it does in Unity.
			Time.real += EngineHost.FrameTime;
			Time.frameCount++;
		}

		internal static void SendToAll (string message, bool value) { SendAll (message, value); }

		internal static void Reset ()
		{
			foreach (GameObject root in roots.ToArray ())
				DestroyNow (root);
			roots.Clear ();
			scripts.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			doomed.Clear ();
			deferred = null;
			buildingTemplate = false;
			pendingLoad = null;
			pendingOp = null;
		}
	}
}
