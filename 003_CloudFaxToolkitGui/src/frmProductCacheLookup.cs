/*
 * Lets the user pick one product from a grid of product views, filtered by a name substring and,
 * when a user name is given, by the rights query that takes that login. The constructor binds the
 * grid through filter, hides the Id column and preselects the passed product, and the Filter
 * button or Enter in the filter box rebinds it. Select reloads the chosen product by its Id
 * through DalController and closes with OK, while any other close reports Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELVILOR.SDK.Models;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using static CloudFaxToolkit.Common.DAL.Report;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Picks a fax line from the cached products. Given an API login, only the lines that login has
    /// rights on are offered.
    /// </summary>
    public partial class frmProductCacheLookup : Form
    {
        public Product SelectedProduct;
        private readonly string userName;
        private readonly string password;

        public frmProductCacheLookup(string userName, string password, Product product)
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
            // Cancel is the default result, so only a successful Select reports OK.
            DialogResult = DialogResult.Cancel;
            this.userName = userName;
            this.password = password;
            filter();
            // The Id column is hidden but stays in the rows, since SetSelected and btnSelect read
            // each row's Id cell.
            dgvProduct.Columns["Id"].Visible = false;
            SetSelected(product);
        }

        private void SetSelected(Product item)
        {
            if (item == null) return;
            try
            {
                foreach (DataGridViewRow row in dgvProduct.Rows)
                {
                    // Every row's selection is reassigned, so only rows whose Id equals item.Id
                    // stay selected, and SelectedProduct keeps the passed object as it is rather
                    // than a reload.
                    row.Selected = (Guid)row.Cells["Id"].Value == item.Id;
                    if (row.Selected)
                    {
                        SelectedProduct = item;
                        dgvProduct.CurrentCell = row.Cells["Name"];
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
                // With no selected row, SelectedRows[0] throws, so the error message is shown and
                // the dialog stays open.
                SelectedProduct = DalController.ProductGetById(Guid.Parse(dgvProduct.SelectedRows[0].Cells["Id"].Value.ToString()));
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retrieving selected product: " + ex.Message);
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
        /// Lines whose name contains the filter text, or all lines when it is empty.
        /// </summary>
        private void filter()
        {
            dgvProduct.CurrentCell = null;
            List<ProductView> list;
            // Filter text abc gives the pattern %abc%, which makes the LIKE match names that
            // contain it.
            string like = "%" + txtFilter.Text + "%";
            // An empty user name selects the unrestricted queries, and the password is then not
            // used.
            if (String.IsNullOrEmpty(userName))
                list = String.IsNullOrEmpty(txtFilter.Text) ? ReportController.ProductViewGetAll() : ReportController.ProductViewGetAllByFilter(WfProductConfigMapField.Name, like, "LIKE");
            else
                list = String.IsNullOrEmpty(txtFilter.Text) ? ReportController.ProductViewGetAllWithRights(userName, password) : ReportController.ProductViewGetAllWithRightsByFilter(userName, password, WfProductConfigMapField.Name, like, "LIKE");
            dgvProduct.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<ProductView>(list);
        }

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Return runs the same filter as the Filter button.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                filter();
        }
    }
}
