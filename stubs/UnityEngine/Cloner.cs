// Part of the Unity stand-in (not Unity API): Instantiate's copy of an object with its children and components, references into the original remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				Object copy = original.ShallowCopy ();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object> ();
			List<MonoBehaviour> outer = Runtime.deferred;
			bool template = Runtime.buildingTemplate;
			var list = new List<MonoBehaviour> ();
			Runtime.deferred = list;
			Runtime.buildingTemplate = false;
			GameObject root;
			try {
				root = Copy (source, map);
				root.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component c && !(c is Transform))
						CopyFields (c, (Component)pair.Value, map);
				if (position.HasValue) {
					root.transform.position = position.Value;
					root.transform.rotation = rotation.Value;
				}
			} finally {
				Runtime.deferred = outer;
				Runtime.buildingTemplate = template;
			}
			if (outer != null)
				outer.AddRange (list);
			else
				Runtime.WakeAll (list);
			return map [original];
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name) { layer = source.layer };
			copy.active = source.active;
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map [c] = copy.GetComponent (c.GetType ()) is Component made && !map.ContainsValue (made) ? made : copy.AddComponent (c.GetType ());
			foreach (Transform child in source.transform)
				Copy (child.gameObject, map).transform.SetParent (copy.transform, false);
			return copy;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b)
				((Behaviour)to).enabled = b.enabled;
			// Every writable instance field is copied, including private and non-serialized ones,
			// whereas Unity's Instantiate copies only serialized fields and leaves the rest as
			// their initializers set them.
			for (Type t = from.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly)
						f.SetValue (to, Map (f.GetValue (from), map));
		}

		static object Map (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue (o, out Object m) ? m : o;
			if (value is Array array) {
				var copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (Map (copy.GetValue (i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType ().IsGenericType && value.GetType ().GetGenericTypeDefinition () == typeof(List<>)
				&& typeof(Object).IsAssignableFrom (value.GetType ().GetGenericArguments () [0])) {
				var copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list)
					copy.Add (Map (item, map));
				return copy;
			}
			if (value != null && value.GetType ().IsClass && value.GetType ().IsDefined (typeof(SerializableAttribute), false) && value.GetType ().Assembly.GetName ().Name == "Assembly-CSharp") {
				object copy = Activator.CreateInstance (value.GetType ()); // a game's [Serializable] class is copied by value
				foreach (FieldInfo f in value.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue (copy, Map (f.GetValue (value), map));
				return copy;
			}
			// Any other reference, such as a Dictionary, is shared with the clone here; Unity does
			// not serialize it, so its clone gets its own.
			return value;
		}
	}
}
