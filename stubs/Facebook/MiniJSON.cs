// Stand-in for Facebook.MiniJSON (the JSON helper shipped with the Facebook SDK); done by System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// objects -> Dictionary<string, object>, arrays -> List<object>, numbers -> long or double
		public static object Deserialize(string json)
		{
			// A null or malformed text throws here, where MiniJSON's Deserialize returns null for
			// a null text.
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return Read(doc.RootElement);
			}
		}

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						dict[p.Name] = Read(p.Value);
					}
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray())
					{
						list.Add(Read(item));
					}
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				default: return null;
			}
		}
	}
}
