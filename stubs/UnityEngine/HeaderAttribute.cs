// Stand-in for UnityEngine.HeaderAttribute (plain): an inspector heading, no effect here.
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}
}
