// Stands in for BrightIdeasSoftware.OLVColumn (ObjectListView), which is not served on NuGet.
// Written from its callers in 004 ctrl_SelectExistingInstall and 003 ctrlSyncGroups /
// ctrlGroupListView: a column header that takes its cell text from a property of the row object.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Gives the value of a column for one row object.
    /// </summary>
    public delegate object AspectGetterDelegate(object rowObject);

    /// <summary>
    /// A ListView column bound to an aspect of the row objects: AspectGetter when set, else the
    /// property or field that AspectName names (a dotted path reaches nested members).
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        /// <summary>
        /// A composite format with one place, such as "{0:d}"; empty shows the value's ToString.
        /// </summary>
        public string AspectToStringFormat { get; set; }
        /// <summary>
        /// Draws the cell as a check box from a boolean aspect (with UseSubItemCheckBoxes on the list).
        /// </summary>
        public bool CheckBoxes { get; set; }
        /// <summary>
        /// The column takes a share of the width that the other columns leave free.
        /// </summary>
        public bool FillsFreeSpace { get; set; }
        public bool IsEditable { get; set; } = true;
        public bool Groupable { get; set; } = true;
        public bool Hideable { get; set; } = true;
        public bool AutoCompleteEditor { get; set; } = true;
        public AutoCompleteMode AutoCompleteEditorMode { get; set; } = AutoCompleteMode.Append;
        public bool HeaderCheckBoxDisabled { get; set; }
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; } = true;
        public HorizontalAlignment HeaderTextAlign { get; set; }

        public OLVColumn()
        {
        }

        /// <summary>
        /// The aspect of the row object, or null when the member is missing or the object is null.
        /// </summary>
        public object GetValue(object rowObject)
        {
            if (AspectGetter != null)
            {
                return AspectGetter(rowObject);
            }
            if (string.IsNullOrEmpty(AspectName))
            {
                return null;
            }

            object value = rowObject;
            foreach (string part in AspectName.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                Type type = value.GetType();
                PropertyInfo property = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                {
                    value = property.GetValue(value, null);
                    continue;
                }
                FieldInfo field = type.GetField(part, BindingFlags.Public | BindingFlags.Instance);
                if (field == null)
                {
                    return null;
                }
                value = field.GetValue(value);
            }
            return value;
        }

        /// <summary>
        /// The cell text: the aspect passed through AspectToStringFormat when one is set.
        /// </summary>
        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            if (!string.IsNullOrEmpty(AspectToStringFormat))
            {
                return string.Format(AspectToStringFormat, value);
            }
            return value == null ? string.Empty : value.ToString();
        }
    }
}
