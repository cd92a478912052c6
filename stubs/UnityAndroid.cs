// Stands in for Unity's Android Java bridge for headless runs: every call goes to CallHandler.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// The phone's Java side (stand-in extra): (class name, method or field name, arguments) -> answer.
		public static Func<string, string, object[], object> CallHandler = (className, method, args) =>
		{
			Console.WriteLine("AndroidJava: " + className + "." + method + "(" + string.Join(", ", args) + ")");
			return null;
		};

		public readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		object Ask(string name, object[] args) { return CallHandler(className, name, args ?? new object[0]); }
		static T As<T>(object answer)
		{
			if (answer == null) return default(T);
			return answer is T t ? t : (T)Convert.ChangeType(answer, typeof(T));
		}

		public void Call(string methodName, params object[] args) { Ask(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return As<T>(Ask(methodName, args)); }
		public T Get<T>(string fieldName) { return As<T>(Ask(fieldName, null)); }
		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
			return As<T>(Ask(fieldName, null));
		}
		public IntPtr GetRawObject() { return IntPtr.Zero; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
