/*
 * Wizard page for choosing the SQLite database file. It shows SetupInfo.File_Db, which the
 * install-folder page sets beforehand, and lets the user type a path or browse for one. On Next,
 * the typed path is stored back into File_Db, and both connection strings are built from it as a
 * quoted data source. The page loads only when the database-type page picked the file option. Back
 * and Next are always enabled, and the typed path is accepted as it is.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    public partial class ctrl_SelectDbConn_File : UserControl, ISetupCtrl
    {
        #region ISetupCtrl Members
        private bool _initCalled = false;
        public ctrl_SelectDbConn_File()
        {
            InitializeComponent();
            // Fills the box at construction. Init fills it again the first time the page is shown,
            // which picks up a path set by earlier pages after construction.
            txtDbFile.Text = SetupInfo.File_Db;
        }

        public void Init()
        {
            // The status text is set on every visit. The rest runs only on the first visit, so the
            // user's edits survive going back and forth.
            AppHelper.SetStatusText("Status: Sql Lite File Database Setup.", null, null);
            if (_initCalled) { return; }
            _initCalled = true;
            txtDbFile.Text = SetupInfo.File_Db;
        }

        public bool InitCalled
        {
            get { return _initCalled; }
        }

        public bool CanLoad
        {
            // ToLower lets the "File" written by the database-type page match here.
            get { return (SetupInfo.DalType.ToLower() == "file" && SetupInfo.DbInstallType == DbInstallType.File); }
        }

        public bool BtnNextVisible
        {
            get { return true; }
        }

        public bool BtnNextEnabled
        {
            get { return true; }
        }

        public bool BtnBackVisible
        {
            get { return true; }
        }

        public bool BtnBackEnabled
        {
            get { return true; }
        }

        public bool BtnNextClicked()
        {
            // Example: C:\CFT\Db\CFT.db gives data source = 'C:\CFT\Db\CFT.db' in both connection
            // strings.
            SetupInfo.File_Db = txtDbFile.Text;
            SetupInfo.ConnStr = "data source = '" + SetupInfo.File_Db + "'";
            SetupInfo.CryptConnStr = "data source = '" + SetupInfo.File_Db + "'";
            return (true);
        }

        public bool BtnBackClicked()
        {
            return (true);
        }
        #endregion

        /// <summary>
        /// Makes the same three assignments as BtnNextClicked.
        /// </summary>
        private void SetObjectFromControls()
        {
            SetupInfo.File_Db = txtDbFile.Text;
            SetupInfo.ConnStr = "data source = '" + SetupInfo.File_Db + "'";
            SetupInfo.CryptConnStr = "data source = '" + SetupInfo.File_Db + "'";
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens in the current database file's folder if that folder exists,
            // otherwise in the base folder. If neither check passes, only the file name is preset
            // and the dialog's own starting folder is used.
            if (Directory.Exists(Path.GetDirectoryName(SetupInfo.File_Db)))
            {
                file.InitialDirectory = Path.GetDirectoryName(SetupInfo.File_Db); 
                file.FileName = Path.Combine(file.InitialDirectory, "CFT.db");
            }
            else if (Directory.Exists(Path.GetDirectoryName(SetupInfo.BaseFolder)))
            {
                file.InitialDirectory = SetupInfo.BaseFolder;
                file.FileName = Path.Combine(file.InitialDirectory, "CFT.db");
            }
            else
            {
                file.FileName = "CFT.db";
            }

            DialogResult result = file.ShowDialog();

            // Cancel leaves both the text and File_Db unchanged. The buttons are refreshed either
            // way.
            if (result == DialogResult.OK)
            {
                txtDbFile.Text = file.FileName;
                SetupInfo.File_Db = file.FileName;
            }
            AppHelper.UpdateButtonState();
        }
    }
}
