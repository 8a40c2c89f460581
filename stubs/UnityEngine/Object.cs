// Stand-in for UnityEngine.Object (plain, working): names, Unity-style null for destroyed objects, Destroy, Instantiate.
using System;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name {
			get { return this is Component c && c.gameObject != null ? c.gameObject.name : objectName; }
			set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
		}

		static bool IsNull (Object o) => ReferenceEquals (o, null) || o.destroyed;
		public static bool operator == (Object a, Object b) => IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !IsNull (o);
		public override bool Equals (object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode () => base.GetHashCode ();
		public override string ToString () => name + " (" + GetType ().FullName + ")";

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { if (obj) Runtime.QueueDestroy (obj, t); }
		public static void DestroyImmediate (Object obj) { if (obj) Runtime.DestroyNow (obj); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// The root of the object's hierarchy is marked kept here, whereas Unity applies
			// DontDestroyOnLoad only to root objects and warns when given a child.
			if (go) go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate (Object original) => Cloner.Clone (original, null, null);
		public static T Instantiate<T> (T original) where T : Object => (T)Cloner.Clone (original, null, null);
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone (original, position, rotation);

		internal Object ShallowCopy () => (Object)MemberwiseClone ();
	}
}
