/*
 * Provides stand-alone utilities for copying objects, checking paths and credentials and reversing
 * text, plus a BindingList that can sort itself. The sortable list keeps the chosen property,
 * direction and sorted flag in fields. ApplySortCore sets them, sorts the underlying List<T> with
 * Compare and then raises a Reset. Compare calls OnComparison and flips the sign for descending
 * order.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

using SELVILOR.SDK;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Common.Controllers;

namespace CloudFaxToolkit.Common
{
    public static class Helpers
    {
        #region common helpers

        /// <summary>
        /// Copies by serializing to a memory stream and reading it back, so the whole object graph
        /// is duplicated; BinaryFormatter throws a SerializationException if any type in the graph
        /// is not marked serializable.
        /// </summary>
        public static T DeepClone<T>(this T a)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, a);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// True only for a non-empty path naming an existing directory; a path to an existing file
        /// gives false.
        /// </summary>
        public static bool IsValidDirectory(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }
            else if (!(Directory.Exists(path)))
            {                
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Returns false without calling the API when either value is null or empty, and any
        /// exception from the login call also becomes false, so a failed call and rejected
        /// credentials look the same to the caller.
        /// </summary>
        public static bool EnsureValidLogin(string adminUser, string adminPass)
        {
            //1-- ensure key values are okay before moving on
            if (String.IsNullOrEmpty(adminUser) || String.IsNullOrEmpty(adminPass))
                return false;

            bool isValid = false;

      
            //2.5  ensure mgt credentials are entered correctly

            try
            {
                isValid = WfApiFunctions.Login(adminUser , adminPass);
            }
            catch
            {
                isValid = false;
            }

 
            return isValid;
        }

        /// <summary>
        /// Reverses the UTF-16 characters in order, so "abc" becomes "cba"; null stays null.
        /// </summary>
        public static string ReverseString(string stringToReverse)
        {
            if (stringToReverse == null)
                return null;

            if (stringToReverse.Length == 0)
                return "";


            char[] rev = stringToReverse.ToCharArray();
            Array.Reverse(rev);
            return new String(rev);
        }

        #endregion common helpers

        #region sortable binding list declaration
        public class SortableBindingList<T> : BindingList<T> where T : class
        {
            // reference: http://msdn.microsoft.com/en-us/library/ms993236.aspx
            private bool _isSorted;
            /// <summary>
            /// Null until a sort is applied; OnComparison dereferences it, so comparisons run only
            /// after ApplySortCore has set it.
            /// </summary>
            private PropertyDescriptor _sortProperty;
            private ListSortDirection _sortDirection = ListSortDirection.Ascending;

            public SortableBindingList() { }

            public SortableBindingList(IList<T> list)
                : base(list)
            {
            }

            protected override bool SupportsSortingCore
            {
                get { return true; }
            }

            protected override bool IsSortedCore
            {
                get { return _isSorted; }
            }

            protected override ListSortDirection SortDirectionCore
            {
                get
                {
                    return _sortDirection;
                }
            }

            protected override PropertyDescriptor SortPropertyCore
            {
                get
                {
                    return _sortProperty;
                }
            }

            protected override void RemoveSortCore()
            {
                _sortDirection = ListSortDirection.Ascending;
                _sortProperty = null;
                _isSorted = false;
            }

            /// <summary>
            /// The parameterless constructor backs the list with a List&lt;T&gt;, but a list passed
            /// to the other constructor is used as given. If that list is not a List&lt;T&gt;, such
            /// as an array, the property and direction are recorded but nothing is sorted and no
            /// event is raised.
            /// </summary>
            protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
            {
                _sortProperty = prop;
                _sortDirection = direction;

                List<T> list = this.Items as List<T>;
                if (list == null)
                {
                    return;
                }

                list.Sort(Compare);
                _isSorted = true;

                // A Reset with index -1 tells bound controls to reread the whole list rather than
                // single items.
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }

            /// <summary>
            /// Negating the ascending result reverses the order, which also moves null values from
            /// first to last.
            /// </summary>
            private int Compare(T lhs, T rhs)
            {
                int result = OnComparison(lhs, rhs);
                if (_sortDirection == ListSortDirection.Descending)
                {
                    result = -result;
                }

                return result;
            }

            /// <summary>
            /// Puts nulls before values, treating a null item like a null property value. It then
            /// tries IComparable, then equality, and finally compares ToString texts. For example,
            /// ints 3 and 10 compare numerically.
            /// </summary>
            private int OnComparison(T lhs, T rhs)
            {
                object lhsValue = lhs == null ? null : _sortProperty.GetValue(lhs);
                object rhsValue = rhs == null ? null : _sortProperty.GetValue(rhs);
                if (lhsValue == null)
                {
                    return (rhsValue == null) ? 0 : -1; //nulls are equal
                }

                if (rhsValue == null)
                {
                    return 1; //first has value, second doesn't
                }

                if (lhsValue is IComparable)
                {
                    return ((IComparable)lhsValue).CompareTo(rhsValue);
                }

                if (lhsValue.Equals(rhsValue))
                {
                    return 0; //both are the same
                }

                return lhsValue.ToString().CompareTo(rhsValue.ToString());
            }

        }

        #endregion sortable binding list declaration
    }
}
