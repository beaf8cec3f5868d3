/*
 * Lets the user pick one drop folder configuration and returns it to the caller. Rows come from
 * ReportController as view records, narrowed by a case-insensitive match on the description. The
 * constructor fills the grid through filter, and the Filter button and the Enter key in the text
 * box run the same filter again. Select reads the hidden Id of the chosen row, loads the full
 * record into SelectedDropFolderConfig and returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using static CloudFaxToolkit.Common.DAL.Report;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Picks a drop folder from the configured ones.
    /// </summary>
    public partial class frmDropFolderConfigLookup : Form
    {
        /// <summary>
        /// Stays null until Select succeeds, so callers should read it only after ShowDialog
        /// returns OK.
        /// </summary>
        public DropFolderConfig SelectedDropFolderConfig;

        public frmDropFolderConfigLookup()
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
            // This is the default result, so closing by Cancel or by the window frame reports
            // Cancel to the caller.
            DialogResult = DialogResult.Cancel;
            filter();
            // The Id column exists only once filter has bound the view list, so this must run
            // after it.
            dgvDropFolderConfig.Columns["Id"].Visible = false;
        }

        #region Events

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, SelectedRows[0] throws; the catch shows the message and
                // the dialog stays open.
                SelectedDropFolderConfig = DalController.DropFolderConfigGetById(Guid.Parse(dgvDropFolderConfig.SelectedRows[0].Cells["Id"].Value.ToString()));
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retrieving selected drop folder: " + ex.Message);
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
        /// Drop folders whose description contains the filter text, or all when it is empty.
        /// </summary>
        private void filter()
        {
            dgvDropFolderConfig.CurrentCell = null;
            List<DropFolderConfigView> list = ReportController.DropFolderConfigViewGetAll();
            // An empty box keeps every row. The text "inv" keeps "Invoices" and "Old INV", and
            // rows with a null description are dropped.
            if (!String.IsNullOrEmpty(txtFilter.Text))
                list = list.Where(i => i.Description != null && i.Description.IndexOf(txtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            dgvDropFolderConfig.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<DropFolderConfigView>(list);
        }

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Return converts to the carriage-return character, so pressing Enter in the box
            // filters without clicking the button.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                filter();
        }
    }
}
