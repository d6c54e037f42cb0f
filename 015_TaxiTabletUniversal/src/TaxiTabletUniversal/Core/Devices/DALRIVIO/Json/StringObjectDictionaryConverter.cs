/*
 * Converts JSON to and from nested plain .NET values with Newtonsoft.Json. Reading walks the token
 * stream recursively: objects become Dictionary<string, object?>, arrays become List<object>,
 * scalars become the reader's raw value, and comments are skipped. Writing sorts each value by the
 * type of its JToken form and recurses into dictionaries and sequences. All other values are
 * written directly.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Json;

public class StringObjectDictionaryConverter : JsonConverter
{
	public override bool CanConvert(Type objectType)
	{
		return typeof(IDictionary<string, object>).IsAssignableFrom(objectType);
	}

	public override bool CanRead => true;

	public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, Newtonsoft.Json.JsonSerializer serializer)
	{
		return ReadValue(reader);
	}

	private object? ReadValue(JsonReader reader)
	{
		// Leading comments are stepped over; if the stream ends here, the switch below sees
		// whatever token is current.
		while (reader.TokenType == JsonToken.Comment)
		{
			if (!reader.Read())
			{
				break;
			}
		}

		switch (reader.TokenType)
		{
			case JsonToken.StartObject:
				return ReadObject(reader);
			case JsonToken.StartArray:
				return ReadArray(reader);
			case JsonToken.Integer:
			case JsonToken.Float:
			case JsonToken.String:
			case JsonToken.Boolean:
			case JsonToken.Null:
			case JsonToken.Undefined:
			case JsonToken.Date:
			case JsonToken.Bytes:
				return reader.Value;
			default:
				// Tokens that cannot start a value, such as EndObject or PropertyName, give null.
				return null;
		}
	}

	private object ReadArray(JsonReader reader)
	{
		var list = new List<object>();

		while (reader.Read())
		{
			switch (reader.TokenType)
			{
				case JsonToken.EndArray:
					return list;
				case JsonToken.Comment:
					continue;
				default:
					var v = ReadValue(reader);

					list.Add(v);
					break;
			}
		}

		// If the stream ends before EndArray, the items read so far are returned.
		return list;
	}

	private object ReadObject(JsonReader reader)
	{
		var obj = new Dictionary<string, object?>();

		while (reader.Read())
		{
			switch (reader.TokenType)
			{
				case JsonToken.PropertyName:
					var propertyName = reader.Value?.ToString();

					// This Read moves onto the property's value token. A repeated name keeps its
					// last value because the indexer overwrites.
					if (reader.Read() && !string.IsNullOrEmpty(propertyName))
					{
						obj[propertyName] = ReadValue(reader);
					}

					break;
				case JsonToken.EndObject:
					return obj;
				case JsonToken.Comment:
					break;
			}
		}

		// If the stream ends before EndObject, the partial dictionary is returned.
		return obj;
	}

	public override void WriteJson(JsonWriter writer, object? value, Newtonsoft.Json.JsonSerializer serializer)
	{
		WriteValue(writer, value);
	}

	private void WriteValue(JsonWriter writer, object? value)
	{
		if (value == null)
		{
			writer.WriteNull();
			return;
		}

		// Sorting uses the kind of the value's JToken form, so a plain class instance counts as
		// Object and a list counts as Array.
		switch (JToken.FromObject(value).Type)
		{
			case JTokenType.Object:
				WriteObject(writer, value);
				break;
			case JTokenType.Array:
				WriteArray(writer, value);
				break;
			default:
				writer.WriteValue(value);
				break;
		}
	}

	private void WriteObject(JsonWriter writer, object value)
	{
		writer.WriteStartObject();

		// Only IDictionary<string, object?> contents are written; any other value sorted as Object
		// comes out as {}.
		if (value is IDictionary<string, object?> obj)
		{
			foreach (var item in obj)
			{
				writer.WritePropertyName(item.Key);
				WriteValue(writer, item.Value);
			}
		}

		writer.WriteEndObject();
	}

	private void WriteArray(JsonWriter writer, object value)
	{
		writer.WriteStartArray();

		// Sequences of reference types match IEnumerable<object> through covariance.
		if (value is IEnumerable<object> array)
		{
			foreach (var item in array)
			{
				WriteValue(writer, item);
			}
		}

		writer.WriteEndArray();
	}
}
