// Stand-in for NGUI's UIToggle (plain, working): a checkbox holding its checked state; checking one of a
// group (group not 0) clears the other active toggles of that group.
using System.Linq;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public int group;
	bool state;

	public bool value {
		get { return state; }
		set {
			state = value;
			if (value && group != 0)
				foreach (UIToggle other in EngineHost.Roots.SelectMany (r => r.GetComponentsInChildren<UIToggle> ()))
					if (other != this && other.group == group)
						other.state = false;
		}
	}
}
