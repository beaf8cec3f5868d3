/*
 * Implements a wizard page that collects MS SQL Server connection settings, tests them and stores
 * them in SetupInfo. Init loads the saved connection string into the fields, and every later edit
 * goes through SetObjectFromControls. That method rebuilds _realConnString, and a display copy
 * whose password is replaced by the Jumble result, and it disables Next again. Only a passing Test
 * click (cmdTest_Click) enables Next, and its checks depend on whether the install targets a new
 * or an existing database. BtnNextClicked may ask whether the configuration should take the
 * changed string, then writes both strings and the separate Sql_* fields to SetupInfo.
 */
namespace CloudFaxToolkit.Setup
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;


    public class ctrl_SelectDbConn_Sql : UserControl, ISetupCtrl {
        /// <summary>
        /// Holds the settings built from the separate fields. It is created in Init, so
        /// SetObjectFromControls needs Init to have run first. TestConnectionToSqlServer returns an
        /// error instead when it is null.
        /// </summary>
        private SqlConnectionStringBuilder _builder = null;
        /// <summary>
        /// Copy of the connection string for display and for SetupInfo.CryptConnStr, with any
        /// non-empty password replaced by the Jumble result.
        /// </summary>
        private String _fakeConnString = "";
        /// <summary>
        /// The string actually passed to the connection and table tests and saved as
        /// SetupInfo.ConnStr.
        /// </summary>
        private String _realConnString = "";
        /// <summary>
        /// SetupInfo.ConnStr as it was at Init. BtnNextClicked compares it with _realConnString to
        /// decide whether to prompt.
        /// </summary>
        private String _originalConnectionString;
        /// <summary>
        /// True while Init fills the controls, so their change handlers do not rebuild the strings
        /// from half-filled fields.
        /// </summary>
        private Boolean _ignoreDataEvents = false;
        private DbInstallType _dbInstallType = DbInstallType.None;
        private Boolean _lastDbConnectionTest = false;

        /// <summary>
        /// Set by the Edit button. When true, txtConnString is typed directly and the separate
        /// fields are ignored.
        /// </summary>
        private Boolean _useCustomConnStr = false;
        private Boolean _initCalled = false;

        public ctrl_SelectDbConn_Sql()
        {
            InitializeComponent();
            // Next stays disabled until cmdTest_Click passes every check for the current install
            // type.
            BtnNextEnabled = false;
        }
        public void Init()
        {
            // The status text is set on every Init, including the early return below.
            AppHelper.SetStatusText("Status: Sql Database Setup.");

            if (_initCalled)
            {
                return;
            }

            _dbInstallType = SetupInfo.DbInstallType;

            // Any install type other than these two leaves the designer title unchanged.
            if (_dbInstallType == DbInstallType.Sql_New)
            {
                lblTitle.Text = "MS SQL Server Setup (New DB)";
            }
            if (_dbInstallType == DbInstallType.Sql_Existing)
            {
                lblTitle.Text = "MS SQL Server Setup (Existing DB)";
            }

            _builder = new SqlConnectionStringBuilder();

            _originalConnectionString = SetupInfo.ConnStr;


            try
            {
                // Assigning Text and Checked raises the change handlers. The flag makes them
                // return at once, and the finally block clears it even if parsing throws.
                _ignoreDataEvents = true;

                if (String.IsNullOrEmpty(SetupInfo.ConnStr))
                {
                    txtServerName.Text = "";
                    cboDatabase.Text = "";
                    txtUser.Text = "";
                    txtPass.Text = "";
                    // With no saved string, the defaults are Windows authentication and no
                    // persisted security info.
                    chkTrustedConnection.Checked = true;
                    chkPersistSecurity.Checked = false;
                }
                else
                {
                    // Parses the saved string. For example, "Data Source=srv;Initial
                    // Catalog=cft;Integrated Security=True" fills the server box with srv, the
                    // database box with cft, and ticks Trusted Connection.
                    _builder.ConnectionString = SetupInfo.ConnStr;

                    txtServerName.Text = _builder.DataSource;
                    cboDatabase.Text = _builder.InitialCatalog;
                    txtUser.Text = _builder.UserID;
                    txtPass.Text = _builder.Password;
                    chkTrustedConnection.Checked = _builder.IntegratedSecurity;
                    chkPersistSecurity.Checked = _builder.PersistSecurityInfo;
                }
            }
            finally
            {
                _ignoreDataEvents = false;
            }
            // Runs once after the flag is cleared, so both strings and the connection-string box
            // are derived from the fully loaded fields.
            SetObjectFromControls();

        }
        public Boolean InitCalled { get { return _initCalled; } }
        public Boolean CanLoad
        {
            get
            {
                // The comparison lower-cases DalType, so "SQL" and "Sql" both pass.
                if (SetupInfo.DalType.ToLower() != "sql")
                {
                    return false;
                }

                // The page loads only for the two SQL install types.
                if (SetupInfo.DbInstallType == DbInstallType.Sql_New
                     || SetupInfo.DbInstallType == DbInstallType.Sql_Existing)
                {

                }
                else
                {
                    return false;
                }

                if (SetupInfo.WizardType == WizardType.Update)
                {
                    // For an Update wizard, the page is offered only when the saved connection
                    // string passes SqlHelper.TestConnection.
                    this._lastDbConnectionTest = SqlHelper.TestConnection(SetupInfo.ConnStr) != null;
                    return this._lastDbConnectionTest;
                }

                return true;
            }
        }
        public Boolean BtnNextVisible { get { return true; } }
        public Boolean BtnNextEnabled { get; private set; }
        public Boolean BtnBackVisible { get { return true; } }
        public Boolean BtnBackEnabled { get { return true; } }

        public Boolean BtnNextClicked()
        {
            var exitSetup = false;

            // The prompt returns null when the strings are equal or the wizard is an Install or
            // UnInstall. In that case exitSetup stays false.
            var shouldUpdateConfigConnString = this.PromptShouldUpdateConfigConnString(this._originalConnectionString, _realConnString);

            if (shouldUpdateConfigConnString.HasValue)//if not same!
            {
                switch (shouldUpdateConfigConnString.Value)
                {
                    case DialogResult.Yes: exitSetup = false; break;
                    case DialogResult.No: exitSetup = true; break;
                    // Cancel, or any result other than Yes or No, returns false before any
                    // SetupInfo value is written.
                    default: return false;
                }
            }

            if (exitSetup)//Dont Update, Temporary change!
            {
                // For No, CryptConnStr is rebuilt from the original string instead of the new one,
                // again with its password passed through Jumble. An empty original gives an empty
                // CryptConnStr.
                if (!String.IsNullOrEmpty(this._originalConnectionString))
                {
                    var csBldr = new SqlConnectionStringBuilder(this._originalConnectionString);
                    if (!String.IsNullOrEmpty(csBldr.Password))
                    {
                        csBldr.Password = StringExtensionMethods.Jumble(csBldr.Password);
                    }

                    _fakeConnString = csBldr.ConnectionString;
                }
                else
                {
                    _fakeConnString = "";
                }
            }



            // These values come from _builder, which custom mode does not update. After Edit they
            // reflect the last field-based settings, while ConnStr holds the typed string.
            SetupInfo.Sql_ServerName = _builder.DataSource;
            SetupInfo.Sql_DatabaseName = _builder.InitialCatalog;
            SetupInfo.Sql_User = _builder.UserID;
            SetupInfo.Sql_Pass = _builder.Password;
            SetupInfo.Sql_PersistSecurity = _builder.PersistSecurityInfo;
            SetupInfo.Sql_TrustedConnection = _builder.IntegratedSecurity;
            SetupInfo.ConnStr = _realConnString;
            SetupInfo.CryptConnStr = _fakeConnString;

            return true;
        }
        public Boolean BtnBackClicked()
        {
            return true;
        }

        #region Supporting Functions

        private Nullable<DialogResult> PromptShouldUpdateConfigConnString(String originalConnString, String newConnString)
        {
            // Exact, case-sensitive string equality. Any reordering or respelling of the keys
            // counts as a change.
            if (originalConnString == newConnString)
            {
                return null;
            }

            //No config file yet!
            switch (SetupInfo.WizardType)
            {
                // In these wizard types there is no configuration to update, so no prompt is
                // shown.
                case WizardType.Install:
                case WizardType.UnInstall:
                    return null;
            }
            

            var caption = "MS SQL Connection Info Changed";

            var message =
            "The MS SQL connection string has changed. Should this new connection information be used by the CFT application?" + Environment.NewLine +
            "  - Yes: The CFT configuration file will be updated with this new information" + Environment.NewLine +
            "  - No: The new connection information will only be used to complete this upgrade";

            // The default button is the third one, Cancel, so pressing Enter does not pick Yes or
            // No.
            var result = MessageBox.Show(
                message,
                caption,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button3);

            return result;
        }
        private Exception TestConnectionToSqlServer()
        {
            if (_builder == null)
            {
                return new Exception("Missing Connection String");
            }

            // Clearing InitialCatalog tests only the server login, so it succeeds even when the
            // chosen database does not exist yet.
            var csBldr = new SqlConnectionStringBuilder(_builder.ConnectionString) { InitialCatalog = "" };
            var error = SqlHelper.TestConnection(csBldr.ConnectionString);
            return error;
        }

        private void SetObjectFromControls()
        {
            if (this._useCustomConnStr)
            {
                // In custom mode the typed text is used unchanged for both the real and the
                // display string.
                _realConnString = txtConnString.Text;

                _fakeConnString = txtConnString.Text;
            }
            else
            {
                _builder.DataSource = txtServerName.Text;
                _builder.InitialCatalog = cboDatabase.Text;
                _builder.PersistSecurityInfo = chkPersistSecurity.Checked;

                _builder.IntegratedSecurity = chkTrustedConnection.Checked;
                // Trusted mode hides the credential fields and clears UserID and Password. The
                // password is then empty, so the display string below equals the real one.
                if (chkTrustedConnection.Checked)
                {
                    lblUser.Visible = false;
                    lblPass.Visible = false;
                    txtUser.Visible = false;
                    txtPass.Visible = false;
                    _builder.UserID = "";
                    _builder.Password = "";
                }
                else
                {
                    lblUser.Visible = true;
                    lblPass.Visible = true;
                    txtUser.Visible = true;
                    txtPass.Visible = true;
                    // The user name and password are trimmed, so leading or trailing spaces typed
                    // in the boxes never reach the connection string.
                    _builder.UserID = txtUser.Text.Trim();
                    _builder.Password = txtPass.Text.Trim();
                }


                _realConnString = _builder.ConnectionString;

                _fakeConnString = _builder.ConnectionString;
                // The Jumble result is placed in the builder only long enough to read
                // ConnectionString. The real password is restored at once, so _builder and
                // _realConnString keep the typed value.
                if (!String.IsNullOrEmpty(_builder.Password))//Obsfucate the password
                {
                    var currPassword = _builder.Password;
                    _builder.Password = StringExtensionMethods.Jumble(_builder.Password);
                    _fakeConnString = _builder.ConnectionString;
                    _builder.Password = currPassword;
                }


                // This assignment raises txtConnString_TextChanged, which returns early because
                // custom mode is off. That keeps _realConnString from being overwritten with the
                // display copy.
                txtConnString.Text = _fakeConnString;
            }


            // Any change to the settings disables Next again, so a new Test pass is needed after
            // every edit.
            BtnNextEnabled = false;
            AppHelper.UpdateButtonState();

        }
        #endregion
        #region UI Events

        private void cmdFindDatabase_Click(object sender, EventArgs e)
        {
            if (!chkTrustedConnection.Checked && txtUser.Text.Length == 0)
            {
                MessageBox.Show("Please set the user name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppHelper.SetStatusText("Please set the user name.");
                return;
            }
            SetObjectFromControls();

            var error = TestConnectionToSqlServer();
            if (error == null)
            {
                AppHelper.SetStatusText("Status: Connection to database instance succeeded.");
            }
            else
            {
                AppHelper.SetStatusText("Status: Could not retrieve DB list. Connection Failed: " + error.Message);
                return;
            }
            LoadDatabaseNameCombo();
            
        }
        private void LoadDatabaseNameCombo()
        {
            try
            {
                //Disregard InitialCatalog
                var csBldr = new SqlConnectionStringBuilder(_builder.ConnectionString) { InitialCatalog = "" };


                //Call DBNames
                var dbNames = SqlHelper.GetDatabaseNames(csBldr.ConnectionString, true);

                // When no names come back, the current dropdown items are left as they were.
                if (dbNames.Count == 0)
                {
                    AppHelper.SetStatusText("Status: No databases found.  Check the user permissions.");
                    return;
                }

                //Set db name dropdown
                cboDatabase.Items.Clear();
                // Names are sorted with the default string comparer before they replace the
                // dropdown items.
                dbNames = dbNames.OrderBy(i => i).ToList();
                dbNames.ForEach(i => cboDatabase.Items.Add(i));


                AppHelper.SetStatusText("Status: Databasenames loaded.");

            }
            catch (Exception ex)
            {
                // Exceptions from the lookup are shown only in the status text, and the dropdown
                // keeps its current items.
                AppHelper.SetStatusText("Status: Could not retrieve DB list. Operation Failed: " + ex.Message);
            }
        }

        private void cmdTest_Click(object sender, EventArgs e)
        {
            //Validate:
            //Missing user name
            if (!chkTrustedConnection.Checked && (txtUser.Text.Length == 0 || txtPass.Text.Length == 0))
            {
                // Without a trusted connection, both the user name and the password must be
                // non-empty before anything is tested.
                MessageBox.Show("Please set the user name and/or password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppHelper.SetStatusText("Please set the user name and/or password.");
                return;
            }
            // Rebuilds _realConnString from the current fields before testing. This call also
            // disables Next until the checks below succeed.
            SetObjectFromControls();

            //Test 1
            {
                Exception error = null;
                // Test 1 connects with the full string, including the database. The test runs
                // inside RunWithLoadingCursor, and the error is captured through the closure.
                StringExtensionMethods.RunWithLoadingCursor(
                    this,
                    () => { error = SqlHelper.TestConnection(this._realConnString); });

                if (error == null)
                {
                    AppHelper.SetStatusText("Status: Test Connection Success.");

                    this._lastDbConnectionTest = true;
                }
                else
                {
                    MessageBox.Show(this, "Test Connection failed with : " + error.Message, "Test Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AppHelper.SetStatusText("Status: Test Connection Failed: " + error.Message);

                    BtnNextEnabled = false;
                    this._lastDbConnectionTest = false;
                    AppHelper.UpdateButtonState();
                    return;
                }
            }
            //Test 2
            if (this._dbInstallType == DbInstallType.Sql_New)
            {
                // Test 2, new database only: the database must have no tables. Any table, or an
                // exception while listing them, keeps Next disabled.
                try
                {
                    List<String> tableNames = null;

                    StringExtensionMethods.RunWithLoadingCursor(
                        this,
                        () => { tableNames = SqlHelper.GetTableNames(this._realConnString); });


                    if (tableNames.Count > 0)
                    {
                        MessageBox.Show(this, "The Database contains Tables. The database must be empty.", "Test Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AppHelper.SetStatusText("Status: This database contains tables.  The database must be empty.");
                        BtnNextEnabled = false;
                        AppHelper.UpdateButtonState();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Test Connection failed with : " + ex.Message, "Test Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AppHelper.SetStatusText("Status: Could not retrieve Table list. Operation Failed: " + ex.Message);
                    BtnNextEnabled = false;
                    AppHelper.UpdateButtonState();
                    return;
                }

                MessageBox.Show(this, "Test Connection Success! The database is empty and ready for schema deployment.", "Test Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            //Test 3
            if (this._dbInstallType == DbInstallType.Sql_Existing)
            {
                try
                {
                    // Test 3, existing database only: both FaxInfoInbound and FaxInfoOutbound must
                    // be among the table names. The name match uses List.Contains, which is
                    // case-sensitive.
                    List<String> tableNames = null;

                    StringExtensionMethods.RunWithLoadingCursor(
                        this,
                        () => { tableNames = SqlHelper.GetTableNames(this._realConnString); });

                    //Has table
                    if (!tableNames.Contains("FaxInfoInbound") || !tableNames.Contains("FaxInfoOutbound"))
                    {
                        MessageBox.Show(this, "The Database does not contain the expected CFT schema.  This is not an existing CFT database.", "Test Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        AppHelper.SetStatusText("Status: CFT Schema not found.");
                        BtnNextEnabled = false;
                        AppHelper.UpdateButtonState();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Test Connection failed with : " + ex.Message, "Test Result", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AppHelper.SetStatusText("Status: Could not retrieve DB schema. Operation Failed: " + ex.Message);
                    BtnNextEnabled = false;
                    AppHelper.UpdateButtonState();
                    return;
                }


                MessageBox.Show(this, "Test Connection Success!  The expected CFT schema was found.", "Test Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reached only when Test 1 passed and the check for the current install type did not
            // return early.
            BtnNextEnabled = true;
            AppHelper.UpdateButtonState();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Each click toggles between field mode and custom mode. The two checkboxes stay
            // enabled in both modes.
            _useCustomConnStr = !_useCustomConnStr;

            txtServerName.Enabled = !_useCustomConnStr;
            cboDatabase.Enabled = !_useCustomConnStr;
            txtUser.Enabled = !_useCustomConnStr;
            txtPass.Enabled = !_useCustomConnStr;
            // The connection-string box is editable only in custom mode.
            txtConnString.ReadOnly = !_useCustomConnStr;
        }

        private void txtConnString_TextChanged(object sender, EventArgs e)
        {
            // Only typing in custom mode changes the strings. This path disables Next and
            // refreshes buttons.
            if (_ignoreDataEvents) { return; }
            if (!_useCustomConnStr) { return; }

            // Both strings take the typed text unchanged, so in custom mode the displayed string
            // includes any password as typed.
            _realConnString = txtConnString.Text;
            _fakeConnString = txtConnString.Text;
            BtnNextEnabled = false;
            AppHelper.UpdateButtonState();

        }

        private void chkTrustedConnection_CheckedChanged(object sender, EventArgs e)
        {
            // The handlers from here on all rebuild the strings through SetObjectFromControls,
            // unless Init is still filling the controls.
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void chkPersistSecurity_CheckedChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void txtServerName_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void txtServerName_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }

            SetObjectFromControls();
        }

        private void txtUserName_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void txtPassword_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void txtPass_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void cboDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void cboDatabase_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        private void cboDatabase_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) { return; }
            SetObjectFromControls();
        }

        /// <summary>
        /// Loads the database list when the dropdown gets focus. This happens only when a server
        /// name is set and, without a trusted connection, both the user name and the password are
        /// set.
        /// </summary>
        private void cboDatabase_Enter(object sender, EventArgs e)
        {
            if (txtServerName.Text == "")
            {
                return;
            }

            // Not trusted and no user name: nothing is loaded, and the empty branch falls through
            // to the end of the method.
            if (txtUser.Text == "" && !chkTrustedConnection.Checked)
            {
            }
            else
            {
                if (txtPass.Text == "" && !chkTrustedConnection.Checked)
                {
                    return;
                }
                else
                {
                    SetObjectFromControls();
                    LoadDatabaseNameCombo();
                }
            }
        }

        #endregion

        #region InitializeComponent

        #pragma warning disable
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// button1, labelled Test, raises cmdTest_Click. txtConnString starts read-only, which
        /// matches _useCustomConnStr starting as false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_SelectDbConn_Sql));
            this.lblTitle = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkPersistSecurity = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkTrustedConnection = new System.Windows.Forms.CheckBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblPass = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.txtConnString = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.cboDatabase = new System.Windows.Forms.ComboBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(21, 19);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(334, 20);
            this.lblTitle.TabIndex = 31;
            this.lblTitle.Text = "MS SQL Server Setup (New/Existing DB)";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(64, 304);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(81, 33);
            this.button1.TabIndex = 67;
            this.button1.Text = "Test";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.cmdTest_Click);
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(142, 94);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(209, 20);
            this.txtServerName.TabIndex = 54;
            this.txtServerName.TextChanged += new System.EventHandler(this.txtServerName_TextChanged);
            this.txtServerName.Leave += new System.EventHandler(this.txtServerName_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(58, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 23);
            this.label6.TabIndex = 55;
            this.label6.Text = "Server Name:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPersistSecurity
            // 
            this.chkPersistSecurity.AutoSize = true;
            this.chkPersistSecurity.Location = new System.Drawing.Point(142, 149);
            this.chkPersistSecurity.Name = "chkPersistSecurity";
            this.chkPersistSecurity.Size = new System.Drawing.Size(98, 17);
            this.chkPersistSecurity.TabIndex = 64;
            this.chkPersistSecurity.Text = "Persist Security";
            this.chkPersistSecurity.UseVisualStyleBackColor = true;
            this.chkPersistSecurity.CheckedChanged += new System.EventHandler(this.chkPersistSecurity_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(58, 185);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 23);
            this.label7.TabIndex = 57;
            this.label7.Text = "Database:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkTrustedConnection
            // 
            this.chkTrustedConnection.AutoSize = true;
            this.chkTrustedConnection.Location = new System.Drawing.Point(142, 129);
            this.chkTrustedConnection.Name = "chkTrustedConnection";
            this.chkTrustedConnection.Size = new System.Drawing.Size(119, 17);
            this.chkTrustedConnection.TabIndex = 63;
            this.chkTrustedConnection.Text = "Trusted Connection";
            this.chkTrustedConnection.UseVisualStyleBackColor = true;
            this.chkTrustedConnection.CheckedChanged += new System.EventHandler(this.chkTrustedConnection_CheckedChanged);
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(352, 124);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(209, 20);
            this.txtUser.TabIndex = 58;
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            this.txtUser.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(268, 123);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(78, 23);
            this.lblUser.TabIndex = 59;
            this.lblUser.Text = "User Name:";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPass
            // 
            this.lblPass.Location = new System.Drawing.Point(268, 149);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(78, 23);
            this.lblPass.TabIndex = 61;
            this.lblPass.Text = "Password:";
            this.lblPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(352, 150);
            this.txtPass.Name = "txtPass";
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new System.Drawing.Size(209, 20);
            this.txtPass.TabIndex = 60;
            this.txtPass.TextChanged += new System.EventHandler(this.txtPass_TextChanged);
            this.txtPass.Leave += new System.EventHandler(this.txtPassword_Leave);
            // 
            // txtConnString
            // 
            this.txtConnString.Location = new System.Drawing.Point(61, 245);
            this.txtConnString.Multiline = true;
            this.txtConnString.Name = "txtConnString";
            this.txtConnString.ReadOnly = true;
            this.txtConnString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConnString.Size = new System.Drawing.Size(379, 53);
            this.txtConnString.TabIndex = 19;
            this.txtConnString.TextChanged += new System.EventHandler(this.txtConnString_TextChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(61, 229);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(94, 13);
            this.lblInfo.TabIndex = 20;
            this.lblInfo.Text = "Connection String:";
            // 
            // cboDatabase
            // 
            this.cboDatabase.FormattingEnabled = true;
            this.cboDatabase.Location = new System.Drawing.Point(142, 187);
            this.cboDatabase.Name = "cboDatabase";
            this.cboDatabase.Size = new System.Drawing.Size(209, 21);
            this.cboDatabase.TabIndex = 68;
            this.cboDatabase.SelectedIndexChanged += new System.EventHandler(this.cboDatabase_SelectedIndexChanged);
            this.cboDatabase.TextChanged += new System.EventHandler(this.cboDatabase_TextChanged);
            this.cboDatabase.Enter += new System.EventHandler(this.cboDatabase_Enter);
            this.cboDatabase.Leave += new System.EventHandler(this.cboDatabase_Leave);
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(35, 50);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(538, 32);
            this.lblDesc.TabIndex = 69;
            this.lblDesc.Text = resources.GetString("lblDesc.Text");
            // 
            // cmdEdit
            // 
            this.cmdEdit.Location = new System.Drawing.Point(446, 245);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(86, 33);
            this.cmdEdit.TabIndex = 70;
            this.cmdEdit.Text = "Edit";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // ctrl_12_DbSetup_Sql
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.cboDatabase);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkPersistSecurity);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkTrustedConnection);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblPass);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtConnString);
            this.Name = "ctrl_12_DbSetup_Sql";
            this.Size = new System.Drawing.Size(635, 363);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Control Declaratons
        private Label lblTitle;
        private Button button1;
        private TextBox txtServerName;
        private Label label6;
        private CheckBox chkPersistSecurity;
        private Label label7;
        private CheckBox chkTrustedConnection;
        private TextBox txtUser;
        private Label lblUser;
        private Label lblPass;
        private TextBox txtPass;
        private TextBox txtConnString;
        private Label lblInfo;
        private ComboBox cboDatabase;
        private Label lblDesc;
        private Button cmdEdit;
        #endregion
    }

}
