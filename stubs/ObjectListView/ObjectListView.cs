// Stands in for BrightIdeasSoftware.ObjectListView (ObjectListView), which is not served on NuGet.
// Written from its callers in 004 ctrl_SelectExistingInstall and 003 ctrlSyncGroups /
// ctrlGroupListView: a WinForms ListView that shows a list of model objects, one row each, with
// each OLVColumn's text taken from the object, and hands back the selected objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A ListView over model objects. SetObjects gives the objects, BuildList makes one
    /// OLVListItem per object with one cell per column, and the selection is read back as objects.
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        private IEnumerable _objects;

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        /// <summary>
        /// Every column the list knows, shown or not; BuildList shows those in Columns.
        /// </summary>
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        public Color AlternateRowBackColor { get; set; } = Color.Empty;
        public bool UseAlternatingBackColors { get; set; }
        /// <summary>
        /// Name of a boolean aspect shown as the row's check box; empty for none.
        /// </summary>
        public string CheckedAspectName { get; set; } = "";
        public string EmptyListMsg { get; set; } = "";
        public bool HeaderUsesThemes { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        /// <summary>
        /// Lets a column with CheckBoxes draw its boolean aspect as a check box.
        /// </summary>
        public bool UseSubItemCheckBoxes { get; set; }

        /// <summary>
        /// Raised when the selected rows change.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// The objects given to SetObjects, as given.
        /// </summary>
        public IEnumerable Objects
        {
            get { return _objects; }
            set { SetObjects(value); }
        }

        public void SetObjects(IEnumerable collection)
        {
            _objects = collection;
            BuildList();
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        /// <summary>
        /// Remakes the rows from the objects and the columns, keeping the selected objects selected.
        /// </summary>
        public void BuildList()
        {
            var selected = SelectedObjects;
            var columns = Columns.OfType<OLVColumn>().ToList();
            OwnerDraw = UseSubItemCheckBoxes && columns.Any(i => i.CheckBoxes);
            CheckBoxes = !string.IsNullOrEmpty(CheckedAspectName);

            BeginUpdate();
            try
            {
                Items.Clear();
                if (_objects != null)
                {
                    foreach (object rowObject in _objects.Cast<object>().ToList())
                    {
                        var item = new OLVListItem(rowObject);
                        for (int i = 0; i < Columns.Count; i++)
                        {
                            var column = Columns[i] as OLVColumn;
                            string text = column == null ? string.Empty : column.GetStringValue(rowObject);
                            if (i == 0)
                                item.Text = text;
                            else
                                item.SubItems.Add(text);
                        }
                        if (CheckBoxes)
                        {
                            item.Checked = new OLVColumn { AspectName = CheckedAspectName }.GetValue(rowObject) as bool? == true;
                        }
                        if (UseAlternatingBackColors && Items.Count % 2 == 1)
                        {
                            item.BackColor = AlternateRowBackColor;
                        }
                        item.Selected = selected.Contains(rowObject);
                        Items.Add(item);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            FillFreeSpace();
        }

        /// <summary>
        /// The first selected row, or null.
        /// </summary>
        public OLVListItem SelectedItem
        {
            get { return SelectedItems.Count == 0 ? null : SelectedItems[0] as OLVListItem; }
        }

        /// <summary>
        /// The object of the first selected row, or null. Setting it selects that object's row
        /// alone (none when the object is not listed).
        /// </summary>
        public object SelectedObject
        {
            get { return SelectedItem == null ? null : SelectedItem.RowObject; }
            set
            {
                foreach (OLVListItem item in Items)
                {
                    item.Selected = value != null && Equals(item.RowObject, value);
                    if (item.Selected)
                    {
                        item.EnsureVisible();
                    }
                }
            }
        }

        /// <summary>
        /// The objects of the selected rows, in row order.
        /// </summary>
        public IList SelectedObjects
        {
            get { return SelectedItems.OfType<OLVListItem>().Select(i => i.RowObject).ToList(); }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FillFreeSpace();
        }

        /// <summary>
        /// Shares the width that the other columns leave free among the FillsFreeSpace columns.
        /// </summary>
        private void FillFreeSpace()
        {
            var fillers = Columns.OfType<OLVColumn>().Where(i => i.FillsFreeSpace).ToList();
            if (fillers.Count == 0)
                return;

            int fixedWidth = Columns.Cast<ColumnHeader>().Where(i => !fillers.Contains(i)).Sum(i => i.Width);
            int share = (ClientSize.Width - fixedWidth) / fillers.Count;
            foreach (var column in fillers)
            {
                column.Width = Math.Max(share, 30);
            }
        }

        #region Check box cells (owner drawn)

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In details view the cells are drawn one by one in OnDrawSubItem.
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            var column = e.Header as OLVColumn;
            var item = e.Item as OLVListItem;
            if (column == null || item == null || !column.CheckBoxes)
            {
                e.DrawDefault = true;
                base.OnDrawSubItem(e);
                return;
            }

            bool selected = item.Selected && (FullRowSelect || e.ColumnIndex == 0);
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : item.BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            var state = column.GetValue(item.RowObject) as bool? == true
                ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            var size = CheckBoxRenderer.GetGlyphSize(e.Graphics, state);
            var at = new Point(e.Bounds.Left + (e.Bounds.Width - size.Width) / 2, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2);
            CheckBoxRenderer.DrawCheckBox(e.Graphics, at, state);
            base.OnDrawSubItem(e);
        }

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion
    }
}
