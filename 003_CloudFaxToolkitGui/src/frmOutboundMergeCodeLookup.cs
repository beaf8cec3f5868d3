/*
 * Shows a fixed reference table of outbound merge codes and what each stands for, in a read-only
 * grid. The constructor copies each row of a static two-column array into the grid's code and
 * description columns, and the Close button only closes the form. Nothing is handed back to the
 * caller.
 */
using System;
using System.Windows.Forms;
using CloudFaxToolkit.Common.Controllers;

namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// Lists the merge codes that outbound action file names and meta data templates may hold;
    /// each is replaced by the fax's value when the action runs (FaxController.FaxTxPropertyLookupOutbound).
    /// </summary>
    public partial class frmOutboundMergeCodeLookup : Form
    {
        /// <summary>
        /// Index 0 of each row is the code text for the Merge Code column, and index 1 is its
        /// meaning for the Value column. The Custom row is a single display entry that covers ten
        /// codes.
        /// </summary>
        private static readonly string[,] MergeCodes =
        {
            { "{TxStatus}", "Transmission result: Success or Failure" },
            { "{TxFailureReason}", "Why the transmission failed" },
            { "{TxCompletedUtc}", "When the transmission completed, in UTC" },
            { "{TxCompletedServerTime}", "When the transmission completed, in this server's time" },
            { "{OrigNumber}", "Sending fax number" },
            { "{TermNumber}", "Destination fax number" },
            { "{OrigCSID}", "Sending station id" },
            { "{TermCSID}", "Receiving station id" },
            { "{TxTotalPages}", "Pages sent" },
            { "{Custom1} ... {Custom10}", "Custom values parsed from the dropped file" },
            { "{MfpIp}", "IP address of the device the fax came from" },
            { "{MfpName}", "Name of the device the fax came from" }
        };

        public frmOutboundMergeCodeLookup()
        {
            InitializeComponent();
            try
            {
                // The icon is set inside a try with an empty catch, so a failure reading the
                // branding icon keeps the default icon and the form still opens.
                if (BrandingController.ApplicationIcon != null)
                {
                    this.Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }
            // GetLength(0) is the row count, 12 here, so the grid gets 12 rows in array order.
            // This must run after InitializeComponent, which creates the grid and its two columns.
            for (int i = 0; i < MergeCodes.GetLength(0); i++)
            {
                dgvMergeCodes.Rows.Add(MergeCodes[i, 0], MergeCodes[i, 1]);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
