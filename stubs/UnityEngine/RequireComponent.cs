// Stand-in for UnityEngine.RequireComponent (plain, working): AddComponent adds the required component first.
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type required;

		public RequireComponent (Type requiredComponent) { required = requiredComponent; }
	}
}
