/*
 * Declares five static read-only strings on the partial form class, set once when the type is
 * initialized.
 */
using System.Windows.Forms;
namespace CloudFaxToolkit.Gui
{
    public partial class frmCFT : Form
    {
        static readonly string VALIDATOR_CONFIG = "config";
        static readonly string VALIDATOR_INBOUND_CONFIG = "InboundConfig";
        static readonly string VALIDATOR_OUTBOUND_CONFIG = "OutboundConfig";
        static readonly string VALIDATOR_SMTP_SETTINGS = "SmtpSettings";
        /// <summary>
        /// Begins lower-case like "config", unlike the other three values.
        /// </summary>
        static readonly string VALIDATOR_OUTBOUND_SYNC_SETTINGS = "outboundSyncSettings";
    }
}
