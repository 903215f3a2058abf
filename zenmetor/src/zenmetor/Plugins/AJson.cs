using System.Text.Json;

namespace Zenmetor.Plugins.AMiscUtils.Json
{
	/// <summary>
	/// A parsed JSON value: index objects by name and arrays by position.
	/// </summary>
	public class JsonResult
	{
		private readonly JsonElement element;

		public JsonResult(JsonElement element)
		{
			this.element = element;
		}

		public JsonResult this[string name]
		{
			get { return new JsonResult(element.GetProperty(name)); }
		}

		public JsonResult this[int index]
		{
			get { return new JsonResult(element[index]); }
		}

		public string AsString()
		{
			return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
		}
	}

	public static class AJson
	{
		public static JsonResult ParseString(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return new JsonResult(document.RootElement.Clone());
			}
		}
	}
}
