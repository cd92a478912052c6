// Stands in for the Unity engine's objects, frame loop, coroutines and scenes for headless runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		internal static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsDead(a), bn = IsDead(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsDead(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { EngineLoop.QueueDestroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.Root.go.keepOnLoad = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (Transform t in EngineLoop.SceneObjects(true))
				foreach (Component c in t.go.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object Instantiate(Object original) { return Clone(original, null, false); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays); }

		// Deep copy of the object's tree; fields that point inside the tree are pointed at the copies.
		static Object Clone(Object original, Transform parent, bool worldStays)
		{
			if (IsDead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object o = (Object)original.MemberwiseClone();
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, map);
			foreach (object v in map.Values)
				if (v is Component c) Remap(c, map);
			copy.name = src.name + "(Clone)";
			copy.keepOnLoad = false;
			if (parent != null) copy.transform.SetParent(parent, worldStays);
			else EngineLoop.roots.Add(copy.transform);
			EngineLoop.Wake(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject s, Dictionary<object, object> map)
		{
			var g = (GameObject)s.MemberwiseClone();
			map[s] = g;
			g.components = new List<Component>();
			foreach (Component c in s.components)
			{
				// MemberwiseClone copies every field of the component, serialized or not. Unity's
				// Instantiate copies only serialized fields and leaves the rest at their initial
				// values.
				var cc = (Component)c.MemberwiseClone();
				cc.go = g;
				if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
				map[c] = cc;
				g.components.Add(cc);
			}
			g.tr = (Transform)map[s.tr];
			g.tr.parentT = null;
			g.tr.children = new List<Transform>();
			foreach (Transform ch in s.tr.children)
			{
				GameObject cg = CopyTree(ch.go, map);
				cg.tr.parentT = g.tr;
				g.tr.children.Add(cg.tr);
			}
			return g;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					// UnityEvent fields of a copy get new, empty events, while Unity's copy keeps
					// the persistent listeners set in the Inspector.
					if (v is Object && map.TryGetValue(v, out object m)) f.SetValue(c, m);
					else if (v is UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
					else if (v is Array || v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList list = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
						for (int i = 0; i < list.Count; i++)
							if (list[i] is Object && map.TryGetValue(list[i], out object e)) list[i] = e;
						f.SetValue(c, list);
					}
				}
		}
	}

	public sealed class GameObject : Object
	{
		public bool isPlaceholder;
		internal bool active = true, keepOnLoad;
		internal List<Component> components = new List<Component>();
		internal Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			// Every object gets a RectTransform here. In Unity a plain GameObject gets a
			// Transform, and only UI objects get a RectTransform.
			tr = new RectTransform();
			tr.go = this;
			components.Add(tr);
			if (inScene) EngineLoop.roots.Add(tr);
		}
		internal static GameObject Placeholder(string name, Transform parent)
		{
			var g = new GameObject(name, false) { isPlaceholder = true };
			if (parent != null) g.tr.SetParent(parent, false);
			return g;
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t != null; t = t.parentT)
					if (!t.go.active) return false;
				return true;
			}
		}
		internal bool InScene { get { return EngineLoop.roots.Contains(tr.Root); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) EngineLoop.Wake(this);
		}

		public static GameObject Find(string name) { return EngineLoop.Find(name); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (Transform t in EngineLoop.SceneObjects(true))
				if (t.go.tag == tag) found.Add(t.go);
			return found.ToArray();
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			// A placeholder adds and returns a missing concrete component, whereas Unity's
			// GetComponent returns null.
			if (isPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
			return null;
		}
		public T GetComponentInChildren<T>()
		{
			foreach (Transform t in EngineLoop.Subtree(tr, true))
				foreach (Component c in t.go.components)
					if (c is T found) return found;
			return isPlaceholder ? GetComponent<T>() : default(T);
		}
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			foreach (Transform t in EngineLoop.Subtree(tr, true))
				foreach (Component c in t.go.components)
					if (c is T x) found.Add(x);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return tr;
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			EngineLoop.FillPlaceholders(c);
			if (c is MonoBehaviour mb && activeInHierarchy && InScene) EngineLoop.Awaken(mb);
			return c;
		}

		// Calls the named method on every MonoBehaviour of this object, as Unity's SendMessage.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				for (Type t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					MethodInfo m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						x => x.Name == methodName && x.GetParameters().Length <= 1);
					if (m == null) continue;
					EngineLoop.Guard(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }));
					received = true;
					break;
				}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go == null ? base.name : go.name; } set { if (go == null) base.name = value; else go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartRoutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { EngineLoop.StopRoutine(c => c == routine); }
		public void StopCoroutine(IEnumerator routine) { EngineLoop.StopRoutine(c => c.routine == routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		internal Quaternion localRotation = Quaternion.identity;

		internal Transform Root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		internal Vector3 LossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.LossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.rotation * Vector3.Scale(parentT.LossyScale, localPosition) + parentT.position; }
			set { localPosition = parentT == null ? value : Vector3.Unscale(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.LossyScale); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : Quaternion.Mul(parentT.rotation, localRotation); }
			set { localRotation = parentT == null ? value : Quaternion.Mul(Quaternion.Inverse(parentT.rotation), value); }
		}
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; t != null; t = t.parentT)
				if (t == this) return;
			Vector3 wp = position, ws = LossyScale;
			Quaternion wr = rotation;
			bool wasInScene = go.InScene;
			Siblings?.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			else if (wasInScene) EngineLoop.roots.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				localScale = p == null ? ws : Vector3.Unscale(ws, p.LossyScale);
			}
			EngineLoop.Wake(go);
		}
		List<Transform> Siblings { get { return parentT != null ? parentT.children : EngineLoop.roots.Contains(this) ? EngineLoop.roots : null; } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void SetSiblingIndex(int index)
		{
			List<Transform> s = Siblings;
			if (s == null) return;
			s.Remove(this);
			s.Insert(Math.Max(0, Math.Min(index, s.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		// Placeholders (and objects under one) create the children asked for; others return null.
		public Transform Find(string n)
		{
			Transform cur = this;
			foreach (string seg in n.Split('/'))
			{
				if (seg.Length == 0) continue;
				Transform next = cur.children.Find(c => c.go.name == seg);
				if (next == null)
				{
					if (!cur.go.isPlaceholder) return null;
					next = GameObject.Placeholder(seg, cur).tr;
				}
				cur = next;
			}
			return cur;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		/// <summary>
		/// offsetMin, offsetMax and rect treat the anchors and the pivot as both at the centre,
		/// while Unity's values depend on them.
		/// </summary>
		public Vector2 offsetMin
		{
			get { return anchoredPosition - sizeDelta * 0.5f; }
			set { Vector2 max = offsetMax; sizeDelta = max - value; anchoredPosition = (max + value) * 0.5f; }
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + sizeDelta * 0.5f; }
			set { Vector2 min = offsetMin; sizeDelta = value - min; anchoredPosition = (min + value) * 0.5f; }
		}
		public Rect rect { get { return new Rect(-sizeDelta.x * 0.5f, -sizeDelta.y * 0.5f, sizeDelta.x, sizeDelta.y); } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Nothing handles this specially: it resumes on the next frame, as yield null does, whereas
	/// Unity resumes in the same frame after rendering.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object wait;
		internal double until = -1;
		internal int stepFrame;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal bool additive;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	// The frame loop: the host and tests call RunFrame; nothing runs between calls.
	public static class EngineLoop
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Action> posted = new List<Action>();
		static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<Type> filling = new HashSet<Type>();
		internal static double clock;
		static bool quitDone;

		public static void Post(Action action) { lock (posted) posted.Add(action); }

		public static void RunFrame()
		{
			foreach (AsyncOperation op in sceneLoads.ToArray())
				if (op.allowSceneActivation)
				{
					// A queued load completes in one step on the next frame, whereas Unity loads
					// over several frames and reports progress in between.
					sceneLoads.Remove(op);
					SceneManagement.SceneManager.LoadNow(op.scene, op.additive);
					op.progress = 1f;
					op.isDone = true;
				}
				else op.progress = 0.9f;
			Action[] acts;
			lock (posted)
			{
				acts = posted.ToArray();
				posted.Clear();
			}
			foreach (Action a in acts) Guard(a);
			var live = new List<MonoBehaviour>();
			foreach (Transform t in SceneObjects(true))
				foreach (Component c in t.go.components)
					if (c is MonoBehaviour mb) live.Add(mb);
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Runs(mb) && !Doomed(mb))
				{
					mb.started = true;
					Send(mb, "Start");
				}
			// The loop sends only Awake, Start, Update and OnApplicationQuit. Unity's OnEnable,
			// OnDisable, LateUpdate, FixedUpdate and OnDestroy are never called here.
			foreach (MonoBehaviour mb in live)
				if (mb.started && Runs(mb)) Send(mb, "Update");
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done || c.stepFrame == Time.frameCount) continue;
				// A coroutine here stops only when its owner is destroyed, so on an inactive
				// object it keeps running. Unity stops a behaviour's coroutines when its object is
				// deactivated.
				if (Object.IsDead(c.owner)) StopRoutine(x => x == c);
				else if (Ready(c)) Advance(c);
			}
			ProcessDestroys();
			clock += Time.deltaTime;
			Time.frameCount++;
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) RunFrame();
		}

		public static void Quit()
		{
			if (quitDone) return;
			quitDone = true;
			Application.isQuitting = true;
			foreach (Transform t in SceneObjects(true))
				foreach (Component c in t.go.components.ToArray())
					if (c is MonoBehaviour mb) Send(mb, "OnApplicationQuit");
		}

		public static void Reset()
		{
			foreach (Transform t in roots) DestroyTree(t.go);
			roots.Clear();
			routines.Clear();
			posted.Clear();
			doomed.Clear();
			sceneLoads.Clear();
			clock = 0;
			Time.frameCount = 0;
			quitDone = false;
			Application.isQuitting = false;
			SceneManagement.SceneManager.active = "";
			Resources.cache.Clear();
			Input.Reset();
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy; }

		// As in Unity, a behaviour destroyed before its first frame (e.g. in Awake) never starts.
		static bool Doomed(MonoBehaviour mb)
		{
			for (Transform t = mb.go.tr; t != null; t = t.parent)
				if (doomed.Exists(o => ReferenceEquals(o, t.go))) return true;
			return doomed.Exists(o => ReferenceEquals(o, mb));
		}

		internal static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Console.Error.WriteLine((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString()); }
		}

		static void Send(MonoBehaviour mb, string message)
		{
			Type type = mb.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(type, message)] = m;
			}
			if (m == null) return;
			Guard(() =>
			{
				// Awake, Update and OnApplicationQuit may also start a coroutine here by returning
				// IEnumerator. Unity allows this for Start but not for Awake or Update.
				if (m.Invoke(mb, null) is IEnumerator e) StartRoutine(mb, e);
			});
		}

		internal static void Awaken(MonoBehaviour mb)
		{
			mb.awoken = true;
			Send(mb, "Awake");
		}

		// Runs Awake on the not yet awoken behaviours of an object that is now active in the scene.
		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy || !g.InScene) return;
			foreach (Transform t in Subtree(g.tr, true))
				foreach (Component c in t.go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) Awaken(mb);
		}

		internal static List<Transform> Subtree(Transform top, bool activeOnly)
		{
			var list = new List<Transform>();
			var stack = new Stack<Transform>();
			stack.Push(top);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (activeOnly && !t.go.active) continue;
				list.Add(t);
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
			return list;
		}

		internal static List<Transform> SceneObjects(bool activeOnly)
		{
			var list = new List<Transform>();
			foreach (Transform r in roots.ToArray()) list.AddRange(Subtree(r, activeOnly));
			return list;
		}

		// GameObject.Find: active scene objects by name or path; a missing one becomes a placeholder, except
		// (null, as in Unity) a bare name, which the host's scene holds or code made, and a clone.
		internal static GameObject Find(string path)
		{
			string[] segs = path.Trim('/').Split('/');
			Transform best = null;
			int bestDepth = 0;
			foreach (Transform t in path.StartsWith("/") ? roots.ToArray() : SceneObjects(true).ToArray())
			{
				if (!t.go.active || t.go.name != segs[0]) continue;
				Transform cur = t;
				int i = 1;
				for (; i < segs.Length; i++)
				{
					Transform next = cur.children.Find(c => c.go.active && c.go.name == segs[i]);
					if (next == null) break;
					cur = next;
				}
				if (i == segs.Length) return cur.go;
				if (i > bestDepth)
				{
					bestDepth = i;
					best = cur;
				}
			}
			// A clone or a bare name that the scene lacks is made at run time, never by the scene: null, as in Unity.
			if (segs.Length == 1 || Array.FindIndex(segs, bestDepth, s => s.EndsWith("(Clone)")) >= 0) return null;
			if (best == null)
			{
				best = new GameObject(segs[0]) { isPlaceholder = true }.tr;
				bestDepth = 1;
			}
			for (int k = bestDepth; k < segs.Length; k++) best = GameObject.Placeholder(segs[k], best).tr;
			return best.go;
		}

		// Public fields of Unity object types that a scene would have assigned get blank placeholders.
		internal static void FillPlaceholders(Component c)
		{
			Type type = c.GetType();
			if (!filling.Add(type)) return;
			try
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					Type ft = f.FieldType;
					if (!ft.IsSubclassOf(typeof(Object)) || ft.IsAbstract || f.IsInitOnly || f.GetValue(c) != null
						|| f.IsDefined(typeof(HideInInspector)) || f.IsDefined(typeof(NonSerializedAttribute)) || filling.Contains(ft)) continue;
					object v;
					// The asset is named as the field, capitalised as prefabs are (modalPanel holds ModalPanel).
					string asset = char.ToUpperInvariant(f.Name[0]) + f.Name.Substring(1);
					if (ft == typeof(GameObject)) v = GameObject.Placeholder(asset, null);
					else if (ft.IsSubclassOf(typeof(Component))) v = GameObject.Placeholder(asset, null).GetComponent(ft);
					else
					{
						v = Activator.CreateInstance(ft, true);
						((Object)v).name = asset;
					}
					f.SetValue(c, v);
				}
			}
			finally { filling.Remove(type); }
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopRoutine(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in routines.FindAll(match)) c.done = true;
			routines.RemoveAll(match);
		}

		static bool Ready(Coroutine c)
		{
			if (c.until >= 0) return clock >= c.until - 1e-6;
			if (c.wait is Coroutine w) return w.done;
			if (c.wait is WWW www) return www.isDone;
			if (c.wait is AsyncOperation op) return op.isDone;
			return true;
		}

		static void Advance(Coroutine c)
		{
			c.stepFrame = Time.frameCount;
			c.wait = null;
			c.until = -1;
			bool more = false;
			Guard(() => more = c.routine.MoveNext());
			if (!more)
			{
				c.done = true;
				routines.Remove(c);
				return;
			}
			object y = c.routine.Current;
			if (y is WaitForSeconds ws) c.until = clock + ws.seconds;
			else if (y is IEnumerator nested) c.wait = StartRoutine(c.owner, nested);
			else if (y is Coroutine || y is WWW || y is AsyncOperation) c.wait = y;
		}

		internal static void QueueDestroy(Object o)
		{
			if (!Object.IsDead(o) && !doomed.Exists(x => ReferenceEquals(x, o))) doomed.Add(o);
		}

		internal static void ProcessDestroys()
		{
			while (doomed.Count > 0)
			{
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			routines.RemoveAll(c => Object.IsDead(c.owner) && (c.done = true));
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				if (g.tr.parentT != null) g.tr.parentT.children.Remove(g.tr);
				else roots.Remove(g.tr);
				DestroyTree(g);
			}
			else if (o is Transform t) Debug.LogError("Destroying the transform component of '" + t.name + "' is not permitted.");
			else if (o is Component c)
			{
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		internal static void DestroyTree(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform ch in g.tr.children) DestroyTree(ch.go);
		}
	}
}
