using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Picks Install, Update or UnInstall. Next stores the choice in SetupInfo.WizardType and loads
    /// that wizard's steps; this step stands at the same place in each of them.
    /// </summary>
    public partial class ctrl_WizardTypeSelect : UserControl, ISetupCtrl
    {
        public ctrl_WizardTypeSelect()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            AppHelper.SetStatusText("Status: Select what this wizard should do.");

            if (_initCalled)
                return;
            _initCalled = true;

            // The discovery step's count is shown so the user knows whether Update has anything
            // to offer; an install can still be located by browsing.
            lblFound.Text = String.Format("Existing installations found: {0}", AppHelper.CFTInstalls.Count);
            rdoInstall.Checked = SetupInfo.WizardType == WizardType.Install;
            rdoUpdate.Checked = SetupInfo.WizardType == WizardType.Update;
            rdoUnInstall.Checked = SetupInfo.WizardType == WizardType.UnInstall;
        }

        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return true; } }
        public bool BtnNextVisible { get { return true; } }
        public bool BtnNextEnabled { get { return rdoInstall.Checked || rdoUpdate.Checked || rdoUnInstall.Checked; } }
        public bool BtnBackVisible { get { return true; } }
        public bool BtnBackEnabled { get { return true; } }

        public bool BtnNextClicked()
        {
            WizardType type = WizardType.Install;
            if (rdoUpdate.Checked) { type = WizardType.Update; }
            if (rdoUnInstall.Checked) { type = WizardType.UnInstall; }

            SetupInfo.WizardType = type;
            AppHelper.LoadWizard(type);
            return true;
        }

        public bool BtnBackClicked() { return true; }

        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            AppHelper.UpdateButtonState();
        }
    }
}
