/*
 * Lists the names of the printers installed on this machine and narrows them with a
 * case-insensitive substring filter. The filter runs at start, on the Filter button, and on Enter
 * in the filter box. Pressing Select with a row chosen copies that row's name into SelectedPrinter
 * and returns OK. Cancel keeps the Cancel result set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common.Controllers;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Picks one of the printers installed on this machine by name.
    /// </summary>
    public partial class frmPrinterLookup : Form
    {
        /// <summary>
        /// Stays null unless Select succeeded.
        /// </summary>
        public string SelectedPrinter;

        public frmPrinterLookup()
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
            DialogResult = DialogResult.Cancel;
            // The filter box is empty at this point, so every installed printer is shown.
            filter();
        }

        #region Events

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (dgvPrinter.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select a printer.");
                return;
            }
            // The "Name" cell comes from the Name property of the anonymous type bound in filter,
            // so renaming that property breaks this lookup.
            SelectedPrinter = dgvPrinter.SelectedRows[0].Cells["Name"].Value.ToString();
            DialogResult = DialogResult.OK;
            Close();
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
        /// Installed printers whose name contains the filter text, or all when it is empty.
        /// </summary>
        private void filter()
        {
            dgvPrinter.CurrentCell = null;
            List<string> printers = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            if (!String.IsNullOrEmpty(txtFilter.Text))
                printers = printers.Where(i => i.IndexOf(txtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            // Each name is wrapped in an object with a Name property so the grid shows a Name
            // column. A plain string list would bind only the Length property.
            dgvPrinter.DataSource = printers.Select(i => new { Name = i }).ToList();
        }

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers a refresh, and every other key is typed as usual.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                filter();
        }
    }
}
