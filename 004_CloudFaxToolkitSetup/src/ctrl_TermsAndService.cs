/*
 * Terms and Conditions page that shows the brand's RTF terms and keeps Next disabled until the
 * accept box is ticked. CanLoad is false when the brand has no terms.
 */
using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    public partial class ctrl_TermsAndService : UserControl, ISetupCtrl
    {
        public ctrl_TermsAndService()
        {
            InitializeComponent();

        }

        private bool _initCalled = false;
        public void Init()
        {
            AppHelper.SetStatusText("Please acknowledge and accept the Terms and Conditions.");

            if (_initCalled)
                return;
            _initCalled = true;

            // The RTF is loaded only once. If assigning it throws, the error is swallowed and the
            // designer's default text stays.
            if (!Brand.Instance.HasTermsAndConditions) return;

            try
            {
                rtbTerms.Rtf = Brand.Instance.TermsAndConditions.Data;
            }
            catch { }
        }


        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return Brand.Instance.HasTermsAndConditions; } }
        public bool BtnNextVisible { get { return true; } }
        public bool BtnNextEnabled { get { return chkAccept.Checked; } }
        public bool BtnBackVisible { get { return true; } }
        public bool BtnBackEnabled { get { return true; } }

        public bool BtnNextClicked()
        {


            return true;
        }

        public bool BtnBackClicked()
        {
            return true;
        }

        /// <summary>
        /// Each tick or untick asks for a button refresh, because BtnNextEnabled reads
        /// chkAccept.Checked.
        /// </summary>
        private void chkAccept_CheckedChanged(object sender, EventArgs e)
        {
            AppHelper.UpdateButtonState();
        }






    }
}
