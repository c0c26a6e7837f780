/*
 * A Newtonsoft.Json converter that writes any enum value as the text of its member's Description
 * attribute, falling back to the member name when the attribute is absent.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace USPConf.Serialization.JsonConverterCustom
{
	public class DescriptionEnumConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType.IsEnum;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			Type type = value.GetType();
			string name = Enum.GetName(type, value);

			MemberInfo memberInfo = type.GetMember(name).First();

			DescriptionAttribute attribute = memberInfo.GetCustomAttributes(typeof(DescriptionAttribute), false)
				.Cast<DescriptionAttribute>()
				.FirstOrDefault();

			// For example, a member Low marked [Description("Low level")] is written as "Low
			// level", while an unmarked member High is written as "High".
			string str = attribute != null ? attribute.Description : null;

			if (str == null) {
				str = name;
			}

			writer.WriteValue(str);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			throw new NotImplementedException("Десериализация не реализована");
		}
	}
}
