namespace CloudFaxToolkit.Gui
{
    partial class frmInboundActionConfig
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
            this.pnlAction = new System.Windows.Forms.Panel();
            this.lblFaxNumber = new System.Windows.Forms.Label();
            this.txtFaxNumber = new System.Windows.Forms.TextBox();
            this.lblActionType = new System.Windows.Forms.Label();
            this.cmbActionType = new System.Windows.Forms.ComboBox();
            this.lblActionInfo = new System.Windows.Forms.Label();
            this.txtActionInfo = new System.Windows.Forms.TextBox();
            this.btnBrowseActionInfo = new System.Windows.Forms.Button();
            this.lblFileType = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.lblCustomFileNameAppend = new System.Windows.Forms.Label();
            this.txtCustomFileNameAppend = new System.Windows.Forms.TextBox();
            this.chkCreateMetaDataFile = new System.Windows.Forms.CheckBox();
            this.lblMetaDataTemplatePath = new System.Windows.Forms.Label();
            this.txtMetaDataTemplatePath = new System.Windows.Forms.TextBox();
            this.btnBrowseTemplate = new System.Windows.Forms.Button();
            this.chkStartDate = new System.Windows.Forms.CheckBox();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.chkProcessOnFaxTxError = new System.Windows.Forms.CheckBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.pnlSaveCancel = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlAction.SuspendLayout();
            this.pnlSaveCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.White;
            this.pnlAction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlAction.Controls.Add(this.lblFaxNumber);
            this.pnlAction.Controls.Add(this.txtFaxNumber);
            this.pnlAction.Controls.Add(this.lblActionType);
            this.pnlAction.Controls.Add(this.cmbActionType);
            this.pnlAction.Controls.Add(this.lblActionInfo);
            this.pnlAction.Controls.Add(this.txtActionInfo);
            this.pnlAction.Controls.Add(this.btnBrowseActionInfo);
            this.pnlAction.Controls.Add(this.lblFileType);
            this.pnlAction.Controls.Add(this.cmbFileType);
            this.pnlAction.Controls.Add(this.lblCustomFileNameAppend);
            this.pnlAction.Controls.Add(this.txtCustomFileNameAppend);
            this.pnlAction.Controls.Add(this.chkCreateMetaDataFile);
            this.pnlAction.Controls.Add(this.lblMetaDataTemplatePath);
            this.pnlAction.Controls.Add(this.txtMetaDataTemplatePath);
            this.pnlAction.Controls.Add(this.btnBrowseTemplate);
            this.pnlAction.Controls.Add(this.chkStartDate);
            this.pnlAction.Controls.Add(this.dtpStartDate);
            this.pnlAction.Controls.Add(this.chkProcessOnFaxTxError);
            this.pnlAction.Controls.Add(this.chkEnabled);
            this.pnlAction.Location = new System.Drawing.Point(12, 12);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(500, 300);
            this.pnlAction.TabIndex = 0;
            // 
            // lblFaxNumber
            // 
            this.lblFaxNumber.AutoSize = true;
            this.lblFaxNumber.Text = "Fax Number:";
            this.lblFaxNumber.Location = new System.Drawing.Point(10, 15);
            this.lblFaxNumber.Name = "lblFaxNumber";
            this.lblFaxNumber.TabIndex = 1;
            // 
            // txtFaxNumber
            // 
            this.txtFaxNumber.Location = new System.Drawing.Point(140, 12);
            this.txtFaxNumber.Name = "txtFaxNumber";
            this.txtFaxNumber.Size = new System.Drawing.Size(200, 20);
            this.txtFaxNumber.TabIndex = 2;
            // 
            // lblActionType
            // 
            this.lblActionType.AutoSize = true;
            this.lblActionType.Text = "Action Type:";
            this.lblActionType.Location = new System.Drawing.Point(10, 45);
            this.lblActionType.Name = "lblActionType";
            this.lblActionType.TabIndex = 3;
            // 
            // cmbActionType
            // 
            this.cmbActionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionType.FormattingEnabled = true;
            this.cmbActionType.SelectedIndexChanged += new System.EventHandler(this.UpdateEnabledControls);
            this.cmbActionType.Location = new System.Drawing.Point(140, 42);
            this.cmbActionType.Name = "cmbActionType";
            this.cmbActionType.Size = new System.Drawing.Size(200, 21);
            this.cmbActionType.TabIndex = 4;
            // 
            // lblActionInfo
            // 
            this.lblActionInfo.AutoSize = true;
            this.lblActionInfo.Text = "Folder:";
            this.lblActionInfo.Location = new System.Drawing.Point(10, 75);
            this.lblActionInfo.Name = "lblActionInfo";
            this.lblActionInfo.TabIndex = 5;
            // 
            // txtActionInfo
            // 
            this.txtActionInfo.Location = new System.Drawing.Point(140, 72);
            this.txtActionInfo.Name = "txtActionInfo";
            this.txtActionInfo.Size = new System.Drawing.Size(260, 20);
            this.txtActionInfo.TabIndex = 6;
            // 
            // btnBrowseActionInfo
            // 
            this.btnBrowseActionInfo.BackColor = System.Drawing.Color.LightGray;
            this.btnBrowseActionInfo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBrowseActionInfo.Text = "Browse";
            this.btnBrowseActionInfo.UseVisualStyleBackColor = false;
            this.btnBrowseActionInfo.Click += new System.EventHandler(this.btnBrowseActionInfo_Click);
            this.btnBrowseActionInfo.Location = new System.Drawing.Point(406, 71);
            this.btnBrowseActionInfo.Name = "btnBrowseActionInfo";
            this.btnBrowseActionInfo.Size = new System.Drawing.Size(75, 22);
            this.btnBrowseActionInfo.TabIndex = 7;
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.Text = "File Type:";
            this.lblFileType.Location = new System.Drawing.Point(10, 105);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.TabIndex = 8;
            // 
            // cmbFileType
            // 
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Location = new System.Drawing.Point(140, 102);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(200, 21);
            this.cmbFileType.TabIndex = 9;
            // 
            // lblCustomFileNameAppend
            // 
            this.lblCustomFileNameAppend.AutoSize = true;
            this.lblCustomFileNameAppend.Text = "File Name Text:";
            this.lblCustomFileNameAppend.Location = new System.Drawing.Point(10, 135);
            this.lblCustomFileNameAppend.Name = "lblCustomFileNameAppend";
            this.lblCustomFileNameAppend.TabIndex = 10;
            // 
            // txtCustomFileNameAppend
            // 
            this.txtCustomFileNameAppend.Location = new System.Drawing.Point(140, 132);
            this.txtCustomFileNameAppend.Name = "txtCustomFileNameAppend";
            this.txtCustomFileNameAppend.Size = new System.Drawing.Size(260, 20);
            this.txtCustomFileNameAppend.TabIndex = 11;
            // 
            // chkCreateMetaDataFile
            // 
            this.chkCreateMetaDataFile.AutoSize = true;
            this.chkCreateMetaDataFile.Text = "Create Meta Data File";
            this.chkCreateMetaDataFile.UseVisualStyleBackColor = true;
            this.chkCreateMetaDataFile.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            this.chkCreateMetaDataFile.Location = new System.Drawing.Point(140, 160);
            this.chkCreateMetaDataFile.Name = "chkCreateMetaDataFile";
            this.chkCreateMetaDataFile.TabIndex = 12;
            // 
            // lblMetaDataTemplatePath
            // 
            this.lblMetaDataTemplatePath.AutoSize = true;
            this.lblMetaDataTemplatePath.Text = "Meta Data Template:";
            this.lblMetaDataTemplatePath.Location = new System.Drawing.Point(10, 187);
            this.lblMetaDataTemplatePath.Name = "lblMetaDataTemplatePath";
            this.lblMetaDataTemplatePath.TabIndex = 13;
            // 
            // txtMetaDataTemplatePath
            // 
            this.txtMetaDataTemplatePath.Location = new System.Drawing.Point(140, 184);
            this.txtMetaDataTemplatePath.Name = "txtMetaDataTemplatePath";
            this.txtMetaDataTemplatePath.Size = new System.Drawing.Size(260, 20);
            this.txtMetaDataTemplatePath.TabIndex = 14;
            // 
            // btnBrowseTemplate
            // 
            this.btnBrowseTemplate.BackColor = System.Drawing.Color.LightGray;
            this.btnBrowseTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBrowseTemplate.Text = "Browse";
            this.btnBrowseTemplate.UseVisualStyleBackColor = false;
            this.btnBrowseTemplate.Click += new System.EventHandler(this.btnBrowseTemplate_Click);
            this.btnBrowseTemplate.Location = new System.Drawing.Point(406, 183);
            this.btnBrowseTemplate.Name = "btnBrowseTemplate";
            this.btnBrowseTemplate.Size = new System.Drawing.Size(75, 22);
            this.btnBrowseTemplate.TabIndex = 15;
            // 
            // chkStartDate
            // 
            this.chkStartDate.AutoSize = true;
            this.chkStartDate.Text = "Process faxes after:";
            this.chkStartDate.UseVisualStyleBackColor = true;
            this.chkStartDate.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            this.chkStartDate.Location = new System.Drawing.Point(10, 215);
            this.chkStartDate.Name = "chkStartDate";
            this.chkStartDate.TabIndex = 16;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(140, 212);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(200, 20);
            this.dtpStartDate.TabIndex = 17;
            // 
            // chkProcessOnFaxTxError
            // 
            this.chkProcessOnFaxTxError.AutoSize = true;
            this.chkProcessOnFaxTxError.Text = "Process faxes that failed in transmission";
            this.chkProcessOnFaxTxError.UseVisualStyleBackColor = true;
            this.chkProcessOnFaxTxError.Location = new System.Drawing.Point(140, 240);
            this.chkProcessOnFaxTxError.Name = "chkProcessOnFaxTxError";
            this.chkProcessOnFaxTxError.TabIndex = 18;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.Location = new System.Drawing.Point(140, 265);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.TabIndex = 19;
            // 
            // pnlSaveCancel
            // 
            this.pnlSaveCancel.BackColor = System.Drawing.Color.White;
            this.pnlSaveCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSaveCancel.Controls.Add(this.btnSave);
            this.pnlSaveCancel.Controls.Add(this.btnCancel);
            this.pnlSaveCancel.Location = new System.Drawing.Point(348, 318);
            this.pnlSaveCancel.Name = "pnlSaveCancel";
            this.pnlSaveCancel.Size = new System.Drawing.Size(164, 42);
            this.pnlSaveCancel.TabIndex = 20;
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
            this.btnSave.TabIndex = 21;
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
            this.btnCancel.TabIndex = 22;
            // 
            // frmInboundActionConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(524, 372);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inbound Action Configuration";
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.pnlSaveCancel);
            this.Name = "frmInboundActionConfig";
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            this.pnlSaveCancel.ResumeLayout(false);
            this.pnlSaveCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Label lblFaxNumber;
        private System.Windows.Forms.TextBox txtFaxNumber;
        private System.Windows.Forms.Label lblActionType;
        private System.Windows.Forms.ComboBox cmbActionType;
        private System.Windows.Forms.Label lblActionInfo;
        private System.Windows.Forms.TextBox txtActionInfo;
        private System.Windows.Forms.Button btnBrowseActionInfo;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.ComboBox cmbFileType;
        private System.Windows.Forms.Label lblCustomFileNameAppend;
        private System.Windows.Forms.TextBox txtCustomFileNameAppend;
        private System.Windows.Forms.CheckBox chkCreateMetaDataFile;
        private System.Windows.Forms.Label lblMetaDataTemplatePath;
        private System.Windows.Forms.TextBox txtMetaDataTemplatePath;
        private System.Windows.Forms.Button btnBrowseTemplate;
        private System.Windows.Forms.CheckBox chkStartDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.CheckBox chkProcessOnFaxTxError;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Panel pnlSaveCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
