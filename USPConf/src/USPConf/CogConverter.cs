/*
 * Lets Json.NET read and write PeripheralsInfo values through a new default JsonSerializer rather
 * than the calling one.
 */
using Devices.Tkls;
using Newtonsoft.Json;
using System;

namespace USPConf
{
	public class CogConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(PeripheralsInfo);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// The new serializer has none of the caller's converters, so this converter is not
			// entered again.
			return new JsonSerializer().Deserialize(reader, typeof(PeripheralsInfo));
		}
	
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			new JsonSerializer().Serialize(writer, value);
		}
	}
}
