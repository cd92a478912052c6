// Stands in for Unity's Android Java bridge and the phone's Java side (China sign-in SDK, billing, package manager).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// The phone's Java side (stand-in extra): (class name, method or field name, arguments) -> answer.
		public static Func<string, string, object[], object> CallHandler = ChinaSdk.Answer;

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

	// The Java side's answers. Sign-in and billing answer as the SDK does, by a message to
	// GameContainer on the next frame; no app is installed.
	public static class ChinaSdk
	{
		// Billing answers paid only when a test sets this; nothing in the game or host does.
		public static bool PaymentsSucceed;

		internal static object Answer(string className, string method, object[] args)
		{
			Console.WriteLine("AndroidJava: " + className + "." + method + "(" + string.Join(", ", args) + ")");
			if (method == "showLogin")
			{
				string user = Environment.GetEnvironmentVariable("SM_USER");
				if (string.IsNullOrEmpty(user)) user = "player";
				string time = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
				Send("WanCMSLogInSuccess", new Dictionary<string, string> { { "userName", user }, { "loginTime", time }, { "sign", Sign(user, time) } });
			}
			else if (method == "showPayment")
			{
				JsonElement order = JsonDocument.Parse((string)args[0]).RootElement;
				string code = order.GetProperty("productCode").GetString();
				if (PaymentsSucceed)
				{
					// The billing platform tells the game's server of the payment, then the game.
					GameServer.PaymentReceived(order.GetProperty("callbackMessage").GetString());
					Send("WanCMSPaymentSuccess", new Dictionary<string, string> { { "message", "paid" }, { "productName", code } });
				}
				else Send("WanCMSPaymentFail", new Dictionary<string, string> { { "message", "unpaid" }, { "productName", code } });
			}
			else if (method == "getPackageManager") return new AndroidJavaObject("android.content.pm.PackageManager");
			else if (method == "getInstalledPackages") return new AndroidJavaObject("java.util.List");
			else if (className == "java.util.List" && method == "size") return 0;
			return null;
		}

		static void Send(string message, Dictionary<string, string> json)
		{
			string text = JsonSerializer.Serialize(json);
			EngineLoop.Post(() => GameObject.Find("GameContainer").SendMessage(message, text));
		}

		// The SDK's login signature: MD5 of the user name and login time.
		static string Sign(string user, string time)
		{
			return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(user + time))).ToLowerInvariant();
		}
	}
}
