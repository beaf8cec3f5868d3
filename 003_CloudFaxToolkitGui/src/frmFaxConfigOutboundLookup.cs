/*
 * Lets the user pick one outbound fax configuration, which frmFaxConfigMapping reads after OK. The
 * grid shows view records from ReportController, filtered by a case-insensitive match on the
 * description. The filter runs on load, on the Filter button and on Enter. Select turns the hidden
 * Id of the chosen row into a Guid and loads the full configuration into
 * SelectedFaxConfigOutbound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using static CloudFaxToolkit.Common.DAL.Report;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Picks an outbound fax configuration.
    /// </summary>
    public partial class frmFaxConfigOutboundLookup : Form
    {
        /// <summary>
        /// Stays null unless Select succeeded; read it only when the dialog result is OK.
        /// </summary>
        public FaxConfigOutbound SelectedFaxConfigOutbound;

        public frmFaxConfigOutboundLookup()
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
            // This is the default result, so closing any way other than a successful Select
            // reports Cancel.
            DialogResult = DialogResult.Cancel;
            filter();
            // It runs after filter because the grid has no Id column until the list is bound.
            dgvFaxConfigOutbound.Columns["Id"].Visible = false;
        }

        #region Events

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, or an Id that is not a Guid, this throws; the catch below
                // shows the error and leaves the dialog open.
                SelectedFaxConfigOutbound = DalController.FaxConfigOutboundGetById(Guid.Parse(dgvFaxConfigOutbound.SelectedRows[0].Cells["Id"].Value.ToString()));
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retrieving selected fax configuration: " + ex.Message);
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
        /// Configurations whose description contains the filter text, or all when it is empty.
        /// </summary>
        private void filter()
        {
            dgvFaxConfigOutbound.CurrentCell = null;
            List<FaxConfigOutboundView> list = ReportController.FaxConfigOutboundViewGetAll();
            // An empty box shows all rows. Otherwise the text "fax" keeps "Main FAX line" and
            // drops rows whose description is null.
            if (!String.IsNullOrEmpty(txtFilter.Text))
                list = list.Where(i => i.Description != null && i.Description.IndexOf(txtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            dgvFaxConfigOutbound.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<FaxConfigOutboundView>(list);
        }

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                filter();
        }
    }
}
