// Part of the Unity stand-in (not Unity API): fills a loaded scene's or prefab's serialized references before Awake.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class SerializedFields
	{
		/// <summary>
		/// Each public or [SerializeField] field left null of an engine object type (not in EngineHost.KeepNull) gets,
		/// in this order: the object named after the field below the script's object, if it carries that type; a game
		/// script (a type outside this assembly) of that type already in the scope; else that named object, or a child
		/// made with that name, carrying (AddComponent) the type. Assets get a blank instance. A null array or list
		/// gets EngineHost's length, or as many as the objects "field 0", "field 1", ... below, and its null elements are filled
		/// alike (named "field i", each its own); a null array of a game's [Serializable] class gets that length of new
		/// instances, each one's fields filled alike from below its object "field i". A game
		/// script made so is filled in turn (and is then the one of its type); other components made so stay blank.
		/// </summary>
		internal static void Fill (List<MonoBehaviour> list, GameObject[] scope)
		{
			List<MonoBehaviour> existing = scope.SelectMany (go => go.GetComponentsInChildren<MonoBehaviour> (true)).ToList ();
			var work = new Queue<MonoBehaviour> (list);
			while (work.Count > 0) {
				MonoBehaviour mb = work.Dequeue ();
				if (mb.destroyed)
					continue;
				foreach (FieldInfo f in Fields (mb.GetType ())) {
					if (Listed (EngineHost.KeepNull.Contains, mb, f))
						continue;
					Type type = f.FieldType;
					object value = f.GetValue (mb);
					if (type.IsArray && Known (type.GetElementType ())) {
						var array = value as Array;
						if (array == null)
							f.SetValue (mb, array = Array.CreateInstance (type.GetElementType (), Length (mb, f)));
						for (int i = 0; i < array.Length; i++)
							if (array.GetValue (i) as Object == null)
								array.SetValue (Make (mb.gameObject, f.Name + " " + i, type.GetElementType (), null, work), i);
					} else if (type.IsArray && value == null && type.GetElementType ().Assembly == mb.GetType ().Assembly && type.GetElementType ().IsDefined (typeof(SerializableAttribute), false)) {
						var array = Array.CreateInstance (type.GetElementType (), Length (mb, f));
						for (int i = 0; i < array.Length; i++) {
							object item = Activator.CreateInstance (type.GetElementType ());
							var row = (GameObject)Make (mb.gameObject, f.Name + " " + i, typeof(GameObject), null, work);
							foreach (FieldInfo part in Fields (item.GetType ()))
								if (Known (part.FieldType))
									part.SetValue (item, Make (row, part.Name, part.FieldType, null, work));
							array.SetValue (item, i);
						}
						f.SetValue (mb, array);
					} else if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof(List<>) && Known (type.GetGenericArguments () [0])) {
						var items = value as IList;
						if (items == null) {
							f.SetValue (mb, items = (IList)Activator.CreateInstance (type));
							for (int i = Length (mb, f); i > 0; i--)
								items.Add (null);
						}
						for (int i = 0; i < items.Count; i++)
							if (items [i] as Object == null)
								items [i] = Make (mb.gameObject, f.Name + " " + i, type.GetGenericArguments () [0], null, work);
					} else if (Known (type) && value as Object == null)
						f.SetValue (mb, Make (mb.gameObject, f.Name, type, existing, work));
				}
			}
		}

		static IEnumerable<FieldInfo> Fields (Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined (typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsDefined (typeof(System.NonSerializedAttribute), false))
						yield return f;
		}

		static bool Known (Type t) => typeof(Object).IsAssignableFrom (t) && !t.IsAbstract;

		static bool IsAsset (Type t) => t != typeof(GameObject) && !typeof(Component).IsAssignableFrom (t);

		static bool IsGameScript (Type t) => typeof(MonoBehaviour).IsAssignableFrom (t) && t.Assembly != typeof(MonoBehaviour).Assembly;

		static int Length (MonoBehaviour mb, FieldInfo f)
		{
			int n = 0;
			if (Listed (key => EngineHost.ArrayLengths.TryGetValue (key, out n), mb, f))
				return n;
			while (Named (mb.gameObject, f.Name + " " + n) != null)
				n++;
			if (n > 0)
				return n;
			Type element = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType.GetGenericArguments () [0];
			return IsAsset (element) ? EngineHost.DefaultArrayLength : EngineHost.DefaultObjectArrayLength;
		}

		/// <summary>Whether a host table holds the field, as "ScriptType.fieldName" (the script's own type or the declaring one).</summary>
		static bool Listed (Func<string, bool> has, MonoBehaviour mb, FieldInfo f) =>
			has (mb.GetType ().Name + "." + f.Name) || has (f.DeclaringType.Name + "." + f.Name);

		static Object Make (GameObject at, string name, Type type, List<MonoBehaviour> existing, Queue<MonoBehaviour> work)
		{
			if (IsAsset (type)) {
				var asset = (Object)Activator.CreateInstance (type, true);
				asset.name = name;
				return asset;
			}
			GameObject child = Named (at, name);
			if (child != null && type != typeof(GameObject) && child.GetComponent (type) is Component own)
				return own;
			if (IsGameScript (type) && existing != null) {
				MonoBehaviour found = existing.FirstOrDefault (s => !s.destroyed && type.IsInstanceOfType (s));
				if (found != null)
					return found;
			}
			if (child == null) {
				child = new GameObject (name);
				child.transform.SetParent (at.transform, false);
			}
			if (type == typeof(GameObject))
				return child;
			Component c = child.GetComponent (type);
			if (c == null) {
				c = child.AddComponent (type);
				if (IsGameScript (type)) {
					existing?.Add ((MonoBehaviour)c);
					work.Enqueue ((MonoBehaviour)c);
				}
			}
			return c;
		}

		/// <summary>The first object of that name below go (breadth first), as a prefab file's child lines make them.</summary>
		static GameObject Named (GameObject go, string name)
		{
			var queue = new Queue<Transform> (go.transform.children);
			while (queue.Count > 0) {
				Transform t = queue.Dequeue ();
				if (t.name == name)
					return t.gameObject;
				foreach (Transform c in t.children)
					queue.Enqueue (c);
			}
			return null;
		}
	}
}
