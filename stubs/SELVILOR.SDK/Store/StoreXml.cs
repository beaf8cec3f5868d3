// Stands in for the cloud fax service's account, which can't be had here: reads and writes the
// records of the stand-in account's data file as XML elements, one attribute per property.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace SELVILOR.SDK.Store
{
    /// <summary>
    /// Maps the plain properties of a record (text, ids, numbers, flags, dates, enum names) to the
    /// attributes of an element of the same names. Attributes an element lacks leave the
    /// property at its default; unknown attributes are ignored.
    /// </summary>
    internal static class StoreXml
    {
        public static XElement ToElement(string name, object item)
        {
            XElement element = new XElement(name);
            foreach (PropertyInfo property in PlainProperties(item.GetType()))
            {
                object value = property.GetValue(item);
                if (value != null)
                    element.SetAttributeValue(property.Name, Format(value));
            }
            return element;
        }

        public static T FromElement<T>(XElement element) where T : new()
        {
            T item = new T();
            foreach (PropertyInfo property in PlainProperties(typeof(T)))
            {
                XAttribute attribute = element.Attribute(property.Name);
                if (attribute == null)
                    continue;
                try
                {
                    property.SetValue(item, Parse(attribute.Value, property.PropertyType));
                }
                catch (Exception ex)
                {
                    throw new FormatException($"<{element.Name} {property.Name}=\"{attribute.Value}\">: {ex.Message}", ex);
                }
            }
            return item;
        }

        private static IEnumerable<PropertyInfo> PlainProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                       .Where(i => i.CanRead && i.CanWrite && IsPlain(Nullable.GetUnderlyingType(i.PropertyType) ?? i.PropertyType));
        }

        private static bool IsPlain(Type type)
        {
            return type == typeof(string) || type == typeof(Guid) || type == typeof(int) || type == typeof(bool) || type == typeof(DateTime) || type.IsEnum;
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return AsUtc((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? "true" : "false";
            if (value is Enum)
            {
                // The first name declared for the value, where an enum gives a value two names.
                return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).First(i => i.GetValue(null).Equals(value)).Name;
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Times are kept in UTC; one of unspecified kind is taken as UTC already.
        /// </summary>
        public static DateTime AsUtc(DateTime value)
        {
            return value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        private static object Parse(string text, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain != type && string.IsNullOrWhiteSpace(text))
                return null;
            if (plain == typeof(string))
                return text;
            if (plain == typeof(Guid))
                return string.IsNullOrWhiteSpace(text) ? Guid.Empty : Guid.Parse(text);
            if (plain == typeof(int))
                return int.Parse(text, CultureInfo.InvariantCulture);
            if (plain == typeof(bool))
                return bool.Parse(text);
            if (plain == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            return Enum.Parse(plain, text, true);
        }
    }
}
