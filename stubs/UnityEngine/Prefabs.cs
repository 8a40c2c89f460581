// Part of the Unity stand-in (not Unity API): builds a prefab template from its plain-text file (its format below).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Prefabs
	{
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();

		/// <summary>
		/// Line 1: the scripts on the root; each further line: a child path "a/b", optionally ": scripts" on that child.
		/// The template stays outside the scene (no Awake); its scripts' serialized fields are filled.
		/// </summary>
		internal static GameObject Build (string name, string[] lines)
		{
			List<MonoBehaviour> outer = Runtime.deferred;
			bool template = Runtime.buildingTemplate;
			Runtime.deferred = new List<MonoBehaviour> ();
			Runtime.buildingTemplate = true;
			try {
				var root = new GameObject (name);
				for (int i = 0; i < lines.Length; i++) {
					string line = lines [i].Trim ();
					if (i == 0) {
						AddScripts (root, line);
						continue;
					}
					if (line.Length == 0)
						continue;
					int colon = line.IndexOf (':');
					GameObject go = root;
					foreach (string part in (colon < 0 ? line : line.Substring (0, colon)).Split ('/')) {
						Transform child = go.transform.Find (part.Trim ());
						if (child == null) {
							child = new GameObject (part.Trim ()).transform;
							child.SetParent (go.transform, false);
						}
						go = child.gameObject;
					}
					if (colon >= 0)
						AddScripts (go, line.Substring (colon + 1));
				}
				SerializedFields.Fill (Runtime.deferred, new[] { root });
				return root;
			} finally {
				Runtime.deferred = outer;
				Runtime.buildingTemplate = template;
			}
		}

		static void AddScripts (GameObject go, string names)
		{
			foreach (string name in names.Split (new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries)) {
				Type type = Resolve (name);
				if (type == null)
					Debug.LogWarning ("The referenced script (" + name + ") on this Behaviour is missing!");
				else
					go.AddComponent (type);
			}
		}

		/// <summary>A component class by name, over every loaded assembly.</summary>
		static Type Resolve (string name)
		{
			if (types.TryGetValue (name, out Type found))
				return found;
			Func<Type> search = () => AppDomain.CurrentDomain.GetAssemblies ()
				.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null).ToArray (); } })
				.FirstOrDefault (t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom (t));
			found = search ();
			if (found == null) {
				try {
					Assembly.Load ("Assembly-CSharp");
				} catch (Exception) {
				}
				found = search ();
			}
			return types [name] = found;
		}
	}
}
