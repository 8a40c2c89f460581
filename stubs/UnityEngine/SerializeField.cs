// Stand-in for UnityEngine.SerializeField (plain): marks a private field the scene or prefab fills.
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
