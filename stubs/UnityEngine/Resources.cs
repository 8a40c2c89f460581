// Stand-in for UnityEngine.Resources (plain, working): loads prefabs, text, textures and clips from Assets/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object> ();
		static readonly string[] TextFiles = { ".txt", ".json", ".xml", ".csv", ".bytes" };
		static readonly string[] ImageFiles = { ".png", ".jpg", ".jpeg" };
		static readonly string[] SoundFiles = { ".wav", ".mp3", ".ogg" };

		public static Object Load (string path) => Load (path, null);
		public static T Load<T> (string path) where T : Object => Load (path, typeof(T)) as T;

		public static Object Load (string path, Type type)
		{
			string file = FindFile (path, type);
			if (file == null)
				return null;
			string ext = Path.GetExtension (file).ToLowerInvariant ();
			string key = file + "|" + (WantsPrefab (type) ? "" : type.Name);
			if (!cache.TryGetValue (key, out Object asset)) {
				string name = Path.GetFileNameWithoutExtension (file);
				// Images and sounds become objects that hold only a name, and the file's pixels or
				// samples are never read, whereas Unity loads the data.
				if (ext == ".prefab" && WantsPrefab (type))
					asset = Prefabs.Build (name, File.ReadAllLines (file));
				else if (type == typeof(Texture) || type == typeof(Texture2D) || ImageFiles.Contains (ext))
					asset = new Texture2D { name = name };
				else if (type == typeof(AudioClip) || SoundFiles.Contains (ext))
					asset = new AudioClip { name = name };
				else if (TextFiles.Contains (ext) || type == typeof(TextAsset))
					asset = new TextAsset (File.ReadAllBytes (file)) { name = name };
				cache [key] = asset;
			}
			return asset != null && (type == null || type.IsInstanceOfType (asset)) ? asset : null;
		}

		static bool WantsPrefab (Type type) => type == null || type.IsAssignableFrom (typeof(GameObject));

		/// <summary>
		/// Nothing is freed and the cache is kept, and the operation comes back already done; Unity
		/// instead unloads assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets () => new AsyncOperation { isDone = true };

		/// <summary>The file for a Resources path, each part matched ignoring case; a prefab first when a GameObject is asked for.</summary>
		static string FindFile (string path, Type type)
		{
			string dir = Folder ();
			string[] parts = path.Replace ('\\', '/').Split ('/');
			for (int i = 0; i < parts.Length - 1; i++) {
				dir = Directory.GetDirectories (dir).FirstOrDefault (d => string.Equals (Path.GetFileName (d), parts [i], StringComparison.OrdinalIgnoreCase));
				if (dir == null)
					return null;
			}
			return Directory.GetFiles (dir)
				.Where (f => string.Equals (Path.GetFileNameWithoutExtension (f), parts [parts.Length - 1], StringComparison.OrdinalIgnoreCase))
				.OrderBy (f => (Path.GetExtension (f) == ".prefab") == WantsPrefab (type) ? 0 : 1).FirstOrDefault ();
		}

		static string Folder ()
		{
			if (EngineHost.ResourcesFolder != null)
				return EngineHost.ResourcesFolder;
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory () })
				for (var d = new DirectoryInfo (start); d != null; d = d.Parent)
					if (Directory.Exists (Path.Combine (d.FullName, "Assets", "Resources")))
						return EngineHost.ResourcesFolder = Path.Combine (d.FullName, "Assets", "Resources");
			throw new DirectoryNotFoundException ("Assets/Resources not found; set EngineHost.ResourcesFolder");
		}

		internal static void Reset () { cache.Clear (); }
	}
}
