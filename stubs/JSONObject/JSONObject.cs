// Stand-in for the JSONObject asset (Defective Studios); the parsing is done by System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public List<JSONObject> list;	// array items or object values; null for a scalar or an unparseable text
	List<string> _keys;				// object keys, beside list
	public string str;
	public float n;
	bool _null = true;				// an unparseable text or a JSON null: compares equal to null, as the asset does

	public JSONObject(string text)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text ?? ""))
			{
				Read(doc.RootElement);
			}
		}
		catch (JsonException)
		{
		}
	}

	JSONObject(JsonElement e)
	{
		Read(e);
	}

	void Read(JsonElement e)
	{
		_null = e.ValueKind == JsonValueKind.Null;
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				list = new List<JSONObject>();
				_keys = new List<string>();
				foreach (JsonProperty p in e.EnumerateObject())
				{
					_keys.Add(p.Name);
					list.Add(new JSONObject(p.Value));
				}
				break;
			case JsonValueKind.Array:
				list = new List<JSONObject>();
				foreach (JsonElement item in e.EnumerateArray())
				{
					list.Add(new JSONObject(item));
				}
				break;
			case JsonValueKind.String: str = e.GetString(); break;
			case JsonValueKind.Number: n = e.GetSingle(); break;
		}
	}

	public static bool operator ==(JSONObject a, object b) { return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b); }
	public static bool operator !=(JSONObject a, object b) { return !(a == b); }
	static bool IsNull(object o) { return o == null || (o is JSONObject j && j._null); }
	public override bool Equals(object o) { return this == o; }
	public override int GetHashCode() { return base.GetHashCode(); }

	public int Count { get { return list == null ? -1 : list.Count; } }

	// null when out of range
	public JSONObject this[int index] { get { return list != null && index < list.Count ? list[index] : null; } }

	// null when missing
	public JSONObject this[string key] { get { return GetField(key); } }

	public JSONObject GetField(string key)
	{
		int i = _keys == null ? -1 : _keys.IndexOf(key);
		return i < 0 ? null : list[i];
	}
}
