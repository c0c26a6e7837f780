using System;
using System.ComponentModel;
using System.Reflection;
using Newtonsoft.Json;
using System.IO;

/// <summary>
/// Расширения для атрибутов
/// </summary>
internal static class ObjectPropertyHelper
{
	/// <summary>
	/// Получить Description-свойства
	/// </summary>
	public static string GetPropertyDescription(object obj, string propertyName)
	{
		// A property named but not found throws here, while SerializePropertyValue lets it
		// through.
		if (obj is null) throw new ArgumentNullException(nameof(obj));
		if (string.IsNullOrWhiteSpace(propertyName)) throw new ArgumentNullException(nameof(propertyName));

		var type = obj.GetType();
		var propInfo = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		if (propInfo == null)
		{
			throw new ArgumentException("Свойство '" + propertyName + "' не найдено в типе " + type.FullName + ".");
		}

		DescriptionAttribute descrAttribute = propInfo.GetCustomAttribute<DescriptionAttribute>();
		// Null when the property has no DescriptionAttribute.
		return ((descrAttribute == null) ? null : descrAttribute.Description);
	}

	/// <summary>
	/// Сериализует значение свойства. При ошибке может вернуть null, так как атрибут использует библиотечные конвертеры
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="propertyName"></param>
	/// <param name="propertyValue"></param>
	/// <returns></returns>
	public static string SerializePropertyValue(object obj, string propertyName, object propertyValue)
	{
		if (obj is null) throw new ArgumentNullException(nameof(obj));
		if (string.IsNullOrWhiteSpace(propertyName)) throw new ArgumentNullException(nameof(propertyName));

		string valueString = null;
		var type = obj.GetType();
		// A property that is not found gives null propInfo; the resulting error is caught in
		// ConvertWithJsonConverter and null is returned.
		var propInfo = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);

		valueString = ConvertWithJsonConverter(propInfo, propertyValue);

		return valueString;
	}

	/// <summary>
	/// Сериализует значение конвертером из JsonConverter-атрибута свойства
	/// </summary>
	public static string ConvertWithJsonConverter(PropertyInfo propInfo, object propertyValue)
	{
		// Stays null when there is no converter attribute, the converter cannot handle the
		// property type, or any step throws.
		string valueString = null;

		try
		{
			JsonConverterAttribute converterAttribute = propInfo.GetCustomAttribute<JsonConverterAttribute>();
			if (converterAttribute != null && converterAttribute.ConverterType != null)
			{
				// The converter type needs a public parameterless constructor; otherwise Activator
				// throws and the result is null.
				var converter = Activator.CreateInstance(converterAttribute.ConverterType) as JsonConverter;
				if (converter != null && converter.CanConvert(propInfo.PropertyType))
				{
					var sb = new StringWriter();
					using (var writer = new JsonTextWriter(sb))
					{
						converter.WriteJson(writer, propertyValue, JsonSerializer.CreateDefault());
					}
					var text = sb.ToString();

					// Проверяем, что строка в кавычках и убираем кавычки
					if (!string.IsNullOrEmpty(text)
						&& text.Length >= 2
						&& text[0] == '"'
						&& text[text.Length - 1] == '"')
					{
						text = text.Substring(1, text.Length - 2);
					}

					valueString = text;
				}
			}
		}
		catch (Exception)
		{
			// заглушка чтобы при ошибках конвертации атрибута, не было падения
		}

		return valueString;
	}

	/// <summary>
	/// Получить Description-значения enum-поля, при appendNumber - с номером значения
	/// </summary>
	public static string GetEnumDescription(this Enum value, bool appendNumber = false)
	{
		// For a flags combination or an undefined value, ToString names no single member, so
		// GetMember finds nothing and the description is null.
		MemberInfo[] mi = value.GetType().GetMember(value.ToString());
		string descr = ((mi == null || mi.Length < 1)
			? null
			: ( mi[0].GetCustomAttribute<DescriptionAttribute>()?.Description));
		if (!appendNumber)
		{
			return descr;
		}
		int number = value.GetEnumIntValue();
		// With appendNumber, a value 3 described as "Fill" gives "3 - Fill", and with no
		// description just "3".
		string ret = ((String.IsNullOrWhiteSpace(descr)) ? $"{number}" : $"{number} - {descr}");
		return ret;
	}

	/// <summary>
	/// Номер значения enum-ки
	/// </summary>
	public static int GetEnumIntValue(this Enum value)
	{
		// The cast to int throws for enums whose underlying type is not int, such as long or byte.
		int enumZero = (int)Enum.Parse(value.GetType(), value.ToString());
		return enumZero;
	}
}
