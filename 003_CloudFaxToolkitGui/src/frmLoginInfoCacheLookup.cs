/*
 * Shows a modal-style picker that lists login info views from the report controller in a sortable,
 * read-only, single-row grid. The user can narrow the list by user name text, then Select loads
 * the full LoginInfo by the hidden Id column and closes with OK. The second constructor chains to
 * the first so that the grid is bound before SetSelected searches its rows for a preselected item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELVILOR.SDK.Models;
using CloudFaxToolkit.Common.Controllers;
using static CloudFaxToolkit.Common.DAL.Report;

namespace CloudFaxToolkit.Gui
{
    public partial class frmLoginInfoCacheLookup : Form
    {
        /// <summary>
        /// Stays null until a row is chosen. SetSelected stores the caller's own object, while
        /// btnSelect_Click replaces it with a fresh lookup by Id.
        /// </summary>
        public LoginInfo SelectedLoginInfo;

        public frmLoginInfoCacheLookup()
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
            // Starting at Cancel means closing through the Cancel button or the window frame
            // reports Cancel; only btnSelect_Click changes it to OK.
            DialogResult = DialogResult.Cancel;
            dgvLoginInfo.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<LoginInfoView>(ReportController.LoginInfoViewGetAll());
            // The Id column is hidden but kept, because SetSelected and btnSelect_Click read it by
            // name. Without that column this line throws.
            dgvLoginInfo.Columns["Id"].Visible = false;
                    
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent and binds the data first, so the rows exist
        /// when SetSelected looks for the matching Id.
        /// </summary>
        public frmLoginInfoCacheLookup(LoginInfo info) : this()
        {
            SetSelected(info);
        }

        private void SetSelected(LoginInfo item)
        {
            if (item == null) return;
            Boolean found = false;
            try
            {
                // Once a match is found, every later row is only deselected. If an Id cell does
                // not unbox to a Guid, the catch ends the search with the selection partly
                // updated.
                foreach (DataGridViewRow row in dgvLoginInfo.Rows)
                {
                    if (found)
                    {
                        row.Selected = false;
                        continue;
                    }
                    Guid rowId = (Guid)row.Cells["Id"].Value;
                    if (rowId == item.Id)
                    {
                        row.Selected = found = true;
                        SelectedLoginInfo = item;
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (cell.Visible)
                            {
                                // CurrentCell must be a visible cell, and Id is hidden, so the
                                // first visible cell of the matched row is used instead.
                                dgvLoginInfo.CurrentCell = cell;
                                break;
                            }
                        }
                    }
                    else
                    {
                        row.Selected = false;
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
                // The first selected row's Id is used. With no selected row, the index throws, the
                // message below is shown and the dialog stays open.
                SelectedLoginInfo = DalController.LoginInfoGetById(Guid.Parse(dgvLoginInfo.SelectedRows[0].Cells["Id"].Value.ToString()));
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
        private void filter()
        {
            dgvLoginInfo.CurrentCell = null;
            // The full list is fetched again on each call and is not taken from the grid's current
            // rows. This means filters do not stack, and an empty box restores every row; for
            // example, "adm" then matches both "Admin" and "sysadm".
            List<LoginInfoView> list = ReportController.LoginInfoViewGetAll();
            if (!String.IsNullOrEmpty(txtFilter.Text))
                list = list.Where(i => i.UserName.IndexOf(txtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            dgvLoginInfo.DataSource = new CloudFaxToolkit.Common.Helpers.SortableBindingList<LoginInfoView>(list);
        }
        

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Return converts to the carriage-return character (13), which is what pressing
            // Enter puts in KeyChar.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                filter();
        }
    }
}
