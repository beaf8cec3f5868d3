using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    /// <summary>
    /// Shown by AppHelper.SetErrorControl: the failed step's log (FatalDescription) and the error
    /// (FatalError). The wizard can only be closed from here.
    /// </summary>
    public partial class ctrl_End_FatalError : UserControl, ISetupCtrl
    {
        public ctrl_End_FatalError()
        {
            InitializeComponent();
        }

        public bool InitCalled { get; private set; } = false;

        /// <summary>
        /// Filled on every load, since each SetErrorControl call brings a new error.
        /// </summary>
        public void Init()
        {
            InitCalled = true;
            lblTitle.Text = "Setup Failed";
            txtStatus.Text = AppHelper.FatalDescription + Environment.NewLine
                + (AppHelper.FatalError == null ? "" : AppHelper.FatalError.ToString());
        }

        /// <summary>
        /// Only an error brings this step; Next never walks into it.
        /// </summary>
        public bool CanLoad { get { return AppHelper.FatalError != null; } }
        public bool BtnNextVisible { get { return false; } }
        public bool BtnNextEnabled { get { return false; } }
        public bool BtnBackVisible { get { return false; } }
        public bool BtnBackEnabled { get { return false; } }

        public bool BtnNextClicked() { return false; }
        public bool BtnBackClicked() { return false; }

        private void cmdFinish_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
