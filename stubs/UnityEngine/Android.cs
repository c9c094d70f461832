// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass/AndroidJavaObject, a device bridge that does nothing and never throws.

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject (string className, params object[] args)
		{
		}

		public void Call (string methodName, params object[] args)
		{
		}

		/// <summary>A new do-nothing object for AndroidJavaObject, else the default value.</summary>
		public T Call<T> (string methodName, params object[] args)
		{
			return Result<T> (methodName);
		}

		public void CallStatic (string methodName, params object[] args)
		{
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return Result<T> (methodName);
		}

		/// <summary>A string field gives its own name; an object field a new do-nothing object.</summary>
		public T GetStatic<T> (string fieldName)
		{
			if (typeof(T) == typeof(string)) {
				return (T)(object)fieldName;
			}
			return Result<T> (fieldName);
		}

		static T Result<T> (string name)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) {
				return (T)(object)new AndroidJavaObject (name);
			}
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}
