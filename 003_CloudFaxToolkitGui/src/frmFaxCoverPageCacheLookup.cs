/*
 * Lets the user pick one cached fax cover page from a filterable grid. The constructor fills the
 * grid through filter(), hides the Id column and preselects the row whose Id matches the given
 * cover page. Each filter run reloads every cover page view from ReportController and rebinds the
 * grid. Select then reloads the full cover page by that Id from DalController into
 * SelectedFaxCoverPage. The dialog closes with OK only on a successful select.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELVILOR.SDK.Models;
using CloudFaxToolkit.Common.Controllers;
using static CloudFaxToolkit.Common.DAL.Report;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Picks a cover page from the cached ones, with the current one selected.
    /// </summary>
    public partial class frmFaxCoverPageCacheLookup : Form
    {
        public FaxCoverPage SelectedFaxCoverPage;

        public frmFaxCoverPageCacheLookup(FaxCoverPage coverPage)
        {
            InitializeComponent();
            try
            {
                if (BrandingController.ApplicationIcon != null)
                {
                    this.Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }
            // Cancel is the default, so closing by Cancel or the window frame reports Cancel to
            // the caller.
            DialogResult = DialogResult.Cancel;
            filter();
            // The Id column exists only after filter() has bound the grid, so hiding it must come
            // after that call.
            dgvFaxCoverPage.Columns["Id"].Visible = false;
            SetSelected(coverPage);
        }

        /// <summary>
        /// Marks only the row whose Id equals item.Id and makes its Name cell current. A null item,
        /// or any exception such as a non-Guid cell value, leaves the selection as the grid had it.
        /// </summary>
        private void SetSelected(FaxCoverPage item)
        {
            if (item == null) return;
            try
            {
                foreach (DataGridViewRow row in dgvFaxCoverPage.Rows)
                {
                    row.Selected = (Guid)row.Cells["Id"].Value == item.Id;
                    if (row.Selected)
                    {
                        SelectedFaxCoverPage = item;
                        dgvFaxCoverPage.CurrentCell = row.Cells["Name"];
                    }
                }
            }
            catch { return; }
        }

        #region Events

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Loads the full record by Id instead of using the view row. With no row selected,
                // SelectedRows[0] throws and the message below is shown.
                SelectedFaxCoverPage = DalController.FaxCoverPageGetById(Guid.Parse(dgvFaxCoverPage.SelectedRows[0].Cells["Id"].Value.ToString()));
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retrieving selected cover page: " + ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        private void btnFilter_Click(object sender, EventArgs e)
        {
            filter();
        }

        /// <summary>
        /// Cover pages whose name contains the filter text, or all when it is empty.
        /// </summary>
        private void filter()
        {
            // Clearing the current cell before the DataSource is replaced keeps the grid from
            // holding a cell of the old binding.
            dgvFaxCoverPage.CurrentCell = null;
            List<FaxCoverPageView> list = ReportController.FaxCoverPageViewGetAll();
            if (!String.IsNullOrEmpty(txtFilter.Text))
                list = list.Where(i => i.Name != null && i.Name.IndexOf(txtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            dgvFaxCoverPage.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<FaxCoverPageView>(list);
        }

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                filter();
        }
    }
}
