/*
 * Stand-in for the SimpleJSON library (JSON.Parse and the JSONNode tree: JSONClass, JSONArray,
 * JSONData), with the members the game calls. Parsing is handed to System.Text.Json. Reading a key
 * that is absent, or holds null, gives a node that equals null, reads as "", 0 or false, and gives
 * an empty object or array, so optional fields of the game's data files read as defaults.
 * ToString writes the node back as JSON text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (JsonDocument document = JsonDocument.Parse(text, options))
			{
				return From(document.RootElement);
			}
		}

		static JSONNode From(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var obj = new JSONClass();
					foreach (JsonProperty property in element.EnumerateObject())
						obj.Add(property.Name, From(property.Value));
					return obj;
				case JsonValueKind.Array:
					var array = new JSONArray();
					foreach (JsonElement item in element.EnumerateArray())
						array.Add(From(item));
					return array;
				case JsonValueKind.String:
					return new JSONData(element.GetString());
				case JsonValueKind.Null:
					return JSONNode.Missing;
				default:
					return new JSONData(element.GetRawText(), true);
			}
		}
	}

	public abstract class JSONNode
	{
		internal static readonly JSONNode Missing = new JSONMissing();

		public virtual JSONNode this[string key] { get { return Missing; } set { } }
		public virtual JSONNode this[int index] { get { return Missing; } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual JSONClass AsObject { get { return this as JSONClass; } }
		public virtual JSONArray AsArray { get { return this as JSONArray; } }

		public int AsInt
		{
			get
			{
				int i;
				if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
				return (int)AsDouble;
			}
		}

		public double AsDouble
		{
			get
			{
				double d;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
			}
		}

		public bool AsBool
		{
			get
			{
				bool b;
				return bool.TryParse(Value, out b) ? b : AsDouble != 0;
			}
		}

		internal abstract void Write(StringBuilder json);

		public override string ToString()
		{
			var json = new StringBuilder();
			Write(json);
			return json.ToString();
		}

		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node.Value;
		}

		public static implicit operator JSONNode(string value)
		{
			return new JSONData(value);
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null) return ReferenceEquals(a, null) || a is JSONMissing;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
	{
		readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

		public override JSONNode this[string key]
		{
			get
			{
				JSONNode node;
				return items.TryGetValue(key, out node) ? node : Missing;
			}
			set { items[key] = value; }
		}

		public override int Count { get { return items.Count; } }

		public void Add(string key, JSONNode value)
		{
			items[key] = value;
		}

		public bool ContainsKey(string key)
		{
			return items.ContainsKey(key);
		}

		public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal override void Write(StringBuilder json)
		{
			json.Append('{');
			string separator = "";
			foreach (KeyValuePair<string, JSONNode> item in items)
			{
				json.Append(separator).Append(JsonSerializer.Serialize(item.Key)).Append(':');
				(item.Value ?? Missing).Write(json);
				separator = ",";
			}
			json.Append('}');
		}
	}

	public class JSONArray : JSONNode, IEnumerable<JSONNode>
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index] : Missing; }
			set { items[index] = value; }
		}

		public override int Count { get { return items.Count; } }

		public void Add(JSONNode item)
		{
			items.Add(item);
		}

		public IEnumerator<JSONNode> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal override void Write(StringBuilder json)
		{
			json.Append('[');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) json.Append(',');
				(items[i] ?? Missing).Write(json);
			}
			json.Append(']');
		}
	}

	/// <summary>
	/// A string, number or boolean. Numbers and booleans keep their JSON text and are written back
	/// without quotes.
	/// </summary>
	public class JSONData : JSONNode
	{
		string value;
		readonly bool literal;

		public JSONData(string value)
		{
			this.value = value;
		}

		public JSONData(float value) : this(value.ToString("R", CultureInfo.InvariantCulture), true)
		{
		}

		internal JSONData(string text, bool literal)
		{
			value = text;
			this.literal = literal;
		}

		public override string Value { get { return value; } set { this.value = value; } }

		internal override void Write(StringBuilder json)
		{
			json.Append(literal ? value : JsonSerializer.Serialize(value));
		}
	}

	/// <summary>
	/// What an absent key or a JSON null reads as.
	/// </summary>
	sealed class JSONMissing : JSONNode
	{
		public override JSONClass AsObject { get { return new JSONClass(); } }
		public override JSONArray AsArray { get { return new JSONArray(); } }

		internal override void Write(StringBuilder json)
		{
			json.Append("null");
		}
	}
}
