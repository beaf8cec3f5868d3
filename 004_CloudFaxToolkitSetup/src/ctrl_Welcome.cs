using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// First step of every wizard: greets the user and shows the brand logo when one is embedded.
    /// </summary>
    public partial class ctrl_Welcome : UserControl, ISetupCtrl
    {
        public ctrl_Welcome()
        {
            InitializeComponent();
        }

        private bool _initCalled = false;
        public void Init()
        {
            AppHelper.SetStatusText("Status: Welcome.  Click Next to continue.");

            if (_initCalled)
                return;
            _initCalled = true;

            // A missing logo leaves the picture box empty.
            picLogo.Image = Brand.Instance.Logo;
        }

        public bool InitCalled { get { return _initCalled; } }
        public bool CanLoad { get { return true; } }
        public bool BtnNextVisible { get { return true; } }
        public bool BtnNextEnabled { get { return true; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return true; }
        public bool BtnBackClicked() { return true; }
    }
}
