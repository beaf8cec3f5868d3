namespace CloudFaxToolkit.Gui.SyncUser
{
    partial class ctrlUserSyncModuleSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIdentityName = new System.Windows.Forms.Label();
            this.txtIdentityName = new System.Windows.Forms.TextBox();
            this.lblAdSyncNameType = new System.Windows.Forms.Label();
            this.cmbAdSyncNameType = new System.Windows.Forms.ComboBox();
            this.lblUserNameFormat = new System.Windows.Forms.Label();
            this.cmbUserNameFormat = new System.Windows.Forms.ComboBox();
            this.lblUserNameDefault = new System.Windows.Forms.Label();
            this.cmbUserNameDefault = new System.Windows.Forms.ComboBox();
            this.lblNameIdFormat = new System.Windows.Forms.Label();
            this.cmbNameIdFormat = new System.Windows.Forms.ComboBox();
            this.lblNameIdDefault = new System.Windows.Forms.Label();
            this.cmbNameIdDefault = new System.Windows.Forms.ComboBox();
            this.lblEmrUserIdAttribute = new System.Windows.Forms.Label();
            this.cmbEmrUserIdAttribute = new System.Windows.Forms.ComboBox();
            this.lblEmrGroupIdAttribute = new System.Windows.Forms.Label();
            this.cmbEmrGroupIdAttribute = new System.Windows.Forms.ComboBox();
            this.chkAddOnly = new System.Windows.Forms.CheckBox();
            this.chkSyncNames = new System.Windows.Forms.CheckBox();
            this.chkSyncEmail = new System.Windows.Forms.CheckBox();
            this.chkSyncPhoneNumber = new System.Windows.Forms.CheckBox();
            this.chkSyncNameId = new System.Windows.Forms.CheckBox();
            this.chkSyncIdentityName = new System.Windows.Forms.CheckBox();
            this.chkSyncEmrUserId = new System.Windows.Forms.CheckBox();
            this.chkSyncEmrGroupId = new System.Windows.Forms.CheckBox();
            this.chkUpdateUserName = new System.Windows.Forms.CheckBox();
            this.lblExemptionUserNames = new System.Windows.Forms.Label();
            this.txtExemptionUserNames = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblIdentityName
            // 
            this.lblIdentityName.AutoSize = true;
            this.lblIdentityName.Text = "SSO Identity Name:";
            this.lblIdentityName.Location = new System.Drawing.Point(10, 15);
            this.lblIdentityName.Name = "lblIdentityName";
            this.lblIdentityName.TabIndex = 0;
            // 
            // txtIdentityName
            // 
            this.txtIdentityName.TextChanged += new System.EventHandler(this.ValuesChanged);
            this.txtIdentityName.Location = new System.Drawing.Point(140, 12);
            this.txtIdentityName.Name = "txtIdentityName";
            this.txtIdentityName.Size = new System.Drawing.Size(180, 26);
            this.txtIdentityName.TabIndex = 1;
            // 
            // lblAdSyncNameType
            // 
            this.lblAdSyncNameType.AutoSize = true;
            this.lblAdSyncNameType.Text = "AD Sync Key:";
            this.lblAdSyncNameType.Location = new System.Drawing.Point(10, 49);
            this.lblAdSyncNameType.Name = "lblAdSyncNameType";
            this.lblAdSyncNameType.TabIndex = 2;
            // 
            // cmbAdSyncNameType
            // 
            this.cmbAdSyncNameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdSyncNameType.FormattingEnabled = true;
            this.cmbAdSyncNameType.SelectionChangeCommitted += new System.EventHandler(this.ValuesChanged);
            this.cmbAdSyncNameType.Location = new System.Drawing.Point(140, 46);
            this.cmbAdSyncNameType.Name = "cmbAdSyncNameType";
            this.cmbAdSyncNameType.Size = new System.Drawing.Size(180, 26);
            this.cmbAdSyncNameType.TabIndex = 3;
            // 
            // lblUserNameFormat
            // 
            this.lblUserNameFormat.AutoSize = true;
            this.lblUserNameFormat.Text = "User Name Format:";
            this.lblUserNameFormat.Location = new System.Drawing.Point(10, 83);
            this.lblUserNameFormat.Name = "lblUserNameFormat";
            this.lblUserNameFormat.TabIndex = 4;
            // 
            // cmbUserNameFormat
            // 
            this.cmbUserNameFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserNameFormat.FormattingEnabled = true;
            this.cmbUserNameFormat.SelectionChangeCommitted += new System.EventHandler(this.ValuesChanged);
            this.cmbUserNameFormat.Location = new System.Drawing.Point(140, 80);
            this.cmbUserNameFormat.Name = "cmbUserNameFormat";
            this.cmbUserNameFormat.Size = new System.Drawing.Size(180, 26);
            this.cmbUserNameFormat.TabIndex = 5;
            // 
            // lblUserNameDefault
            // 
            this.lblUserNameDefault.AutoSize = true;
            this.lblUserNameDefault.Text = "User Name Default:";
            this.lblUserNameDefault.Location = new System.Drawing.Point(10, 117);
            this.lblUserNameDefault.Name = "lblUserNameDefault";
            this.lblUserNameDefault.TabIndex = 6;
            // 
            // cmbUserNameDefault
            // 
            this.cmbUserNameDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserNameDefault.FormattingEnabled = true;
            this.cmbUserNameDefault.SelectionChangeCommitted += new System.EventHandler(this.ValuesChanged);
            this.cmbUserNameDefault.Location = new System.Drawing.Point(140, 114);
            this.cmbUserNameDefault.Name = "cmbUserNameDefault";
            this.cmbUserNameDefault.Size = new System.Drawing.Size(180, 26);
            this.cmbUserNameDefault.TabIndex = 7;
            // 
            // lblNameIdFormat
            // 
            this.lblNameIdFormat.AutoSize = true;
            this.lblNameIdFormat.Text = "NameId Format:";
            this.lblNameIdFormat.Location = new System.Drawing.Point(10, 151);
            this.lblNameIdFormat.Name = "lblNameIdFormat";
            this.lblNameIdFormat.TabIndex = 8;
            // 
            // cmbNameIdFormat
            // 
            this.cmbNameIdFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNameIdFormat.FormattingEnabled = true;
            this.cmbNameIdFormat.SelectionChangeCommitted += new System.EventHandler(this.ValuesChanged);
            this.cmbNameIdFormat.Location = new System.Drawing.Point(140, 148);
            this.cmbNameIdFormat.Name = "cmbNameIdFormat";
            this.cmbNameIdFormat.Size = new System.Drawing.Size(180, 26);
            this.cmbNameIdFormat.TabIndex = 9;
            // 
            // lblNameIdDefault
            // 
            this.lblNameIdDefault.AutoSize = true;
            this.lblNameIdDefault.Text = "NameId Default:";
            this.lblNameIdDefault.Location = new System.Drawing.Point(10, 185);
            this.lblNameIdDefault.Name = "lblNameIdDefault";
            this.lblNameIdDefault.TabIndex = 10;
            // 
            // cmbNameIdDefault
            // 
            this.cmbNameIdDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNameIdDefault.FormattingEnabled = true;
            this.cmbNameIdDefault.SelectionChangeCommitted += new System.EventHandler(this.ValuesChanged);
            this.cmbNameIdDefault.Location = new System.Drawing.Point(140, 182);
            this.cmbNameIdDefault.Name = "cmbNameIdDefault";
            this.cmbNameIdDefault.Size = new System.Drawing.Size(180, 26);
            this.cmbNameIdDefault.TabIndex = 11;
            // 
            // lblEmrUserIdAttribute
            // 
            this.lblEmrUserIdAttribute.AutoSize = true;
            this.lblEmrUserIdAttribute.Text = "EMR User Id from:";
            this.lblEmrUserIdAttribute.Location = new System.Drawing.Point(10, 219);
            this.lblEmrUserIdAttribute.Name = "lblEmrUserIdAttribute";
            this.lblEmrUserIdAttribute.TabIndex = 12;
            // 
            // cmbEmrUserIdAttribute
            // 
            this.cmbEmrUserIdAttribute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmrUserIdAttribute.FormattingEnabled = true;
            this.cmbEmrUserIdAttribute.SelectionChangeCommitted += new System.EventHandler(this.ValuesChanged);
            this.cmbEmrUserIdAttribute.Location = new System.Drawing.Point(140, 216);
            this.cmbEmrUserIdAttribute.Name = "cmbEmrUserIdAttribute";
            this.cmbEmrUserIdAttribute.Size = new System.Drawing.Size(180, 26);
            this.cmbEmrUserIdAttribute.TabIndex = 13;
            // 
            // lblEmrGroupIdAttribute
            // 
            this.lblEmrGroupIdAttribute.AutoSize = true;
            this.lblEmrGroupIdAttribute.Text = "EMR Group Id from:";
            this.lblEmrGroupIdAttribute.Location = new System.Drawing.Point(10, 253);
            this.lblEmrGroupIdAttribute.Name = "lblEmrGroupIdAttribute";
            this.lblEmrGroupIdAttribute.TabIndex = 14;
            // 
            // cmbEmrGroupIdAttribute
            // 
            this.cmbEmrGroupIdAttribute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmrGroupIdAttribute.FormattingEnabled = true;
            this.cmbEmrGroupIdAttribute.SelectionChangeCommitted += new System.EventHandler(this.ValuesChanged);
            this.cmbEmrGroupIdAttribute.Location = new System.Drawing.Point(140, 250);
            this.cmbEmrGroupIdAttribute.Name = "cmbEmrGroupIdAttribute";
            this.cmbEmrGroupIdAttribute.Size = new System.Drawing.Size(180, 26);
            this.cmbEmrGroupIdAttribute.TabIndex = 15;
            // 
            // chkAddOnly
            // 
            this.chkAddOnly.AutoSize = true;
            this.chkAddOnly.Text = "Add and update only (never delete users)";
            this.chkAddOnly.UseVisualStyleBackColor = true;
            this.chkAddOnly.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkAddOnly.Location = new System.Drawing.Point(345, 12);
            this.chkAddOnly.Name = "chkAddOnly";
            this.chkAddOnly.TabIndex = 16;
            // 
            // chkSyncNames
            // 
            this.chkSyncNames.AutoSize = true;
            this.chkSyncNames.Text = "Sync first and last names";
            this.chkSyncNames.UseVisualStyleBackColor = true;
            this.chkSyncNames.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkSyncNames.Location = new System.Drawing.Point(345, 41);
            this.chkSyncNames.Name = "chkSyncNames";
            this.chkSyncNames.TabIndex = 17;
            // 
            // chkSyncEmail
            // 
            this.chkSyncEmail.AutoSize = true;
            this.chkSyncEmail.Text = "Sync email address";
            this.chkSyncEmail.UseVisualStyleBackColor = true;
            this.chkSyncEmail.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkSyncEmail.Location = new System.Drawing.Point(345, 70);
            this.chkSyncEmail.Name = "chkSyncEmail";
            this.chkSyncEmail.TabIndex = 18;
            // 
            // chkSyncPhoneNumber
            // 
            this.chkSyncPhoneNumber.AutoSize = true;
            this.chkSyncPhoneNumber.Text = "Sync phone number";
            this.chkSyncPhoneNumber.UseVisualStyleBackColor = true;
            this.chkSyncPhoneNumber.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkSyncPhoneNumber.Location = new System.Drawing.Point(345, 99);
            this.chkSyncPhoneNumber.Name = "chkSyncPhoneNumber";
            this.chkSyncPhoneNumber.TabIndex = 19;
            // 
            // chkSyncNameId
            // 
            this.chkSyncNameId.AutoSize = true;
            this.chkSyncNameId.Text = "Sync NameId";
            this.chkSyncNameId.UseVisualStyleBackColor = true;
            this.chkSyncNameId.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkSyncNameId.Location = new System.Drawing.Point(345, 128);
            this.chkSyncNameId.Name = "chkSyncNameId";
            this.chkSyncNameId.TabIndex = 20;
            // 
            // chkSyncIdentityName
            // 
            this.chkSyncIdentityName.AutoSize = true;
            this.chkSyncIdentityName.Text = "Sync SSO identity name";
            this.chkSyncIdentityName.UseVisualStyleBackColor = true;
            this.chkSyncIdentityName.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkSyncIdentityName.Location = new System.Drawing.Point(345, 157);
            this.chkSyncIdentityName.Name = "chkSyncIdentityName";
            this.chkSyncIdentityName.TabIndex = 21;
            // 
            // chkSyncEmrUserId
            // 
            this.chkSyncEmrUserId.AutoSize = true;
            this.chkSyncEmrUserId.Text = "Sync EMR user id";
            this.chkSyncEmrUserId.UseVisualStyleBackColor = true;
            this.chkSyncEmrUserId.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkSyncEmrUserId.Location = new System.Drawing.Point(345, 186);
            this.chkSyncEmrUserId.Name = "chkSyncEmrUserId";
            this.chkSyncEmrUserId.TabIndex = 22;
            // 
            // chkSyncEmrGroupId
            // 
            this.chkSyncEmrGroupId.AutoSize = true;
            this.chkSyncEmrGroupId.Text = "Sync EMR group id";
            this.chkSyncEmrGroupId.UseVisualStyleBackColor = true;
            this.chkSyncEmrGroupId.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkSyncEmrGroupId.Location = new System.Drawing.Point(345, 215);
            this.chkSyncEmrGroupId.Name = "chkSyncEmrGroupId";
            this.chkSyncEmrGroupId.TabIndex = 23;
            // 
            // chkUpdateUserName
            // 
            this.chkUpdateUserName.AutoSize = true;
            this.chkUpdateUserName.Text = "Update user names";
            this.chkUpdateUserName.UseVisualStyleBackColor = true;
            this.chkUpdateUserName.CheckedChanged += new System.EventHandler(this.ValuesChanged);
            this.chkUpdateUserName.Location = new System.Drawing.Point(345, 244);
            this.chkUpdateUserName.Name = "chkUpdateUserName";
            this.chkUpdateUserName.TabIndex = 24;
            // 
            // lblExemptionUserNames
            // 
            this.lblExemptionUserNames.AutoSize = true;
            this.lblExemptionUserNames.Text = "Exempt user names (one per line):";
            this.lblExemptionUserNames.Location = new System.Drawing.Point(640, 15);
            this.lblExemptionUserNames.Name = "lblExemptionUserNames";
            this.lblExemptionUserNames.TabIndex = 25;
            // 
            // txtExemptionUserNames
            // 
            this.txtExemptionUserNames.Multiline = true;
            this.txtExemptionUserNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtExemptionUserNames.TextChanged += new System.EventHandler(this.ValuesChanged);
            this.txtExemptionUserNames.Location = new System.Drawing.Point(640, 40);
            this.txtExemptionUserNames.Name = "txtExemptionUserNames";
            this.txtExemptionUserNames.Size = new System.Drawing.Size(200, 250);
            this.txtExemptionUserNames.TabIndex = 26;
            // 
            // ctrlUserSyncModuleSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.Size = new System.Drawing.Size(974, 301);
            this.Controls.Add(this.lblIdentityName);
            this.Controls.Add(this.txtIdentityName);
            this.Controls.Add(this.lblAdSyncNameType);
            this.Controls.Add(this.cmbAdSyncNameType);
            this.Controls.Add(this.lblUserNameFormat);
            this.Controls.Add(this.cmbUserNameFormat);
            this.Controls.Add(this.lblUserNameDefault);
            this.Controls.Add(this.cmbUserNameDefault);
            this.Controls.Add(this.lblNameIdFormat);
            this.Controls.Add(this.cmbNameIdFormat);
            this.Controls.Add(this.lblNameIdDefault);
            this.Controls.Add(this.cmbNameIdDefault);
            this.Controls.Add(this.lblEmrUserIdAttribute);
            this.Controls.Add(this.cmbEmrUserIdAttribute);
            this.Controls.Add(this.lblEmrGroupIdAttribute);
            this.Controls.Add(this.cmbEmrGroupIdAttribute);
            this.Controls.Add(this.chkAddOnly);
            this.Controls.Add(this.chkSyncNames);
            this.Controls.Add(this.chkSyncEmail);
            this.Controls.Add(this.chkSyncPhoneNumber);
            this.Controls.Add(this.chkSyncNameId);
            this.Controls.Add(this.chkSyncIdentityName);
            this.Controls.Add(this.chkSyncEmrUserId);
            this.Controls.Add(this.chkSyncEmrGroupId);
            this.Controls.Add(this.chkUpdateUserName);
            this.Controls.Add(this.lblExemptionUserNames);
            this.Controls.Add(this.txtExemptionUserNames);
            this.Name = "ctrlUserSyncModuleSettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblIdentityName;
        private System.Windows.Forms.TextBox txtIdentityName;
        private System.Windows.Forms.Label lblAdSyncNameType;
        private System.Windows.Forms.ComboBox cmbAdSyncNameType;
        private System.Windows.Forms.Label lblUserNameFormat;
        private System.Windows.Forms.ComboBox cmbUserNameFormat;
        private System.Windows.Forms.Label lblUserNameDefault;
        private System.Windows.Forms.ComboBox cmbUserNameDefault;
        private System.Windows.Forms.Label lblNameIdFormat;
        private System.Windows.Forms.ComboBox cmbNameIdFormat;
        private System.Windows.Forms.Label lblNameIdDefault;
        private System.Windows.Forms.ComboBox cmbNameIdDefault;
        private System.Windows.Forms.Label lblEmrUserIdAttribute;
        private System.Windows.Forms.ComboBox cmbEmrUserIdAttribute;
        private System.Windows.Forms.Label lblEmrGroupIdAttribute;
        private System.Windows.Forms.ComboBox cmbEmrGroupIdAttribute;
        private System.Windows.Forms.CheckBox chkAddOnly;
        private System.Windows.Forms.CheckBox chkSyncNames;
        private System.Windows.Forms.CheckBox chkSyncEmail;
        private System.Windows.Forms.CheckBox chkSyncPhoneNumber;
        private System.Windows.Forms.CheckBox chkSyncNameId;
        private System.Windows.Forms.CheckBox chkSyncIdentityName;
        private System.Windows.Forms.CheckBox chkSyncEmrUserId;
        private System.Windows.Forms.CheckBox chkSyncEmrGroupId;
        private System.Windows.Forms.CheckBox chkUpdateUserName;
        private System.Windows.Forms.Label lblExemptionUserNames;
        private System.Windows.Forms.TextBox txtExemptionUserNames;
    }
}
