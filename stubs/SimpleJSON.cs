// Stand-in for SimpleJSON (JSON.Parse, JSONNode) on System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>
	/// Parses text once with System.Text.Json into a read-only tree of JSONNode values, which
	/// callers then read through the indexers, Value and the As conversions; an absent key or index
	/// yields a Missing node that compares equal to null.
	/// </summary>
	public static class JSON
	{
		// Null when the text is empty or not valid JSON.
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrEmpty(aJSON)) return null;
			try {
				using (JsonDocument d = JsonDocument.Parse(aJSON)) return JSONNode.From(d.RootElement);
			} catch (JsonException) {
				return null;
			}
		}
	}

	// One node kind per JSON value, plus Missing: what an absent key or index gives (== null, Value "").
	public class JSONNode
	{
		enum Kind { Missing, Null, String, Number, Bool, Array, Object }

		readonly Kind kind;
		readonly string text;
		readonly List<JSONNode> items = new List<JSONNode>();
		readonly Dictionary<string, JSONNode> fields = new Dictionary<string, JSONNode>();
		readonly List<string> keys = new List<string>();

		JSONNode(Kind kind, string text) { this.kind = kind; this.text = text; }

		internal static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind) {
				case JsonValueKind.String: return new JSONNode(Kind.String, e.GetString());
				case JsonValueKind.Number: return new JSONNode(Kind.Number, e.GetRawText());
				case JsonValueKind.True: return new JSONNode(Kind.Bool, "true");
				case JsonValueKind.False: return new JSONNode(Kind.Bool, "false");
				case JsonValueKind.Array:
					JSONNode a = new JSONNode(Kind.Array, null);
					foreach (JsonElement x in e.EnumerateArray()) a.items.Add(From(x));
					return a;
				case JsonValueKind.Object:
					JSONNode o = new JSONNode(Kind.Object, null);
					foreach (JsonProperty p in e.EnumerateObject()) {
						JSONNode v = From(p.Value);
						o.items.Add(v); o.keys.Add(p.Name); o.fields[p.Name] = v;
					}
					return o;
				default: return new JSONNode(Kind.Null, null);
			}
		}

		/// <summary>
		/// Read-only in this stub: SimpleJSON's indexers also take assignments, and there the node
		/// for an absent key can be assigned to create that key.
		/// </summary>
		public JSONNode this[string aKey]
		{
			get { JSONNode n; return fields.TryGetValue(aKey, out n) ? n : new JSONNode(Kind.Missing, null); }
		}

		public JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < items.Count ? items[aIndex] : new JSONNode(Kind.Missing, null); }
		}

		public int Count { get { return items.Count; } }

		public string Value
		{
			get {
				switch (kind) {
					case Kind.String: case Kind.Number: case Kind.Bool: return text;
					case Kind.Null: return "null";
					default: return "";
				}
			}
		}

		public int AsInt
		{
			get {
				int i; double d;
				if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
			}
		}

		public double AsDouble
		{
			get { double d; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; }
		}

		public float AsFloat { get { return (float)AsDouble; } }

		public bool AsBool
		{
			get { bool b; return bool.TryParse(Value, out b) ? b : AsDouble != 0; }
		}

		public JSONNode AsArray { get { return kind == Kind.Array ? this : null; } }

		public IEnumerator<JSONNode> GetEnumerator() { return items.GetEnumerator(); }

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Append(sb);
			return sb.ToString();
		}

		void Append(StringBuilder sb)
		{
			switch (kind) {
				case Kind.String: Quote(sb, text); break;
				case Kind.Number: case Kind.Bool: sb.Append(text); break;
				case Kind.Null: sb.Append("null"); break;
				case Kind.Array: case Kind.Object:
					sb.Append(kind == Kind.Array ? '[' : '{');
					for (int i = 0; i < items.Count; i++) {
						if (i > 0) sb.Append(',');
						if (kind == Kind.Object) { Quote(sb, keys[i]); sb.Append(':'); }
						items[i].Append(sb);
					}
					sb.Append(kind == Kind.Array ? ']' : '}');
					break;
			}
		}

		static void Quote(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s) {
				switch (c) {
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}

		bool IsNull { get { return kind == Kind.Missing || kind == Kind.Null; } }

		// Missing nodes and JSON null equal null; a JSON null also equals "null"; values equal their text.
		public static bool operator ==(JSONNode a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			bool aNull = ReferenceEquals(a, null) || a.IsNull;
			JSONNode n = b as JSONNode;
			string s = b as string;
			if (ReferenceEquals(b, null) || (n != null && n.IsNull)) return aNull;
			if (s != null) return aNull ? !ReferenceEquals(a, null) && a.kind == Kind.Null && s == "null" : a.kind < Kind.Array && a.text == s;
			return false;
		}

		public static bool operator !=(JSONNode a, object b) { return !(a == b); }

		public override bool Equals(object obj) { return this == obj; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static implicit operator string(JSONNode d) { return ReferenceEquals(d, null) || d.kind == Kind.Missing ? null : d.Value; }

		public static implicit operator JSONNode(string s) { return s == null ? null : new JSONNode(Kind.String, s); }
	}
}
