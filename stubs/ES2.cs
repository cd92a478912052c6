// Stand-in for Easy Save 2: tagged values in binary files in the data folder, ES2Type serializers found by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

public static class ES2
{
	class Entry { public string tag, mark; public byte[] data; }

	static readonly Dictionary<Type, ES2Type> types = new Dictionary<Type, ES2Type>();
	static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

	public static void Init() { lock (types) Scan(); }

	// Registers every concrete ES2Type in the assemblies (loaded so far) that can see this one.
	static void Scan()
	{
		Assembly me = typeof(ES2).Assembly;
		foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
			// Serializers are found here by scanning the loaded assemblies that reference this
			// one, whereas Easy Save 2 registers its user types through its generated
			// initialization code.
			if (a.IsDynamic || !scanned.Add(a) || (a != me && Array.Find(a.GetReferencedAssemblies(), n => n.Name == me.GetName().Name) == null)) continue;
			Type[] ts;
			try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
			foreach (Type t in ts)
				if (t != null && !t.IsAbstract && typeof(ES2Type).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) {
					ES2Type s = (ES2Type)Activator.CreateInstance(t);
					types[s.type] = s;
				}
		}
	}

	internal static ES2Type GetES2Type(Type t)
	{
		lock (types) {
			ES2Type s;
			if (!types.TryGetValue(t, out s)) { Scan(); types.TryGetValue(t, out s); }
			return s;
		}
	}

	internal static string Mark(Type t) { return t.AssemblyQualifiedName; }

	internal static Type FromMark(string mark)
	{
		return Type.GetType(mark, an => {
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) if (a.GetName().Name == an.Name) return a;
			return Assembly.Load(an);
		}, null, true);
	}

	static void ParsePath(string path, out string file, out string tag)
	{
		tag = null;
		int q = path.IndexOf('?');
		string name = q < 0 ? path : path.Substring(0, q);
		if (q >= 0)
			foreach (string p in path.Substring(q + 1).Split('&')) {
				int e = p.IndexOf('=');
				if ((e < 0 ? p : p.Substring(0, e)) == "tag") tag = e < 0 ? "" : p.Substring(e + 1);
			}
		file = Path.IsPathRooted(name) ? name : Path.Combine(UnityEngine.Application.persistentDataPath, name);
	}

	static List<Entry> ReadFile(string file)
	{
		List<Entry> list = new List<Entry>();
		using (BinaryReader r = new BinaryReader(File.OpenRead(file))) {
			int n = r.ReadInt32();
			for (int i = 0; i < n; i++) list.Add(new Entry { tag = r.ReadString(), mark = r.ReadString(), data = r.ReadBytes(r.ReadInt32()) });
		}
		return list;
	}

	static void WriteFile(string file, List<Entry> list)
	{
		MemoryStream ms = new MemoryStream();
		using (BinaryWriter w = new BinaryWriter(ms)) {
			w.Write(list.Count);
			foreach (Entry e in list) { w.Write(e.tag); w.Write(e.mark); w.Write(e.data.Length); w.Write(e.data); }
		}
		WriteBytes(file, ms.ToArray());
	}

	static void WriteBytes(string file, byte[] bytes)
	{
		string dir = Path.GetDirectoryName(file);
		if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
		File.WriteAllBytes(file, bytes);
	}

	static Entry Find(string path)
	{
		string file, tag;
		ParsePath(path, out file, out tag);
		Entry e = ReadFile(file).Find(x => x.tag == (tag ?? ""));
		if (e == null) throw new KeyNotFoundException("ES2: tag '" + tag + "' not found in " + file);
		return e;
	}

	static object ReadEntry(Entry e, Type t)
	{
		using (BinaryReader r = new BinaryReader(new MemoryStream(e.data))) return new ES2Reader(r).ReadValue(t);
	}

	// Saving with a tag keeps the file's other tags; saving without one replaces the file.
	public static void Save<T>(T data, string path)
	{
		string file, tag;
		ParsePath(path, out file, out tag);
		Type t = data == null ? typeof(T) : data.GetType();
		MemoryStream ms = new MemoryStream();
		using (BinaryWriter w = new BinaryWriter(ms)) new ES2Writer(w).WriteValue(data, t);
		List<Entry> list = tag != null && File.Exists(file) ? ReadFile(file) : new List<Entry>();
		list.RemoveAll(x => x.tag == (tag ?? ""));
		list.Add(new Entry { tag = tag ?? "", mark = Mark(t), data = ms.ToArray() });
		WriteFile(file, list);
	}

	public static T Load<T>(string path)
	{
		Entry e = Find(path);
		Type st = FromMark(e.mark);
		object o = ReadEntry(e, typeof(T).IsAssignableFrom(st) ? st : typeof(T));
		return o == null ? default(T) : (T)o;
	}

	public static object LoadObject(string path)
	{
		Entry e = Find(path);
		return ReadEntry(e, FromMark(e.mark));
	}

	public static bool Exists(string path)
	{
		string file, tag;
		ParsePath(path, out file, out tag);
		if (!File.Exists(file)) return false;
		return tag == null || ReadFile(file).Exists(x => x.tag == tag);
	}

	public static void Delete(string path)
	{
		string file, tag;
		ParsePath(path, out file, out tag);
		if (!File.Exists(file)) return;
		if (tag == null) { File.Delete(file); return; }
		List<Entry> list = ReadFile(file);
		if (list.RemoveAll(x => x.tag == tag) > 0) WriteFile(file, list);
	}

	public static void Rename(string path, string newPath)
	{
		string file, newFile, tag;
		ParsePath(path, out file, out tag);
		ParsePath(newPath, out newFile, out tag);
		File.Move(file, newFile);
	}

	public static void SaveRaw(byte[] bytes, string path)
	{
		string file, tag;
		ParsePath(path, out file, out tag);
		WriteBytes(file, bytes);
	}
}

// A serializer for one type; the game's ES2UserType_* classes derive from it.
public abstract class ES2Type
{
	public Type type;

	public ES2Type(Type type) { this.type = type; }

	public abstract void Write(object data, ES2Writer writer);

	public abstract object Read(ES2Reader reader);

	// Fills an existing instance: reads a new one and copies its fields over.
	public virtual void Read(ES2Reader reader, object c)
	{
		object o = Read(reader);
		for (Type t = o.GetType(); t != null; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				f.SetValue(c, f.GetValue(o));
	}
}

public class ES2Writer
{
	readonly BinaryWriter w;

	internal ES2Writer(BinaryWriter w) { this.w = w; }

	public void Write<T>(T param) { WriteValue(param, typeof(T)); }
	public void Write<T>(T[] param) { WriteValue(param, typeof(T[])); }
	public void Write<T>(List<T> param) { WriteValue(param, typeof(List<T>)); }
	public void Write<TKey, TValue>(Dictionary<TKey, TValue> param) { WriteValue(param, typeof(Dictionary<TKey, TValue>)); }
	public void Write<T>(T[,] param) { WriteValue(param, typeof(T[,])); }
	public void Write<T>(T[,,] param) { WriteValue(param, typeof(T[,,])); }

	// Layout by declared type t (as the reader gets it): object/abstract -> type mark, then the value by its runtime type;
	// strings, collections and user types -> a "not null" flag first; collections -> sizes, then items.
	internal void WriteValue(object v, Type t)
	{
		if (t == typeof(object) || t.IsInterface || t.IsAbstract) {
			w.Write(v == null ? "" : ES2.Mark(v.GetType()));
			if (v != null) WriteValue(v, v.GetType());
			return;
		}
		if (t.IsEnum) { w.Write(Convert.ToInt32(v)); return; }
		switch (Type.GetTypeCode(t)) {
			case TypeCode.Boolean: w.Write((bool)v); return;
			case TypeCode.Byte: w.Write((byte)v); return;
			case TypeCode.SByte: w.Write((sbyte)v); return;
			case TypeCode.Char: w.Write((ushort)(char)v); return;
			case TypeCode.Int16: w.Write((short)v); return;
			case TypeCode.UInt16: w.Write((ushort)v); return;
			case TypeCode.Int32: w.Write((int)v); return;
			case TypeCode.UInt32: w.Write((uint)v); return;
			case TypeCode.Int64: w.Write((long)v); return;
			case TypeCode.UInt64: w.Write((ulong)v); return;
			case TypeCode.Single: w.Write((float)v); return;
			case TypeCode.Double: w.Write((double)v); return;
			case TypeCode.Decimal: w.Write((decimal)v); return;
			case TypeCode.DateTime: DateTime d = (DateTime)v; w.Write(d.Ticks); w.Write((byte)d.Kind); return;
			case TypeCode.String: w.Write(v != null); if (v != null) w.Write((string)v); return;
		}
		if (t == typeof(UnityEngine.Color)) {
			UnityEngine.Color c = (UnityEngine.Color)v;
			w.Write(c.r); w.Write(c.g); w.Write(c.b); w.Write(c.a);
			return;
		}
		w.Write(v != null);
		if (v == null) return;
		if (t.IsArray) {
			Array a = (Array)v;
			for (int i = 0; i < a.Rank; i++) w.Write(a.GetLength(i));
			foreach (object o in a) WriteValue(o, t.GetElementType());
		} else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
			IList l = (IList)v;
			w.Write(l.Count);
			foreach (object o in l) WriteValue(o, t.GetGenericArguments()[0]);
		} else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) {
			IDictionary dict = (IDictionary)v;
			Type[] kv = t.GetGenericArguments();
			w.Write(dict.Count);
			foreach (DictionaryEntry e in dict) { WriteValue(e.Key, kv[0]); WriteValue(e.Value, kv[1]); }
		} else {
			ES2Type s = ES2.GetES2Type(t);
			if (s == null) throw new NotSupportedException("ES2: no ES2Type for " + t.FullName);
			s.Write(v, this);
		}
	}
}

public class ES2Reader
{
	readonly BinaryReader r;

	internal ES2Reader(BinaryReader r) { this.r = r; }

	public T Read<T>() { object o = ReadValue(typeof(T)); return o == null ? default(T) : (T)o; }
	public T[] ReadArray<T>() { return (T[])ReadValue(typeof(T[])); }
	public List<T> ReadList<T>() { return (List<T>)ReadValue(typeof(List<T>)); }
	public Dictionary<TKey, TValue> ReadDictionary<TKey, TValue>() { return (Dictionary<TKey, TValue>)ReadValue(typeof(Dictionary<TKey, TValue>)); }
	public T[,] Read2DArray<T>() { return (T[,])ReadValue(typeof(T[,])); }
	public T[,,] Read3DArray<T>() { return (T[,,])ReadValue(typeof(T[,,])); }

	// Mirrors ES2Writer.WriteValue.
	internal object ReadValue(Type t)
	{
		if (t == typeof(object) || t.IsInterface || t.IsAbstract) {
			string mark = r.ReadString();
			return mark.Length == 0 ? null : ReadValue(ES2.FromMark(mark));
		}
		if (t.IsEnum) return Enum.ToObject(t, r.ReadInt32());
		switch (Type.GetTypeCode(t)) {
			case TypeCode.Boolean: return r.ReadBoolean();
			case TypeCode.Byte: return r.ReadByte();
			case TypeCode.SByte: return r.ReadSByte();
			case TypeCode.Char: return (char)r.ReadUInt16();
			case TypeCode.Int16: return r.ReadInt16();
			case TypeCode.UInt16: return r.ReadUInt16();
			case TypeCode.Int32: return r.ReadInt32();
			case TypeCode.UInt32: return r.ReadUInt32();
			case TypeCode.Int64: return r.ReadInt64();
			case TypeCode.UInt64: return r.ReadUInt64();
			case TypeCode.Single: return r.ReadSingle();
			case TypeCode.Double: return r.ReadDouble();
			case TypeCode.Decimal: return r.ReadDecimal();
			case TypeCode.DateTime: long ticks = r.ReadInt64(); return new DateTime(ticks, (DateTimeKind)r.ReadByte());
			case TypeCode.String: return r.ReadBoolean() ? r.ReadString() : null;
		}
		if (t == typeof(UnityEngine.Color)) return new UnityEngine.Color(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		if (!r.ReadBoolean()) return null;
		if (t.IsArray) {
			int[] lengths = new int[t.GetArrayRank()], idx = new int[lengths.Length];
			for (int i = 0; i < lengths.Length; i++) lengths[i] = r.ReadInt32();
			Array a = Array.CreateInstance(t.GetElementType(), lengths);
			for (int n = 0; n < a.Length; n++) {
				a.SetValue(ReadValue(t.GetElementType()), idx);
				for (int k = idx.Length - 1; k >= 0 && ++idx[k] == lengths[k]; k--) idx[k] = 0;
			}
			return a;
		}
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
			IList l = (IList)Activator.CreateInstance(t);
			for (int n = r.ReadInt32(); n > 0; n--) l.Add(ReadValue(t.GetGenericArguments()[0]));
			return l;
		}
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) {
			IDictionary dict = (IDictionary)Activator.CreateInstance(t);
			Type[] kv = t.GetGenericArguments();
			for (int n = r.ReadInt32(); n > 0; n--) { object k = ReadValue(kv[0]); dict[k] = ReadValue(kv[1]); }
			return dict;
		}
		ES2Type s = ES2.GetES2Type(t);
		if (s == null) throw new NotSupportedException("ES2: no ES2Type for " + t.FullName);
		return s.Read(this);
	}
}
