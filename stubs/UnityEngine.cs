// Stands in for the Unity engine's values, services, assets and scenes for headless runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return a * d; }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override bool Equals(object o) { return o is Vector2 v && x == v.x && y == v.y; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Unscale(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		internal static Quaternion Mul(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized;
			if (f == Vector3.zero || r == Vector3.zero) return identity;
			Vector3 u = Vector3.Cross(f, r);
			float tr = r.x + u.y + f.z, s;
			if (tr > 0) { s = (float)Math.Sqrt(tr + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (r.x > u.y && r.x > f.z) { s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (u.y > f.z) { s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}
	}

	public struct Rect
	{
		public float x, y;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float width { get; set; }
		public float height { get; set; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
		public float grayscale { get { return 0.299f * r + 0.587f * g + 0.114f * b; } }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color32(Color c)
		{
			return new Color32(To(c.r), To(c.g), To(c.b), To(c.a));
		}
		static byte To(float v) { return (byte)Math.Round(Mathf.Clamp01(v) * 255f); }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Max(params float[] values) { float m = values.Length > 0 ? values[0] : 0; foreach (float v in values) if (v > m) m = v; return m; }
		public static int Max(params int[] values) { int m = values.Length > 0 ? values[0] : 0; foreach (int v in values) if (v > m) m = v; return m; }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Min(params float[] values) { float m = values.Length > 0 ? values[0] : 0; foreach (float v in values) if (v < m) m = v; return m; }
		public static int Min(params int[] values) { int m = values.Length > 0 ? values[0] : 0; foreach (int v in values) if (v < m) m = v; return m; }
	}

	public static class Debug
	{
		/// <summary>
		/// Fixed at false here, whereas Unity gives true in the Editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
		public static void LogError(object message) { Console.Error.WriteLine(message ?? "Null"); }
	}

	// The clock is simulated: it advances by deltaTime per frame, so runs are repeatable.
	public static class Time
	{
		/// <summary>
		/// This is a fixed 1/30 s on every frame, whereas Unity gives the measured length of the
		/// last frame. realtimeSinceStartup below likewise follows this simulated clock instead of
		/// wall time.
		/// </summary>
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get { return (float)EngineLoop.clock; } }
		public static float realtimeSinceStartup { get { return (float)EngineLoop.clock; } }
		public static int frameCount { get; internal set; }
	}

	// The pointer (the mouse, or one finger), which the host presses over an object, moves and lets go.
	// There is no layout: the object it is over is what a 2D point query there hits, and its position
	// is that object's (the stand-in camera maps screen to world one to one).
	public static class Input
	{
		internal static GameObject over;
		static bool held;
		static int downFrame = -1, upFrame = -1;
		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Only button 0 is tracked here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && downFrame == Time.frameCount; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && upFrame == Time.frameCount; }

		// From the next frame on the pointer is over target (null: none), pressed or not.
		public static void Point(GameObject target, bool pressed)
		{
			over = target;
			mousePosition = target == null ? Vector3.zero : target.transform.position;
			if (pressed && !held) downFrame = Time.frameCount;
			if (!pressed && held) upFrame = Time.frameCount;
			held = pressed;
		}

		internal static void Reset()
		{
			Point(null, false);
			downFrame = upFrame = -1;
		}
	}

	/// <summary>
	/// Empty here, while Unity's Touch carries position, phase and finger id.
	/// </summary>
	public struct Touch { }

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, WebGLPlayer = 17 }
	public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public static class Application
	{
		public static bool isQuitting { get; internal set; }
		/// <summary>
		/// platform, identifier, version and systemLanguage are fixed values here, whereas Unity
		/// reports the real device, the build settings and the user's language.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string identifier { get { return "cn.example.footballmanager"; } }
		public static string version { get { return "1.0"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>
		/// Here the folder comes from SM_DATA_DIR, or else a folder under the system temp path, and
		/// it is created on every read. Unity gives a per-app folder chosen by the platform.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("SM_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "sm-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		/// <summary>
		/// Only prints the address, while Unity opens it in the browser or in the app that handles
		/// it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Sends OnApplicationQuit but leaves the process and the frame loop running, whereas
		/// Unity's player exits.
		/// </summary>
		public static void Quit() { EngineLoop.Quit(); }
	}

	// Kept as a JSON object in the data folder, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string loadedFrom;

		static Dictionary<string, object> Prefs
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
				if (prefs != null && loadedFrom == file) return prefs;
				prefs = new Dictionary<string, object>();
				loadedFrom = file;
				if (File.Exists(file))
					foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
						prefs[kv.Key] = kv.Value.ValueKind == JsonValueKind.Number ? kv.Value.GetInt32() : (object)kv.Value.GetString();
				return prefs;
			}
		}
		/// <summary>
		/// Each set rewrites the whole file at once, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		static void Set(string key, object value)
		{
			Prefs[key] = value;
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(prefs));
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; } = "";
		public override string ToString() { return text; }
	}

	public class Texture2D : Object
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public int width { get; private set; }
		public int height { get; private set; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture == null ? "" : texture.name }; }
	}

	// TextAssets are the files in Resources/ beside the program; other assets are blank objects,
	// a GameObject is a placeholder prefab (not in the scene).
	public static class Resources
	{
		internal static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		static Object Load(string path, Type type)
		{
			// An untyped load gives only a text file here, while Unity's untyped Resources.Load
			// returns whatever asset is at the path.
			if (type == typeof(Object) || type == typeof(TextAsset)) return LoadText(path);
			if (cache.TryGetValue((type, path), out Object o) && o) return o;
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject)) o = GameObject.Placeholder(last, null);
			else if (type.IsSubclassOf(typeof(Component))) o = GameObject.Placeholder(last, null).GetComponent(type);
			else
			{
				o = (Object)Activator.CreateInstance(type, true);
				o.name = last;
			}
			return cache[(type, path)] = o;
		}

		static TextAsset LoadText(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			string[] found = File.Exists(full) ? new[] { full } : Directory.GetFiles(dir, file + ".*");
			if (found.Length == 0) return null;
			Array.Sort(found, StringComparer.Ordinal);
			return new TextAsset { name = file, text = File.ReadAllText(found[0]) };
		}
	}

	public static class JsonUtility
	{
		/// <summary>
		/// Unity's JsonUtility fills only public and [SerializeField] fields. System.Text.Json with
		/// IncludeFields fills public fields and public properties, and skips private
		/// [SerializeField] fields.
		/// </summary>
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true }); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public struct RaycastHit2D
	{
		public Transform transform { get; internal set; }
	}

	// A 2D collider: what a 2D raycast hits.
	public class Collider2D : Behaviour { }

	public static class Physics2D
	{
		// A query at the pointer's position hits the active object under the pointer if it carries a
		// 2D collider.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
		{
			// direction is ignored and nothing is measured along it. Unity casts a ray from origin
			// along direction and can hit several colliders, while this returns at most one hit.
			if (Input.over == null || !Input.over.activeInHierarchy || origin != (Vector2)Input.mousePosition || !Input.over.components.Exists(c => c is Collider2D))
				return new RaycastHit2D[0];
			return new[] { new RaycastHit2D { transform = Input.over.transform } };
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.tag == "MainCamera") return c;
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				var list = new List<Camera>();
				foreach (Transform t in EngineLoop.SceneObjects(true))
					foreach (Component c in t.go.components)
						if (c is Camera cam && cam.enabled) list.Add(cam);
				return list.ToArray();
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	// Records the last value given to each parameter.
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets a flag: nothing is emitted and isPlaying never turns false. Unity's system
		/// stops after its duration unless it loops.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<(string field, byte[] data, string file, string mime)> files = new List<(string, byte[], string, string)>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName = "file.dat", string mimeType = "application/octet-stream")
		{
			files.Add((fieldName, contents, fileName, mimeType));
		}
	}

	// Real HTTP, done inside the constructor. Hosts other than loopback are sent to the local
	// server stand-in (ServerBaseUrl), keeping the path and query.
	public class WWW : IDisposable
	{
		public static string ServerBaseUrl { get; set; } = Environment.GetEnvironmentVariable("SM_SERVER_URL") is string s && s.Length > 0 ? s : "http://127.0.0.1:8765";
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		public bool isDone { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
		/// <summary>
		/// Stored only; requests here are not affected by it.
		/// </summary>
		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				// Only the width and height in a PNG header are read, and no pixels are decoded.
				// Any other data gives a 0 by 0 texture, whereas Unity decodes PNG and JPEG
				// images.
				bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				return png ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) : new Texture2D(0, 0);
			}
		}

		public WWW(string url) { Send(url, null); }
		public WWW(string url, byte[] postData)
		{
			var content = new ByteArrayContent(postData);
			content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			Send(url, content);
		}
		public WWW(string url, WWWForm form)
		{
			if (form.files.Count == 0) Send(url, new FormUrlEncodedContent(form.fields));
			else
			{
				var content = new MultipartFormDataContent();
				foreach (var f in form.fields) content.Add(new StringContent(f.Value), f.Key);
				foreach (var f in form.files)
				{
					var part = new ByteArrayContent(f.data);
					part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mime);
					content.Add(part, f.field, f.file);
				}
				Send(url, content);
			}
		}

		internal static string Redirect(string url)
		{
			if (url.StartsWith("//")) url = "https:" + url;
			var uri = new Uri(url);
			if (uri.IsLoopback) return url;
			return ServerBaseUrl.TrimEnd('/') + uri.PathAndQuery;
		}

		void Send(string url, HttpContent content)
		{
			try
			{
				var request = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, Redirect(url)) { Content = content };
				using (HttpResponseMessage response = client.Send(request))
				{
					var ms = new MemoryStream();
					response.Content.ReadAsStream().CopyTo(ms);
					bytes = ms.ToArray();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + (response.ReasonPhrase ?? response.StatusCode.ToString());
				}
			}
			catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
			isDone = true;
		}

		public void Dispose() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		/// <summary>
		/// Lists every root, including objects kept by DontDestroyOnLoad. Unity moves those into a
		/// scene of their own and leaves them out of this list.
		/// </summary>
		public GameObject[] GetRootGameObjects() { return EngineLoop.roots.ConvertAll(t => t.gameObject).ToArray(); }
	}

	// Scenes are built by the builders the host registers (RegisterScene is a stand-in extra).
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string active = "";

		public static void RegisterScene(string name, Action build) { builders[name] = build; }
		public static Scene GetActiveScene() { return new Scene { name = active }; }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		/// <summary>
		/// The scene is built at once, inside this call, whereas Unity's LoadScene completes at the
		/// start of the next frame.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadNow(sceneName, mode == LoadSceneMode.Additive); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation { scene = sceneName, additive = mode == LoadSceneMode.Additive };
			EngineLoop.sceneLoads.Add(op);
			return op;
		}
		// Unloading the only loaded scene is refused by Unity; the following LoadScene replaces it.
		public static AsyncOperation UnloadSceneAsync(string sceneName) { return new AsyncOperation { isDone = true, progress = 1f }; }

		internal static void LoadNow(string name, bool additive)
		{
			if (!builders.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
				return;
			}
			EngineLoop.ProcessDestroys();
			if (!additive)
			{
				foreach (Transform r in EngineLoop.roots.ToArray())
					if (!r.gameObject.keepOnLoad)
					{
						EngineLoop.roots.Remove(r);
						EngineLoop.DestroyTree(r.gameObject);
					}
				active = name;
			}
			build();
		}
	}
}
