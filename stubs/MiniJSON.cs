// Stand-in for the MiniJSON parser the scripts use, over System.Text.Json: objects become
// Dictionary<string, object>, arrays List<object>, integers long, other numbers double.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Parses JSON text into dictionaries, lists, strings, longs, doubles, bools and nulls; null when the text is not valid JSON.
		/// </summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					return ToObject(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> map = new Dictionary<string, object>();
				foreach (JsonProperty p in element.EnumerateObject())
				{
					map[p.Name] = ToObject(p.Value);
				}
				return map;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement e in element.EnumerateArray())
				{
					list.Add(ToObject(e));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long l;
				if (element.TryGetInt64(out l))
				{
					return l;
				}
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
