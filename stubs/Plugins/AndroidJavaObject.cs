// Stand-in for UnityEngine.AndroidJavaObject (plain, working): records (and logs) every call in Calls and answers with plain values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		// Every constructor, call and static read, in order; tests read and clear it.
		public static readonly List<AndroidJavaCall> Calls = new List<AndroidJavaCall>();

		// A fixed device id, answered for Settings.Secure.getString(resolver, "android_id").
		public const string DeviceId = "device-0001";

		public readonly string className;

		protected AndroidJavaObject (string className, bool record)
		{
			this.className = className;
		}

		public AndroidJavaObject (string className, params object[] args) : this(className, false)
		{
			Record("<init>", args);
		}

		public void Call (string methodName, params object[] args) { Record(methodName, args); }

		public T Call<T> (string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName, args); }

		public T CallStatic<T> (string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName, args); }

		// A static field: an object for T = AndroidJavaObject, the field's name for a string constant.
		public T GetStatic<T> (string fieldName)
		{
			Record(fieldName, new object[0]);
			if (typeof(T) == typeof(string)) return (T)(object)fieldName;
			return Answer<T>(fieldName, null);
		}

		void Record (string method, object[] args)
		{
			AndroidJavaCall call = new AndroidJavaCall { ClassName = className, Method = method, Args = args ?? new object[0] };
			Calls.Add(call);
			Debug.Log("Android: " + call);
		}

		T Answer<T> (string name, object[] args)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + name, false);
			if (typeof(T) == typeof(string) && name == "getString" && args != null && Array.IndexOf(args, "android_id") >= 0)
				return (T)(object)DeviceId;
			return default(T);
		}
	}
}
