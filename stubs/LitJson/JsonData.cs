// Replacement for LitJson's JsonData and JsonMapper; the parsing is done by System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace LitJson
{
	// A JSON value: a scalar (string, int, long, double, bool), an array or an object.
	// A JSON null is kept as a null entry in its array or object.
	public class JsonData : IDictionary
	{
		object _value;
		List<JsonData> _list;
		Dictionary<string, JsonData> _dict;

		internal JsonData(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					_dict = new Dictionary<string, JsonData>();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						_dict[p.Name] = Make(p.Value);
					}
					break;
				case JsonValueKind.Array:
					_list = new List<JsonData>();
					foreach (JsonElement item in e.EnumerateArray())
					{
						_list.Add(Make(item));
					}
					break;
				case JsonValueKind.String: _value = e.GetString(); break;
				case JsonValueKind.True: _value = true; break;
				case JsonValueKind.False: _value = false; break;
				default:
					if (e.TryGetInt32(out int i)) _value = i;
					else if (e.TryGetInt64(out long l)) _value = l;
					else _value = e.GetDouble();
					break;
			}
		}

		internal static JsonData Make(JsonElement e)
		{
			return e.ValueKind == JsonValueKind.Null ? null : new JsonData(e);
		}

		// throws KeyNotFoundException when the key is missing
		public JsonData this[string key] { get { return _dict[key]; } }

		// throws ArgumentOutOfRangeException when out of range
		public JsonData this[int index] { get { return _list[index]; } }

		/// <summary>
		/// A scalar throws NullReferenceException here, where LitJson throws
		/// InvalidOperationException for a value that is not a collection.
		/// </summary>
		public int Count { get { return _list != null ? _list.Count : _dict.Count; } }

		public override string ToString()
		{
			if (_list != null) return "JsonData array";
			if (_dict != null) return "JsonData object";
			return _value.ToString();
		}

		public static explicit operator string(JsonData data)
		{
			if (!(data._value is string s)) throw new InvalidCastException("Instance of JsonData doesn't hold a string");
			return s;
		}

		// IDictionary over the object's entries (the scripts use Contains)
		IDictionary Entries { get { return _dict; } }
		object IDictionary.this[object key] { get { return Entries[key]; } set { Entries[key] = value; } }
		/// <summary>
		/// On an array this throws NullReferenceException, where LitJson throws
		/// InvalidOperationException.
		/// </summary>
		bool IDictionary.Contains(object key) { return Entries.Contains(key); }
		ICollection IDictionary.Keys { get { return Entries.Keys; } }
		ICollection IDictionary.Values { get { return Entries.Values; } }
		bool IDictionary.IsFixedSize { get { return false; } }
		bool IDictionary.IsReadOnly { get { return false; } }
		void IDictionary.Add(object key, object value) { Entries.Add(key, value); }
		void IDictionary.Clear() { Entries.Clear(); }
		void IDictionary.Remove(object key) { Entries.Remove(key); }
		IDictionaryEnumerator IDictionary.GetEnumerator() { return Entries.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return _list != null ? _list.GetEnumerator() : Entries.GetEnumerator(); }
		void ICollection.CopyTo(Array array, int index) { Entries.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
	}

	public static class JsonMapper
	{
		public static JsonData ToObject(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return JsonData.Make(doc.RootElement);
			}
		}
	}
}
