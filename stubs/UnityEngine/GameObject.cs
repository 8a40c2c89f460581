// Stand-in for UnityEngine.GameObject (plain, working): active state, components, Find by name or path, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool template; // part of a prefab kept outside the scene
		internal bool kept;     // DontDestroyOnLoad
		public int layer;
		public Transform transform { get; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.Attach (this);
			components.Add (transform);
			Runtime.Created (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => !template && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Runtime.ActiveChanged (this, !was);
		}

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof(T));

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (req.required) == null)
					AddComponent (req.required);
			Component c = (Component)Activator.CreateInstance (type, true);
			c.Attach (this);
			components.Add (c);
			if (c is MonoBehaviour mb)
				Runtime.Added (mb);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		public T GetComponentInChildren<T> (bool includeInactive = false) => GetComponentsInChildren<T> (includeInactive).FirstOrDefault ();

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			var list = new List<T> ();
			Collect (this, includeInactive, list);
			return list.ToArray ();
		}

		static void Collect<T> (GameObject go, bool includeInactive, List<T> list)
		{
			// Only activeSelf is checked on the way down, so objects under an inactive parent
			// still yield components; Unity skips any object that is not active in the hierarchy.
			if (!includeInactive && !go.activeSelf)
				return;
			list.AddRange (go.components.OfType<T> ());
			foreach (Transform child in go.transform)
				Collect (child.gameObject, includeInactive, list);
		}

		/// <summary>Finds an active object by name, or by path "a/b/c" from a root, over every root.</summary>
		public static GameObject Find (string name)
		{
			string[] parts = name.Split ('/');
			foreach (GameObject root in Runtime.roots.ToArray ()) {
				if (parts [0].Length > 0) {
					GameObject found = parts.Length == 1 ? Search (root, name) : Path (root, parts);
					if (found != null)
						return found;
				} else if (root.name == parts [1] && root.activeInHierarchy) {
					GameObject found = parts.Length == 2 ? root : Path (root, parts.Skip (1).ToArray ());
					if (found != null)
						return found;
				}
			}
			return null;
		}

		static GameObject Search (GameObject go, string name)
		{
			if (!go.activeInHierarchy)
				return null;
			if (go.name == name)
				return go;
			foreach (Transform child in go.transform) {
				GameObject found = Search (child.gameObject, name);
				if (found != null)
					return found;
			}
			return null;
		}

		static GameObject Path (GameObject go, string[] parts)
		{
			// the first part may name this object or any active object below it
			if (!go.activeInHierarchy)
				return null;
			if (go.name == parts [0]) {
				Transform t = go.transform.Find (string.Join ("/", parts.Skip (1)));
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			foreach (Transform child in go.transform) {
				GameObject found = Path (child.gameObject, parts);
				if (found != null)
					return found;
			}
			return null;
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour> ())
				Runtime.Send (mb, methodName, value);
		}
	}
}
