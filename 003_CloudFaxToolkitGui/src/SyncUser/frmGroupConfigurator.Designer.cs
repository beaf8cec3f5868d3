namespace CloudFaxToolkit.Gui.SyncUser
{
    partial class frmGroupConfigurator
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGroup = new System.Windows.Forms.Panel();
            this.lblDomainName = new System.Windows.Forms.Label();
            this.txtDomainName = new System.Windows.Forms.TextBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblAclType = new System.Windows.Forms.Label();
            this.cmbAclType = new System.Windows.Forms.ComboBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.lblPermission = new System.Windows.Forms.Label();
            this.cmbPermission = new System.Windows.Forms.ComboBox();
            this.chkSSOEnabled = new System.Windows.Forms.CheckBox();
            this.pnlSaveCancel = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlGroup.SuspendLayout();
            this.pnlSaveCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGroup
            // 
            this.pnlGroup.BackColor = System.Drawing.Color.White;
            this.pnlGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlGroup.Controls.Add(this.lblDomainName);
            this.pnlGroup.Controls.Add(this.txtDomainName);
            this.pnlGroup.Controls.Add(this.lblGroupName);
            this.pnlGroup.Controls.Add(this.txtGroupName);
            this.pnlGroup.Controls.Add(this.lblAclType);
            this.pnlGroup.Controls.Add(this.cmbAclType);
            this.pnlGroup.Controls.Add(this.lblAccount);
            this.pnlGroup.Controls.Add(this.txtAccount);
            this.pnlGroup.Controls.Add(this.lblProduct);
            this.pnlGroup.Controls.Add(this.cmbProduct);
            this.pnlGroup.Controls.Add(this.lblPermission);
            this.pnlGroup.Controls.Add(this.cmbPermission);
            this.pnlGroup.Controls.Add(this.chkSSOEnabled);
            this.pnlGroup.Location = new System.Drawing.Point(12, 12);
            this.pnlGroup.Name = "pnlGroup";
            this.pnlGroup.Size = new System.Drawing.Size(420, 222);
            this.pnlGroup.TabIndex = 0;
            // 
            // lblDomainName
            // 
            this.lblDomainName.AutoSize = true;
            this.lblDomainName.Text = "Domain:";
            this.lblDomainName.Location = new System.Drawing.Point(10, 15);
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.TabIndex = 1;
            // 
            // txtDomainName
            // 
            this.txtDomainName.Location = new System.Drawing.Point(120, 12);
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.Size = new System.Drawing.Size(280, 20);
            this.txtDomainName.TabIndex = 2;
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Text = "AD Group:";
            this.lblGroupName.Location = new System.Drawing.Point(10, 45);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.TabIndex = 3;
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(120, 42);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(280, 20);
            this.txtGroupName.TabIndex = 4;
            // 
            // lblAclType
            // 
            this.lblAclType.AutoSize = true;
            this.lblAclType.Text = "ACL Type:";
            this.lblAclType.Location = new System.Drawing.Point(10, 75);
            this.lblAclType.Name = "lblAclType";
            this.lblAclType.TabIndex = 5;
            // 
            // cmbAclType
            // 
            this.cmbAclType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAclType.FormattingEnabled = true;
            this.cmbAclType.SelectedIndexChanged += new System.EventHandler(this.UpdateEnabledControls);
            this.cmbAclType.Location = new System.Drawing.Point(120, 72);
            this.cmbAclType.Name = "cmbAclType";
            this.cmbAclType.Size = new System.Drawing.Size(280, 21);
            this.cmbAclType.TabIndex = 6;
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Text = "Account:";
            this.lblAccount.Location = new System.Drawing.Point(10, 105);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.TabIndex = 7;
            // 
            // txtAccount
            // 
            this.txtAccount.ReadOnly = true;
            this.txtAccount.Location = new System.Drawing.Point(120, 102);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(280, 20);
            this.txtAccount.TabIndex = 8;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Text = "Fax Line:";
            this.lblProduct.Location = new System.Drawing.Point(10, 135);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.TabIndex = 9;
            // 
            // cmbProduct
            // 
            this.cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new System.Drawing.Point(120, 132);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(280, 21);
            this.cmbProduct.TabIndex = 10;
            // 
            // lblPermission
            // 
            this.lblPermission.AutoSize = true;
            this.lblPermission.Text = "Permission:";
            this.lblPermission.Location = new System.Drawing.Point(10, 165);
            this.lblPermission.Name = "lblPermission";
            this.lblPermission.TabIndex = 11;
            // 
            // cmbPermission
            // 
            this.cmbPermission.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPermission.FormattingEnabled = true;
            this.cmbPermission.Location = new System.Drawing.Point(120, 162);
            this.cmbPermission.Name = "cmbPermission";
            this.cmbPermission.Size = new System.Drawing.Size(280, 21);
            this.cmbPermission.TabIndex = 12;
            // 
            // chkSSOEnabled
            // 
            this.chkSSOEnabled.AutoSize = true;
            this.chkSSOEnabled.Text = "SSO Enabled";
            this.chkSSOEnabled.UseVisualStyleBackColor = true;
            this.chkSSOEnabled.Location = new System.Drawing.Point(120, 192);
            this.chkSSOEnabled.Name = "chkSSOEnabled";
            this.chkSSOEnabled.TabIndex = 13;
            // 
            // pnlSaveCancel
            // 
            this.pnlSaveCancel.BackColor = System.Drawing.Color.White;
            this.pnlSaveCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSaveCancel.Controls.Add(this.btnSave);
            this.pnlSaveCancel.Controls.Add(this.btnCancel);
            this.pnlSaveCancel.Location = new System.Drawing.Point(268, 240);
            this.pnlSaveCancel.Name = "pnlSaveCancel";
            this.pnlSaveCancel.Size = new System.Drawing.Size(164, 42);
            this.pnlSaveCancel.TabIndex = 14;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightGray;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightGray;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Location = new System.Drawing.Point(82, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 16;
            // 
            // frmGroupConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(444, 294);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AD Group Permission";
            this.Controls.Add(this.pnlGroup);
            this.Controls.Add(this.pnlSaveCancel);
            this.Name = "frmGroupConfigurator";
            this.pnlGroup.ResumeLayout(false);
            this.pnlGroup.PerformLayout();
            this.pnlSaveCancel.ResumeLayout(false);
            this.pnlSaveCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlGroup;
        private System.Windows.Forms.Label lblDomainName;
        private System.Windows.Forms.TextBox txtDomainName;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Label lblAclType;
        private System.Windows.Forms.ComboBox cmbAclType;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.Label lblPermission;
        private System.Windows.Forms.ComboBox cmbPermission;
        private System.Windows.Forms.CheckBox chkSSOEnabled;
        private System.Windows.Forms.Panel pnlSaveCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
