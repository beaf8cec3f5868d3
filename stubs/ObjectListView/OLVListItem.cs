// Stands in for BrightIdeasSoftware.OLVListItem (ObjectListView), which is not served on NuGet.
// Written from its callers in 003 ctrlSyncGroups / ctrlGroupListView (SelectedItem.RowObject).
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A row of an ObjectListView, holding the model object it shows.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }
    }
}
