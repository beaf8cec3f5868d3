/*
 * Wizard page where the user picks one of three database deployment types, using check boxes that
 * act like radio buttons. Checking a box clears the other two and writes DbInstallType and DalType
 * into SetupInfo. Unchecking a box leaves those values as they were. Next is enabled only while a
 * box is checked. Clicking a description label toggles its box. Later pages, such as the
 * file-database page, use the values set here to decide in CanLoad whether to appear.
 */
using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    public partial class ctrl_SelectDbType : UserControl, ISetupCtrl
    {
        #region ISetupCtrl Members
        private bool _initCalled = false;
        public ctrl_SelectDbType()
        {
            InitializeComponent();
        }

        public void Init()
        {
            AppHelper.SetStatusText("Status: Select a Database Installation Type.", null, null);
            if (_initCalled) { return; }            
            // Visibility follows ServerInstall as it stands when Init runs.
            chkSqlNew.Visible = SetupInfo.ServerInstall;
            lblSqlNew.Visible = SetupInfo.ServerInstall;   
        }

        public bool InitCalled
        {
            get { return _initCalled; }
        }

        public bool CanLoad
        {
            get { return true; }
        }

        public bool BtnNextVisible
        {
            get { return (true); }
        }

        public bool BtnNextEnabled
        {
            // After the last box is unchecked, SetupInfo still holds the previous choice, but Next
            // stays disabled.
            get { return (chkFile.Checked || chkSqlNew.Checked || chkSqlExisting.Checked);}
        }

        public bool BtnBackVisible
        {
            get { return (true); }
        }

        public bool BtnBackEnabled
        {
            get { return (true); }
        }

        public bool BtnNextClicked()
        {
            return true;
        }

        public bool BtnBackClicked()
        {
            return true;
        }
        #endregion

        private void chkSqlExisting_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSqlExisting.Checked)
            {
                // Clearing the other boxes fires their handlers. Since those boxes are now
                // unchecked, the handlers only refresh the buttons.
                chkSqlNew.Checked = false;
                chkFile.Checked = false;
                SetupInfo.DbInstallType = DbInstallType.Sql_Existing;
                // SQL types set DalType to "SQL". The file option sets "File", which the
                // file-database page's CanLoad matches.
                SetupInfo.DalType = "SQL";
                
                AppHelper.SetStatusText("Database Type : Use an Existing SQL Server Database. Hit Next to Continue."
                    , null, null) ;
            }
            AppHelper.UpdateButtonState();
        }

        private void chkSqlNew_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSqlNew.Checked)
            {
                chkSqlExisting.Checked = false;
                chkFile.Checked = false;
                SetupInfo.DbInstallType = DbInstallType.Sql_New;
                SetupInfo.DalType = "SQL";
                AppHelper.SetStatusText("Database Type : Use an New SQL Server Database. Hit Next to Continue.", null, null);
            }
            AppHelper.UpdateButtonState();
        }

        private void chkFile_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFile.Checked)
            {
                chkSqlExisting.Checked = false;
                chkSqlNew.Checked = false;
                SetupInfo.DbInstallType = DbInstallType.File;
                SetupInfo.DalType = "File";
                AppHelper.SetStatusText("Database Type : Use a new or existing SQLite File Database.", null, null);
            }
            AppHelper.UpdateButtonState();
        }

        private void lblFile_Click(object sender, EventArgs e)
        {
            // Toggling the box fires its CheckedChanged handler, which does the rest of the work.
            chkFile.Checked = !chkFile.Checked;
        }

        private void lblSqlNew_Click(object sender, EventArgs e)
        {
            chkSqlNew.Checked = !chkSqlNew.Checked;
        }

        private void lblSqlExisting_Click(object sender, EventArgs e)
        {
            chkSqlExisting.Checked = !chkSqlExisting.Checked;
        }


    }
}
