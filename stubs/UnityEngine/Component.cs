// Stand-in for UnityEngine.Component (plain, working): a part of a GameObject, with the object's lookups.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		internal void Attach (GameObject go) { owner = go; }

		public GameObject gameObject => owner;
		public Transform transform => owner?.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }

		public T GetComponent<T> () => owner.GetComponent<T> ();
		public Component GetComponent (Type type) => owner.GetComponent (type);
		public T[] GetComponents<T> () => owner.GetComponents<T> ();
		public T GetComponentInChildren<T> (bool includeInactive = false) => owner.GetComponentInChildren<T> (includeInactive);
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) => owner.GetComponentsInChildren<T> (includeInactive);
		public void SendMessage (string methodName) { owner.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { owner.SendMessage (methodName, value); }
	}
}
