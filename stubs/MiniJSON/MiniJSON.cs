/*
 * Stand-in for the MiniJSON library: Json.Deserialize turns JSON text into plain objects, an
 * object into Dictionary<string, object>, an array into List<object>, a whole number into long,
 * another number into double, and true/false, strings and null as themselves. Text that is not
 * JSON gives null. Parsing is handed to System.Text.Json.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
				{
					return From(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object From(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var obj = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
						obj[property.Name] = From(property.Value);
					return obj;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
						list.Add(From(item));
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long whole;
					if (element.TryGetInt64(out whole)) return whole;
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
