// Stand-in for UnityEngine.Behaviour (plain, working): a component that can be enabled; scripts get OnEnable/OnDisable.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (value == on)
					return;
				on = value;
				if (this is MonoBehaviour mb)
					Runtime.EnabledChanged (mb);
			}
		}

		public bool isActiveAndEnabled => on && gameObject != null && gameObject.activeInHierarchy;
	}
}
