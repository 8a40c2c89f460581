// Stand-in for UnityEngine.Transform (plain, working): the object tree with local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentT; } set { SetParent (value); } }
		public Transform root => parentT == null ? this : parentT.root;
		public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();

		public void SetParent (Transform p) { SetParent (p, true); }

		public void SetParent (Transform p, bool worldPositionStays)
		{
			if (p == parentT)
				return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentT != null)
				parentT.children.Remove (this);
			else
				Runtime.roots.Remove (gameObject);
			parentT = p;
			if (p != null)
				p.children.Add (this);
			else if (!gameObject.template)
				Runtime.roots.Add (gameObject);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3 (Div (scale.x, ps.x), Div (scale.y, ps.y), Div (scale.z, ps.z));
			}
			if (was != gameObject.activeInHierarchy)
				Runtime.ActiveChanged (gameObject, !was);
		}

		static float Div (float a, float b) => b == 0f ? 0f : a / b;

		/// <summary>
		/// Parent scales are multiplied axis by axis and parent rotations are ignored, whereas
		/// Unity's lossyScale takes rotated parents into account.
		/// </summary>
		public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale);

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.TransformPoint (localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }

		public Vector3 TransformPoint (Vector3 p) => position + rotation * Vector3.Scale (lossyScale, p);

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (Div (local.x, s.x), Div (local.y, s.y), Div (local.z, s.z));
		}

		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position); }

		/// <summary>Finds a child by name or path "a/b" below this transform, active or not.</summary>
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
	}
}
