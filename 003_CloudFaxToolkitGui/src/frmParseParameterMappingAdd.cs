/*
 * Builds one ParseParameterMapping from a CFT parameter picked in a drop-down list and a field
 * name the user types. When Add is pressed with non-blank text, it stores the mapping in the
 * public field, sets DialogResult to OK and closes. Any other exit keeps the Cancel result set in
 * the constructor.
 */
using System;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Makes one parse parameter mapping: which CFT fax parameter takes the value of which field
    /// of the dropped file. The caller gives it its drop folder.
    /// </summary>
    public partial class frmParseParameterMappingAdd : Form
    {
        /// <summary>
        /// Stays null unless Add succeeded, so callers should read it only after an OK result.
        /// </summary>
        public ParseParameterMapping ParameterMappingAdded;

        public frmParseParameterMappingAdd()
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
            // Set up front, so closing through the Cancel button reports Cancel.
            DialogResult = DialogResult.Cancel;
            // TermNumber is passed both here and to GetSelected in btnAdd_Click, so keep the two
            // in step.
            cmbCftParameter.Populate(ParseParameterMappings.TermNumber);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtParseParameter.Text))
            {
                MessageBox.Show("Please enter the field of the dropped file.", "No Parse Parameter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The selection is stored as its ToString text, and the field name is trimmed, so "
            // Fax " becomes "Fax".
            ParameterMappingAdded = new ParseParameterMapping(cmbCftParameter.GetSelected(ParseParameterMappings.TermNumber).ToString(), txtParseParameter.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
