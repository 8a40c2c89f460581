// Stand-in for UnityEngine.AddComponentMenu (plain): an editor menu path, no effect here.
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
