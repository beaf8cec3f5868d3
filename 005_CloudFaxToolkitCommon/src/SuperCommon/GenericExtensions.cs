using System.Linq;

namespace SuperCommon
{
    /// <summary>
    /// Membership tests written on the value: status.In(a, b) and status.NotIn(a, b).
    /// </summary>
    public static class GenericExtensions
    {
        public static bool In<T>(this T value, params T[] list)
        {
            return list != null && list.Contains(value);
        }

        public static bool NotIn<T>(this T value, params T[] list)
        {
            return !value.In(list);
        }
    }
}
