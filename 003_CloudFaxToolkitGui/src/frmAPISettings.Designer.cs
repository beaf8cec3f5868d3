namespace CloudFaxToolkit.Gui
{
    partial class frmAPISettings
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
            this.pnlApi = new System.Windows.Forms.Panel();
            this.lblIntro = new System.Windows.Forms.Label();
            this.lblApiUrl = new System.Windows.Forms.Label();
            this.txtApiUrl = new System.Windows.Forms.TextBox();
            this.lblApiEncoding = new System.Windows.Forms.Label();
            this.cmbApiEncoding = new System.Windows.Forms.ComboBox();
            this.lblApiUser = new System.Windows.Forms.Label();
            this.txtApiUser = new System.Windows.Forms.TextBox();
            this.lblApiPassword = new System.Windows.Forms.Label();
            this.txtApiPassword = new System.Windows.Forms.TextBox();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlApi.SuspendLayout();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlApi
            // 
            this.pnlApi.BackColor = System.Drawing.Color.White;
            this.pnlApi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApi.Controls.Add(this.lblIntro);
            this.pnlApi.Controls.Add(this.lblApiUrl);
            this.pnlApi.Controls.Add(this.txtApiUrl);
            this.pnlApi.Controls.Add(this.lblApiEncoding);
            this.pnlApi.Controls.Add(this.cmbApiEncoding);
            this.pnlApi.Controls.Add(this.lblApiUser);
            this.pnlApi.Controls.Add(this.txtApiUser);
            this.pnlApi.Controls.Add(this.lblApiPassword);
            this.pnlApi.Controls.Add(this.txtApiPassword);
            this.pnlApi.Location = new System.Drawing.Point(12, 12);
            this.pnlApi.Name = "pnlApi";
            this.pnlApi.Size = new System.Drawing.Size(420, 162);
            this.pnlApi.TabIndex = 0;
            // 
            // lblIntro
            // 
            this.lblIntro.AutoSize = true;
            this.lblIntro.Text = "Enter the cloud fax API endpoint and an API login with the Admin role.";
            this.lblIntro.Location = new System.Drawing.Point(10, 10);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.TabIndex = 1;
            // 
            // lblApiUrl
            // 
            this.lblApiUrl.AutoSize = true;
            this.lblApiUrl.Text = "API URL:";
            this.lblApiUrl.Location = new System.Drawing.Point(10, 45);
            this.lblApiUrl.Name = "lblApiUrl";
            this.lblApiUrl.TabIndex = 2;
            // 
            // txtApiUrl
            // 
            this.txtApiUrl.Location = new System.Drawing.Point(120, 42);
            this.txtApiUrl.Name = "txtApiUrl";
            this.txtApiUrl.Size = new System.Drawing.Size(280, 20);
            this.txtApiUrl.TabIndex = 3;
            // 
            // lblApiEncoding
            // 
            this.lblApiEncoding.AutoSize = true;
            this.lblApiEncoding.Text = "Encoding:";
            this.lblApiEncoding.Location = new System.Drawing.Point(10, 75);
            this.lblApiEncoding.Name = "lblApiEncoding";
            this.lblApiEncoding.TabIndex = 4;
            // 
            // cmbApiEncoding
            // 
            this.cmbApiEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApiEncoding.FormattingEnabled = true;
            this.cmbApiEncoding.Items.AddRange(new object[] {
            "json",
            "xml"});
            this.cmbApiEncoding.Location = new System.Drawing.Point(120, 72);
            this.cmbApiEncoding.Name = "cmbApiEncoding";
            this.cmbApiEncoding.Size = new System.Drawing.Size(100, 21);
            this.cmbApiEncoding.TabIndex = 5;
            // 
            // lblApiUser
            // 
            this.lblApiUser.AutoSize = true;
            this.lblApiUser.Text = "User Name:";
            this.lblApiUser.Location = new System.Drawing.Point(10, 105);
            this.lblApiUser.Name = "lblApiUser";
            this.lblApiUser.TabIndex = 6;
            // 
            // txtApiUser
            // 
            this.txtApiUser.Location = new System.Drawing.Point(120, 102);
            this.txtApiUser.Name = "txtApiUser";
            this.txtApiUser.Size = new System.Drawing.Size(280, 20);
            this.txtApiUser.TabIndex = 7;
            // 
            // lblApiPassword
            // 
            this.lblApiPassword.AutoSize = true;
            this.lblApiPassword.Text = "Password:";
            this.lblApiPassword.Location = new System.Drawing.Point(10, 135);
            this.lblApiPassword.Name = "lblApiPassword";
            this.lblApiPassword.TabIndex = 8;
            // 
            // txtApiPassword
            // 
            this.txtApiPassword.UseSystemPasswordChar = true;
            this.txtApiPassword.Location = new System.Drawing.Point(120, 132);
            this.txtApiPassword.Name = "txtApiPassword";
            this.txtApiPassword.Size = new System.Drawing.Size(280, 20);
            this.txtApiPassword.TabIndex = 9;
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.BackColor = System.Drawing.Color.White;
            this.pnlOkCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlOkCancel.Controls.Add(this.btnOk);
            this.pnlOkCancel.Controls.Add(this.btnCancel);
            this.pnlOkCancel.Location = new System.Drawing.Point(268, 180);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.Size = new System.Drawing.Size(164, 42);
            this.pnlOkCancel.TabIndex = 10;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.LightGray;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.Location = new System.Drawing.Point(3, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 30);
            this.btnOk.TabIndex = 11;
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
            // frmAPISettings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 234);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "API Settings";
            this.Controls.Add(this.pnlApi);
            this.Controls.Add(this.pnlOkCancel);
            this.Name = "frmAPISettings";
            this.pnlApi.ResumeLayout(false);
            this.pnlApi.PerformLayout();
            this.pnlOkCancel.ResumeLayout(false);
            this.pnlOkCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlApi;
        private System.Windows.Forms.Label lblIntro;
        private System.Windows.Forms.Label lblApiUrl;
        private System.Windows.Forms.TextBox txtApiUrl;
        private System.Windows.Forms.Label lblApiEncoding;
        private System.Windows.Forms.ComboBox cmbApiEncoding;
        private System.Windows.Forms.Label lblApiUser;
        private System.Windows.Forms.TextBox txtApiUser;
        private System.Windows.Forms.Label lblApiPassword;
        private System.Windows.Forms.TextBox txtApiPassword;
        private System.Windows.Forms.Panel pnlOkCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
