using System;

namespace SuperCommon
{
    /// <summary>
    /// A readable name for an enum member or other item, shown where the value is offered to a person.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class DisplayNameAttribute : Attribute
    {
        public string DisplayName { get; }

        public DisplayNameAttribute(string displayName)
        {
            DisplayName = displayName;
        }

        /// <summary>
        /// The two further names are the vendor's own spellings; only the first is displayed.
        /// </summary>
        public DisplayNameAttribute(string displayName, string vendorName, string vendorKey) : this(displayName)
        {
        }
    }
}
