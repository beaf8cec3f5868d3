namespace CloudFaxToolkit.Gui.SyncAllowedSender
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
            this.lblProduct = new System.Windows.Forms.Label();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.chkUseFeedback = new System.Windows.Forms.CheckBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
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
            this.pnlGroup.Controls.Add(this.lblProduct);
            this.pnlGroup.Controls.Add(this.cmbProduct);
            this.pnlGroup.Controls.Add(this.chkUseFeedback);
            this.pnlGroup.Controls.Add(this.lblNote);
            this.pnlGroup.Controls.Add(this.txtNote);
            this.pnlGroup.Location = new System.Drawing.Point(12, 12);
            this.pnlGroup.Name = "pnlGroup";
            this.pnlGroup.Size = new System.Drawing.Size(420, 192);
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
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Text = "Fax Line:";
            this.lblProduct.Location = new System.Drawing.Point(10, 75);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.TabIndex = 5;
            // 
            // cmbProduct
            // 
            this.cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new System.Drawing.Point(120, 72);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(280, 21);
            this.cmbProduct.TabIndex = 6;
            // 
            // chkUseFeedback
            // 
            this.chkUseFeedback.AutoSize = true;
            this.chkUseFeedback.Text = "Use Feedback";
            this.chkUseFeedback.UseVisualStyleBackColor = true;
            this.chkUseFeedback.Location = new System.Drawing.Point(120, 102);
            this.chkUseFeedback.Name = "chkUseFeedback";
            this.chkUseFeedback.TabIndex = 7;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Text = "Note:";
            this.lblNote.Location = new System.Drawing.Point(10, 130);
            this.lblNote.Name = "lblNote";
            this.lblNote.TabIndex = 8;
            // 
            // txtNote
            // 
            this.txtNote.Multiline = true;
            this.txtNote.Location = new System.Drawing.Point(120, 127);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(280, 50);
            this.txtNote.TabIndex = 9;
            // 
            // pnlSaveCancel
            // 
            this.pnlSaveCancel.BackColor = System.Drawing.Color.White;
            this.pnlSaveCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSaveCancel.Controls.Add(this.btnSave);
            this.pnlSaveCancel.Controls.Add(this.btnCancel);
            this.pnlSaveCancel.Location = new System.Drawing.Point(268, 210);
            this.pnlSaveCancel.Name = "pnlSaveCancel";
            this.pnlSaveCancel.Size = new System.Drawing.Size(164, 42);
            this.pnlSaveCancel.TabIndex = 10;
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
            this.btnSave.TabIndex = 11;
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
            this.btnCancel.TabIndex = 12;
            // 
            // frmGroupConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(444, 264);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AD Group Allowed Senders";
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
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.CheckBox chkUseFeedback;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Panel pnlSaveCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
