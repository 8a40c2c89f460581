// Stand-in for NGUI's EventDelegate (plain, working): a callback, or a method of a script called by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

	public EventDelegate (Callback call) { mCallback = call; }

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public void Execute ()
	{
		if (mCallback != null) { mCallback(); return; }
		if (mTarget == null) return;
		// Only a parameterless method is found here, whereas NGUI's EventDelegate can also call
		// methods with parameters.
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName,
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		((Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m))();
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	public static void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null) list[i].Execute();
	}
}
