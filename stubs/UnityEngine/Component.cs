// Stand-in for UnityEngine.Component (plain, working): a part of a GameObject, with the object's lookups.
namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		internal void Attach (GameObject go) { owner = go; }

		public GameObject gameObject => owner;
		public Transform transform => owner?.transform;

		public T GetComponent<T> () => owner.GetComponent<T> ();
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) => owner.GetComponentsInChildren<T> (includeInactive);
		public void SendMessage (string methodName, object value) { owner.SendMessage (methodName, value); }
	}
}
