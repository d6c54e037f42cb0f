using System;
using System.Globalization;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public static class XmlHelper
	{
		/// <summary>
		/// The attribute's value converted to the default's type; a missing attribute, or a value
		/// that does not convert, gives the default.
		/// </summary>
		public static T GetAttribute<T>(XElement element, string name, T defaultValue)
		{
			XAttribute attribute = element?.Attribute(name);
			if (attribute == null)
				return defaultValue;

			try
			{
				Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
				if (type == typeof(string))
					return (T)(object)attribute.Value;
				if (type.IsEnum)
					return (T)Enum.Parse(type, attribute.Value, true);
				return (T)Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
	}
}
