/*
 * Collects SQL Server connection settings for the archive database and returns them as a
 * connection string. Every field and checkbox event feeds SetObjectFromControls, which rebuilds
 * the string in the shared builder and keeps two copies of it: a real one with the password as
 * typed, and a shown one with the password passed through Jumble(). Entering the database combo
 * connects to the server to list its databases. Edit switches to typing the string by hand. Save
 * tests the real string, then returns it in ConnectionString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.DAL;

namespace CloudFaxToolkit.Gui
{
    public class frmArchiveConnectionBuilder : Form
    {
        /// <summary>
        /// Stays null until Save sets it to the real string or Cancel sets it to "".
        /// </summary>
        public string ConnectionString;

        /// <summary>
        /// Raised while Load resets the controls, so the change events that the resets fire do not
        /// each rebuild the string.
        /// </summary>
        private bool _ignoreDataEvents = false;
        /// <summary>
        /// Toggled by Edit; while it is true, the individual fields are not read.
        /// </summary>
        private bool _useCustomConnStr = false;
        /// <summary>
        /// The string shown in txtConnString, with any password in its Jumble() form.
        /// </summary>
        private string _fakeConnString = "";
        /// <summary>
        /// The string that is tested and returned, with the password as typed.
        /// </summary>
        private string _realConnString = "";
        /// <summary>
        /// Keeps the real password between rebuilds; LoadDatabaseNameCombo copies its string to
        /// connect.
        /// </summary>
        private readonly SqlConnectionStringBuilder _builder = new SqlConnectionStringBuilder();

        public frmArchiveConnectionBuilder()
        {
            InitializeComponent();
        }

        private void frmArchiveConnectionBuilder_Load(object sender, EventArgs e)
        {
            // Setting Checked raises CheckedChanged, so the handlers are held off until every
            // control is set.
            _ignoreDataEvents = true;

            txtServerName.Text = "";
            cboDatabase.Text = "";
            txtUser.Text = "";
            txtPass.Text = "";

            chkTrustedConnection.Checked = true;
            chkPersistSecurity.Checked = false;

            _ignoreDataEvents = false;

            // Builds the string once from the defaults; with trusted connection checked, this also
            // hides the user and password fields.
            SetObjectFromControls();
        }
        private void cboDatabase_Enter(object sender, EventArgs e)
        {
            // Connects only once a server is named and, without a trusted connection, both user
            // and password are filled; otherwise the combo keeps its current items.
            if (txtServerName.Text == "")
            {
                return;
            }

            if (txtUser.Text == "" && !chkTrustedConnection.Checked)
            {
                return;
            }

            if (txtPass.Text == "" && !chkTrustedConnection.Checked)
            {
                return;
            }

            // Refreshes the builder first so the database list uses the values just typed.
            SetObjectFromControls();

            LoadDatabaseNameCombo();
        }

        private void cboDatabase_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void cboDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void cboDatabase_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void SetObjectFromControls()
        {
            // In hand-edit mode the typed text, once changed from the shown string, is used as is
            // for both the shown and the real string, and the individual fields are ignored.
            if (_useCustomConnStr)
            {
                // Unchanged text still holds the jumbled password, so in that case the earlier
                // real string is kept.
                if (txtConnString.Text != _fakeConnString)
                {
                    _realConnString = txtConnString.Text;
                    _fakeConnString = txtConnString.Text;
                }
            }
            else
            {
                _builder.DataSource = txtServerName.Text;
                _builder.InitialCatalog = cboDatabase.Text;
                _builder.PersistSecurityInfo = chkPersistSecurity.Checked;
                _builder.IntegratedSecurity = chkTrustedConnection.Checked;

                // With a trusted connection the credentials are blanked, so the Windows login is
                // used rather than a stale user or password.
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

                    _builder.UserID = txtUser.Text.Trim();
                    _builder.Password = txtPass.Text.Trim();
                }

                _realConnString = _builder.ConnectionString;
                _fakeConnString = _builder.ConnectionString;

                // For a password "abc", the shown string carries Jumble("abc") under Password
                // while the real string keeps "abc". The original is put back afterwards so the
                // builder still holds the real password.
                if (!string.IsNullOrEmpty(_builder.Password))
                {
                    var tmpPass = _builder.Password;
                    _builder.Password = _builder.Password.Jumble();
                    _fakeConnString = _builder.ConnectionString;
                    _builder.Password = tmpPass;
                }

                txtConnString.Text = _fakeConnString;
            }
        }

        /// <summary>
        /// Any failure, such as an unreachable server, is swallowed and the combo's items are left
        /// as they were.
        /// </summary>
        private void LoadDatabaseNameCombo()
        {
            try
            {
                var tmpBuilder = new SqlConnectionStringBuilder(_builder.ConnectionString);
                // Clears the catalog so the connection opens without the typed database name,
                // which may not exist yet.
                tmpBuilder.InitialCatalog = "";

                var dbNames = GetDatabaseNames(tmpBuilder.ConnectionString);

                if (dbNames.Count == 0)
                {
                    cboDatabase.Items.Clear();
                }
                else
                {
                    cboDatabase.Items.Clear();

                    // Sorted with the default string comparer before filling the combo.
                    dbNames = dbNames.OrderBy(i => i).ToList();

                    dbNames.ForEach(i => cboDatabase.Items.Add(i));
                }
            }
            catch { }
        }

        private void txtServerName_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void txtServerName_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }

        private void chkTrustedConnection_CheckedChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void chkPersistSecurity_CheckedChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void txtUser_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void txtPass_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }
        private void txtPass_Leave(object sender, EventArgs e)
        {
            if (_ignoreDataEvents) return;
            SetObjectFromControls();
        }

        /// <summary>
        /// The checkboxes stay enabled and their handlers still run; in edit mode
        /// SetObjectFromControls only copies the typed text. txtConnString has no change handler,
        /// so hand edits are read at the next field event or at Save.
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            _useCustomConnStr = !_useCustomConnStr;

            txtServerName.Enabled = !_useCustomConnStr;
            cboDatabase.Enabled = !_useCustomConnStr;
            txtUser.Enabled = !_useCustomConnStr;
            txtPass.Enabled = !_useCustomConnStr;

            txtConnString.ReadOnly = !_useCustomConnStr;
        }

        /// <summary>
        /// Reads the "Databases" schema collection and takes the database_name column of each row.
        /// On any error it returns whatever names were gathered so far, possibly none.
        /// </summary>
        List<string> GetDatabaseNames(string connStr, bool removeSystemDbs = true)
        {
            var dbNames = new List<string>();

            using (var conn = new SqlConnection(connStr))
            {
                try
                {
                    conn.Open();
                    DataTable dbTable = conn.GetSchema("Databases");
                    foreach (DataRow row in dbTable.Rows)
                    {
                        string databaseName = row.Field<string>("database_name");
                        dbNames.Add(databaseName);
                    }
                    if (removeSystemDbs)
                    {
                        // Remove drops only an exact, case-sensitive match, and only its first
                        // occurrence.
                        dbNames.Remove("master");
                        dbNames.Remove("model");
                        dbNames.Remove("msdb");
                        dbNames.Remove("tempdb");
                        dbNames.Remove("distribution");
                    }
                }
                catch { }
            }
            return dbNames;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // This check also runs in edit mode, where it reads the now-disabled user and password
            // fields.
            if (!chkTrustedConnection.Checked && (txtUser.Text.Length == 0 || txtPass.Text.Length == 0))
            {
                MessageBox.Show("Please set the user name and/or password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Picks up any hand edits in txtConnString before testing.
            SetObjectFromControls();

            try
            {
                // TestConnection returning null counts as success.
                var sc = new DalSql(_realConnString, false);
                var err = sc.TestConnection(_realConnString);
                if (err == null)
                    MessageBox.Show("Archive SQL connection test was successful.");
                else
                    MessageBox.Show("Archive SQL connection test failed.");
            }
            catch
            {
                MessageBox.Show("Archive SQL connection test failed.");
            }

            // The test result is only reported; the dialog closes with OK and the real string
            // either way.
            DialogResult = DialogResult.OK;
            ConnectionString = _realConnString;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            ConnectionString = "";
            Close();
        }

        #region Designer

        private Button cmdEdit;
        private Label lblDesc;
        private ComboBox cboDatabase;
        private Button btnSave;
        private TextBox txtServerName;
        private Label label6;
        private CheckBox chkPersistSecurity;
        private Label label7;
        private CheckBox chkTrustedConnection;
        private TextBox txtUser;
        private Label lblUser;
        private Label lblPass;
        private TextBox txtPass;
        private Label lblTitle;
        private Label lblInfo;
        private TextBox txtConnString;
        private Button btnCancel;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtConnString starts read-only and becomes writable only through the Edit toggle, and
        /// txtPass masks input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdEdit = new Button();
            this.lblDesc = new Label();
            this.cboDatabase = new ComboBox();
            this.btnSave = new Button();
            this.txtServerName = new TextBox();
            this.label6 = new Label();
            this.chkPersistSecurity = new CheckBox();
            this.label7 = new Label();
            this.chkTrustedConnection = new CheckBox();
            this.txtUser = new TextBox();
            this.lblUser = new Label();
            this.lblPass = new Label();
            this.txtPass = new TextBox();
            this.lblTitle = new Label();
            this.lblInfo = new Label();
            this.txtConnString = new TextBox();
            this.btnCancel = new Button();
            this.SuspendLayout();

            // cmdEdit
            this.cmdEdit.Location = new Point(437, 235);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new Size(86, 33);
            this.cmdEdit.TabIndex = 86;
            this.cmdEdit.Text = "Edit";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new EventHandler(this.cmdEdit_Click);

            // lblDesc
            this.lblDesc.Location = new Point(26, 40);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(538, 32);
            this.lblDesc.TabIndex = 85;
            this.lblDesc.Text = "Enter your MS SQL Database Connection information below.  Use the Test Connection button to verify that your connection properties are correct.  ";

            // cboDatabase
            this.cboDatabase.FormattingEnabled = true;
            this.cboDatabase.Location = new Point(133, 177);
            this.cboDatabase.Name = "cboDatabase";
            this.cboDatabase.Size = new Size(209, 21);
            this.cboDatabase.TabIndex = 84;
            this.cboDatabase.SelectedIndexChanged += new EventHandler(this.cboDatabase_SelectedIndexChanged);
            this.cboDatabase.TextChanged += new EventHandler(this.cboDatabase_TextChanged);
            this.cboDatabase.Enter += new EventHandler(this.cboDatabase_Enter);
            this.cboDatabase.Leave += new EventHandler(this.cboDatabase_Leave);

            // btnSave
            this.btnSave.Location = new Point(55, 294);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(81, 33);
            this.btnSave.TabIndex = 83;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            // txtServerName
            this.txtServerName.Location = new Point(133, 84);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new Size(209, 20);
            this.txtServerName.TabIndex = 74;
            this.txtServerName.TextChanged += new EventHandler(this.txtServerName_TextChanged);
            this.txtServerName.Leave += new EventHandler(this.txtServerName_Leave);

            // label6
            this.label6.Location = new Point(49, 83);
            this.label6.Name = "label6";
            this.label6.Size = new Size(78, 23);
            this.label6.TabIndex = 75;
            this.label6.Text = "Server Name:";
            this.label6.TextAlign = ContentAlignment.MiddleRight;

            // chkPersistSecurity
            this.chkPersistSecurity.AutoSize = true;
            this.chkPersistSecurity.Location = new Point(133, 139);
            this.chkPersistSecurity.Name = "chkPersistSecurity";
            this.chkPersistSecurity.Size = new Size(98, 17);
            this.chkPersistSecurity.TabIndex = 82;
            this.chkPersistSecurity.Text = "Persist Security";
            this.chkPersistSecurity.UseVisualStyleBackColor = true;
            this.chkPersistSecurity.CheckedChanged += new EventHandler(this.chkPersistSecurity_CheckedChanged);

            // label7
            this.label7.Location = new Point(49, 175);
            this.label7.Name = "label7";
            this.label7.Size = new Size(78, 23);
            this.label7.TabIndex = 76;
            this.label7.Text = "Database:";
            this.label7.TextAlign = ContentAlignment.MiddleRight;

            // chkTrustedConnection
            this.chkTrustedConnection.AutoSize = true;
            this.chkTrustedConnection.Location = new Point(133, 119);
            this.chkTrustedConnection.Name = "chkTrustedConnection";
            this.chkTrustedConnection.Size = new Size(119, 17);
            this.chkTrustedConnection.TabIndex = 81;
            this.chkTrustedConnection.Text = "Trusted Connection";
            this.chkTrustedConnection.UseVisualStyleBackColor = true;
            this.chkTrustedConnection.CheckedChanged += new EventHandler(this.chkTrustedConnection_CheckedChanged);

            // txtUser
            this.txtUser.Location = new Point(343, 114);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(209, 20);
            this.txtUser.TabIndex = 77;
            this.txtUser.TextChanged += new EventHandler(this.txtUser_TextChanged);
            this.txtUser.Leave += new EventHandler(this.txtUser_Leave);

            // lblUser
            this.lblUser.Location = new Point(259, 113);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(78, 23);
            this.lblUser.TabIndex = 78;
            this.lblUser.Text = "User Name:";
            this.lblUser.TextAlign = ContentAlignment.MiddleRight;

            // lblPass
            this.lblPass.Location = new Point(259, 139);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new Size(78, 23);
            this.lblPass.TabIndex = 80;
            this.lblPass.Text = "Password:";
            this.lblPass.TextAlign = ContentAlignment.MiddleRight;

            // txtPass
            this.txtPass.Location = new Point(343, 140);
            this.txtPass.Name = "txtPass";
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new Size(209, 20);
            this.txtPass.TabIndex = 79;
            this.txtPass.TextChanged += new EventHandler(this.txtPass_TextChanged);
            this.txtPass.Leave += new EventHandler(this.txtPass_Leave);

            // lblTitle
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(249, 20);
            this.lblTitle.TabIndex = 73;
            this.lblTitle.Text = "MS SQL Server Archive Setup";

            // lblInfo
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(52, 219);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(94, 13);
            this.lblInfo.TabIndex = 72;
            this.lblInfo.Text = "Connection String:";

            // txtConnString
            this.txtConnString.Location = new Point(52, 235);
            this.txtConnString.Multiline = true;
            this.txtConnString.Name = "txtConnString";
            this.txtConnString.ReadOnly = true;
            this.txtConnString.ScrollBars = ScrollBars.Vertical;
            this.txtConnString.Size = new Size(379, 53);
            this.txtConnString.TabIndex = 71;

            // btnCancel
            this.btnCancel.Location = new Point(150, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(81, 33);
            this.btnCancel.TabIndex = 87;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // frmArchiveConnectionBuilder
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(621, 348);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.cboDatabase);
            this.Controls.Add(this.btnSave);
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
            this.Name = "frmArchiveConnectionBuilder";
            this.Text = "Archive SQL Connection Builder";
            this.Load += new EventHandler(this.frmArchiveConnectionBuilder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
