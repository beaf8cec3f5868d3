/*
 * Fills a WinForms ComboBox with wrapped items and reads the chosen value back. Both Populate
 * overloads clear the list, wrap each value in a cboItem<T> with display text, add the items,
 * preselect the first item that Equals the given value and show each item's Display member.
 * GetSelected unwraps the item again and falls back to a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui
{
    public static class ComboBoxExtensions
    {
        public static void Populate<T>(this ComboBox obj, T selected) where T: Enum
        {
            obj.Items.Clear();
            List<cboItem<T>> myItems = Enum.GetValues(typeof(T)).OfType<T>().ToList().Select(i => new cboItem<T>(i.ToString(), i)).ToList();
            // If no wrapped item Equals selected, initial is null and the box is left with no
            // selection.
            cboItem<T> initial = myItems.FirstOrDefault(i => i.Equals(selected));
            myItems.ForEach(i => obj.Items.Add(i));
            obj.SelectedItem = initial;
            obj.DisplayMember = "Display";

        }

        public static void Populate<T>(this ComboBox obj, List<T> list, Func<T, string> displayGetter, T selected)
        {
            obj.Items.Clear();
            if (displayGetter == null)
            {
                // A null getter falls back to ToString, so callers may pass null for plain lists.
                displayGetter = a => a.ToString();
            }
            List<cboItem<T>> myItems = list.Select(i => new cboItem<T>(displayGetter(i), i)).ToList();
            cboItem<T> initial = myItems.FirstOrDefault(i => i.Equals(selected));
            myItems.ForEach(i => obj.Items.Add(i));
            obj.SelectedItem = initial;
            obj.DisplayMember = "Display";
        }

        public static T GetSelected<T>(this ComboBox obj, T def)
        {
            var selected = obj.SelectedItem;
            try
            {
                if (selected == null)
                {
                    return def;
                }
                else if(selected is cboItem<T>)
                {
                    return ((cboItem<T>)obj.SelectedItem).Value;
                }
                else
                {
                    // Items added without Populate are cast directly; a type mismatch throws, and
                    // the catch below returns def.
                    return (T)obj.SelectedItem;
                }
            }
            catch
            {
                return def;
            }
        }
    }
}
