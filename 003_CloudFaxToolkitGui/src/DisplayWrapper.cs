using System;
using System.Reflection;

namespace SuperCommon
{
    /// <summary>
    /// The name shown for a value: the DisplayName attribute on its enum member, else the value's
    /// own name.
    /// </summary>
    public static class DisplayWrapper<T>
    {
        public static string GetDisplayName(T value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            FieldInfo field = typeof(T).GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var attribute = field == null ? null : (DisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayNameAttribute));
            return attribute != null ? attribute.DisplayName : value.ToString();
        }
    }
}
