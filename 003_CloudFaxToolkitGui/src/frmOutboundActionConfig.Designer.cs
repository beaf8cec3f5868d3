namespace CloudFaxToolkit.Gui
{
    partial class frmOutboundActionConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSourceName = new System.Windows.Forms.Label();
            this.txtSourceDescription = new System.Windows.Forms.TextBox();
            this.btnSelectProduct = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbActionType = new System.Windows.Forms.ComboBox();
            this.lblActionType = new System.Windows.Forms.Label();
            this.txtActionInfo = new System.Windows.Forms.TextBox();
            this.btnBrowseDirectory = new System.Windows.Forms.Button();
            this.chkUseMetaData = new System.Windows.Forms.CheckBox();
            this.pnlMetaData = new System.Windows.Forms.Panel();
            this.pnlMetaDataFileName = new System.Windows.Forms.Panel();
            this.lblFileNameMetaData = new System.Windows.Forms.Label();
            this.cmbMetaDataFileNameFormat = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMetaDataFileName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMetaDataExtension = new System.Windows.Forms.TextBox();
            this.btnBrowseFailureTemplate = new System.Windows.Forms.Button();
            this.txtMetaDataFailureTemplate = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnBrowseSuccessTemplate = new System.Windows.Forms.Button();
            this.txtMetaDataSuccessTemplate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.lblImageFileName = new System.Windows.Forms.Label();
            this.cmbImageFileType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtImageFileName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbImageFileNameFormat = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkUseFaxImage = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dtpAfterAction = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.chkStartDate = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlFilePrint = new System.Windows.Forms.Panel();
            this.lblMfpPrint = new System.Windows.Forms.Label();
            this.chkPrintToSourceMfp = new System.Windows.Forms.CheckBox();
            this.cmbSourceType = new System.Windows.Forms.ComboBox();
            this.btnMergCodeLookup = new System.Windows.Forms.Button();
            this.pnlEpicConfig = new System.Windows.Forms.Panel();
            this.chkEpicConfigAutoRetry = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEpicClientId = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtEpicPassword = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtEpicUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEpicApiUrl = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtEpicPrintJobId = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnTestEpicAPI = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlEpicConfigTest = new System.Windows.Forms.Panel();
            this.pnlPrint = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.chkLimitPrint = new System.Windows.Forms.CheckBox();
            this.numPrintedPages = new System.Windows.Forms.NumericUpDown();
            this.pnlMetaData.SuspendLayout();
            this.pnlMetaDataFileName.SuspendLayout();
            this.pnlImage.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlFilePrint.SuspendLayout();
            this.pnlEpicConfig.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlEpicConfigTest.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintedPages)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSourceName
            // 
            this.lblSourceName.AutoSize = true;
            this.lblSourceName.Location = new System.Drawing.Point(10, 11);
            this.lblSourceName.Name = "lblSourceName";
            this.lblSourceName.Size = new System.Drawing.Size(91, 13);
            this.lblSourceName.TabIndex = 0;
            this.lblSourceName.Text = "Outbound Source";
            // 
            // txtSourceDescription
            // 
            this.txtSourceDescription.Location = new System.Drawing.Point(218, 8);
            this.txtSourceDescription.Name = "txtSourceDescription";
            this.txtSourceDescription.ReadOnly = true;
            this.txtSourceDescription.Size = new System.Drawing.Size(293, 20);
            this.txtSourceDescription.TabIndex = 1;
            // 
            // btnSelectProduct
            // 
            this.btnSelectProduct.Location = new System.Drawing.Point(517, 6);
            this.btnSelectProduct.Name = "btnSelectProduct";
            this.btnSelectProduct.Size = new System.Drawing.Size(62, 23);
            this.btnSelectProduct.TabIndex = 2;
            this.btnSelectProduct.Text = "Select";
            this.btnSelectProduct.UseVisualStyleBackColor = true;
            this.btnSelectProduct.Click += new System.EventHandler(this.btnSelectProduct_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Action Type";
            // 
            // cmbActionType
            // 
            this.cmbActionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionType.FormattingEnabled = true;
            this.cmbActionType.Location = new System.Drawing.Point(107, 36);
            this.cmbActionType.Name = "cmbActionType";
            this.cmbActionType.Size = new System.Drawing.Size(105, 21);
            this.cmbActionType.TabIndex = 4;
            this.cmbActionType.SelectedIndexChanged += new System.EventHandler(this.cmbActionType_SelectedIndexChanged);
            // 
            // lblActionType
            // 
            this.lblActionType.AutoSize = true;
            this.lblActionType.Location = new System.Drawing.Point(12, 5);
            this.lblActionType.Name = "lblActionType";
            this.lblActionType.Size = new System.Drawing.Size(49, 13);
            this.lblActionType.TabIndex = 5;
            this.lblActionType.Text = "Directory";
            // 
            // txtActionInfo
            // 
            this.txtActionInfo.Location = new System.Drawing.Point(72, 2);
            this.txtActionInfo.Name = "txtActionInfo";
            this.txtActionInfo.Size = new System.Drawing.Size(439, 20);
            this.txtActionInfo.TabIndex = 6;
            // 
            // btnBrowseDirectory
            // 
            this.btnBrowseDirectory.Location = new System.Drawing.Point(522, 0);
            this.btnBrowseDirectory.Name = "btnBrowseDirectory";
            this.btnBrowseDirectory.Size = new System.Drawing.Size(49, 23);
            this.btnBrowseDirectory.TabIndex = 7;
            this.btnBrowseDirectory.Text = "...";
            this.btnBrowseDirectory.UseVisualStyleBackColor = true;
            this.btnBrowseDirectory.Click += new System.EventHandler(this.btnBrowseDirectory_Click);
            // 
            // chkUseMetaData
            // 
            this.chkUseMetaData.AutoSize = true;
            this.chkUseMetaData.Checked = true;
            this.chkUseMetaData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseMetaData.Location = new System.Drawing.Point(3, 5);
            this.chkUseMetaData.Name = "chkUseMetaData";
            this.chkUseMetaData.Size = new System.Drawing.Size(137, 17);
            this.chkUseMetaData.TabIndex = 8;
            this.chkUseMetaData.Text = "Save Result Meta Data";
            this.chkUseMetaData.UseVisualStyleBackColor = true;
            this.chkUseMetaData.CheckedChanged += new System.EventHandler(this.chkUseMetaData_CheckedChanged);
            // 
            // pnlMetaData
            // 
            this.pnlMetaData.BackColor = System.Drawing.Color.White;
            this.pnlMetaData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMetaData.Controls.Add(this.pnlMetaDataFileName);
            this.pnlMetaData.Controls.Add(this.btnBrowseFailureTemplate);
            this.pnlMetaData.Controls.Add(this.txtMetaDataFailureTemplate);
            this.pnlMetaData.Controls.Add(this.label8);
            this.pnlMetaData.Controls.Add(this.btnBrowseSuccessTemplate);
            this.pnlMetaData.Controls.Add(this.txtMetaDataSuccessTemplate);
            this.pnlMetaData.Controls.Add(this.label7);
            this.pnlMetaData.Location = new System.Drawing.Point(3, 28);
            this.pnlMetaData.Name = "pnlMetaData";
            this.pnlMetaData.Size = new System.Drawing.Size(590, 146);
            this.pnlMetaData.TabIndex = 9;
            // 
            // pnlMetaDataFileName
            // 
            this.pnlMetaDataFileName.Controls.Add(this.lblFileNameMetaData);
            this.pnlMetaDataFileName.Controls.Add(this.cmbMetaDataFileNameFormat);
            this.pnlMetaDataFileName.Controls.Add(this.label4);
            this.pnlMetaDataFileName.Controls.Add(this.txtMetaDataFileName);
            this.pnlMetaDataFileName.Controls.Add(this.label5);
            this.pnlMetaDataFileName.Controls.Add(this.label6);
            this.pnlMetaDataFileName.Controls.Add(this.txtMetaDataExtension);
            this.pnlMetaDataFileName.Location = new System.Drawing.Point(3, 3);
            this.pnlMetaDataFileName.Name = "pnlMetaDataFileName";
            this.pnlMetaDataFileName.Size = new System.Drawing.Size(513, 79);
            this.pnlMetaDataFileName.TabIndex = 17;
            // 
            // lblFileNameMetaData
            // 
            this.lblFileNameMetaData.AutoSize = true;
            this.lblFileNameMetaData.Location = new System.Drawing.Point(85, 57);
            this.lblFileNameMetaData.Name = "lblFileNameMetaData";
            this.lblFileNameMetaData.Size = new System.Drawing.Size(53, 13);
            this.lblFileNameMetaData.TabIndex = 18;
            this.lblFileNameMetaData.Text = "Example: ";
            // 
            // cmbMetaDataFileNameFormat
            // 
            this.cmbMetaDataFileNameFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMetaDataFileNameFormat.FormattingEnabled = true;
            this.cmbMetaDataFileNameFormat.Location = new System.Drawing.Point(144, 6);
            this.cmbMetaDataFileNameFormat.Name = "cmbMetaDataFileNameFormat";
            this.cmbMetaDataFileNameFormat.Size = new System.Drawing.Size(98, 21);
            this.cmbMetaDataFileNameFormat.TabIndex = 1;
            this.cmbMetaDataFileNameFormat.SelectedIndexChanged += new System.EventHandler(this.cmbMetaDataFileNameFormat_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Custom Filename (optional)";
            // 
            // txtMetaDataFileName
            // 
            this.txtMetaDataFileName.Location = new System.Drawing.Point(144, 32);
            this.txtMetaDataFileName.Name = "txtMetaDataFileName";
            this.txtMetaDataFileName.Size = new System.Drawing.Size(189, 20);
            this.txtMetaDataFileName.TabIndex = 2;
            this.txtMetaDataFileName.TextChanged += new System.EventHandler(this.txtMetaDataFileName_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(54, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Filename Format";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(339, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "ext";
            // 
            // txtMetaDataExtension
            // 
            this.txtMetaDataExtension.Location = new System.Drawing.Point(366, 32);
            this.txtMetaDataExtension.Name = "txtMetaDataExtension";
            this.txtMetaDataExtension.Size = new System.Drawing.Size(35, 20);
            this.txtMetaDataExtension.TabIndex = 4;
            this.txtMetaDataExtension.Text = "nt1";
            this.txtMetaDataExtension.TextChanged += new System.EventHandler(this.txtMetaDataExtension_TextChanged);
            // 
            // btnBrowseFailureTemplate
            // 
            this.btnBrowseFailureTemplate.Location = new System.Drawing.Point(530, 112);
            this.btnBrowseFailureTemplate.Name = "btnBrowseFailureTemplate";
            this.btnBrowseFailureTemplate.Size = new System.Drawing.Size(49, 23);
            this.btnBrowseFailureTemplate.TabIndex = 11;
            this.btnBrowseFailureTemplate.Text = "...";
            this.btnBrowseFailureTemplate.UseVisualStyleBackColor = true;
            this.btnBrowseFailureTemplate.Click += new System.EventHandler(this.btnBrowseFailureTemplate_Click);
            // 
            // txtMetaDataFailureTemplate
            // 
            this.txtMetaDataFailureTemplate.Location = new System.Drawing.Point(147, 114);
            this.txtMetaDataFailureTemplate.Name = "txtMetaDataFailureTemplate";
            this.txtMetaDataFailureTemplate.Size = new System.Drawing.Size(377, 20);
            this.txtMetaDataFailureTemplate.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(50, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(85, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Failure Template";
            // 
            // btnBrowseSuccessTemplate
            // 
            this.btnBrowseSuccessTemplate.Location = new System.Drawing.Point(530, 86);
            this.btnBrowseSuccessTemplate.Name = "btnBrowseSuccessTemplate";
            this.btnBrowseSuccessTemplate.Size = new System.Drawing.Size(49, 23);
            this.btnBrowseSuccessTemplate.TabIndex = 8;
            this.btnBrowseSuccessTemplate.Text = "...";
            this.btnBrowseSuccessTemplate.UseVisualStyleBackColor = true;
            this.btnBrowseSuccessTemplate.Click += new System.EventHandler(this.btnBrowseSuccessTemplate_Click);
            // 
            // txtMetaDataSuccessTemplate
            // 
            this.txtMetaDataSuccessTemplate.Location = new System.Drawing.Point(147, 88);
            this.txtMetaDataSuccessTemplate.Name = "txtMetaDataSuccessTemplate";
            this.txtMetaDataSuccessTemplate.Size = new System.Drawing.Size(377, 20);
            this.txtMetaDataSuccessTemplate.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(46, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Success Template";
            // 
            // pnlImage
            // 
            this.pnlImage.BackColor = System.Drawing.Color.White;
            this.pnlImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlImage.Controls.Add(this.lblImageFileName);
            this.pnlImage.Controls.Add(this.cmbImageFileType);
            this.pnlImage.Controls.Add(this.label11);
            this.pnlImage.Controls.Add(this.txtImageFileName);
            this.pnlImage.Controls.Add(this.label10);
            this.pnlImage.Controls.Add(this.cmbImageFileNameFormat);
            this.pnlImage.Controls.Add(this.label9);
            this.pnlImage.Enabled = false;
            this.pnlImage.Location = new System.Drawing.Point(3, 203);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(590, 89);
            this.pnlImage.TabIndex = 11;
            // 
            // lblImageFileName
            // 
            this.lblImageFileName.AutoSize = true;
            this.lblImageFileName.Location = new System.Drawing.Point(83, 63);
            this.lblImageFileName.Name = "lblImageFileName";
            this.lblImageFileName.Size = new System.Drawing.Size(53, 13);
            this.lblImageFileName.TabIndex = 17;
            this.lblImageFileName.Text = "Example: ";
            // 
            // cmbImageFileType
            // 
            this.cmbImageFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImageFileType.Enabled = false;
            this.cmbImageFileType.FormattingEnabled = true;
            this.cmbImageFileType.Location = new System.Drawing.Point(343, 7);
            this.cmbImageFileType.Name = "cmbImageFileType";
            this.cmbImageFileType.Size = new System.Drawing.Size(87, 21);
            this.cmbImageFileType.TabIndex = 16;
            this.cmbImageFileType.SelectedIndexChanged += new System.EventHandler(this.cmbImageFileType_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(286, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "File Type";
            // 
            // txtImageFileName
            // 
            this.txtImageFileName.Location = new System.Drawing.Point(147, 38);
            this.txtImageFileName.Name = "txtImageFileName";
            this.txtImageFileName.Size = new System.Drawing.Size(189, 20);
            this.txtImageFileName.TabIndex = 14;
            this.txtImageFileName.TextChanged += new System.EventHandler(this.txtImageFileName_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 41);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(133, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Custom Filename (optional)";
            // 
            // cmbImageFileNameFormat
            // 
            this.cmbImageFileNameFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImageFileNameFormat.FormattingEnabled = true;
            this.cmbImageFileNameFormat.Location = new System.Drawing.Point(147, 7);
            this.cmbImageFileNameFormat.Name = "cmbImageFileNameFormat";
            this.cmbImageFileNameFormat.Size = new System.Drawing.Size(121, 21);
            this.cmbImageFileNameFormat.TabIndex = 12;
            this.cmbImageFileNameFormat.SelectedIndexChanged += new System.EventHandler(this.cmbImageFileNameFormat_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(50, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Filename Format";
            // 
            // chkUseFaxImage
            // 
            this.chkUseFaxImage.AutoSize = true;
            this.chkUseFaxImage.Location = new System.Drawing.Point(3, 180);
            this.chkUseFaxImage.Name = "chkUseFaxImage";
            this.chkUseFaxImage.Size = new System.Drawing.Size(103, 17);
            this.chkUseFaxImage.TabIndex = 10;
            this.chkUseFaxImage.Text = "Save Fax Image";
            this.chkUseFaxImage.UseVisualStyleBackColor = true;
            this.chkUseFaxImage.CheckedChanged += new System.EventHandler(this.chkUseFaxImage_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Location = new System.Drawing.Point(434, 568);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(168, 44);
            this.panel3.TabIndex = 65;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightGray;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 61;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightGray;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(84, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 33);
            this.btnSave.TabIndex = 60;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Checked = true;
            this.chkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnabled.Location = new System.Drawing.Point(12, 3);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 66;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 487);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(436, 13);
            this.label1.TabIndex = 71;
            this.label1.Text = "If this date is set, this action will not execute on any outbound fax received bef" +
    "ore this date.";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.dtpAfterAction);
            this.panel4.Controls.Add(this.lblStartDate);
            this.panel4.Controls.Add(this.chkStartDate);
            this.panel4.Location = new System.Drawing.Point(12, 504);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(590, 47);
            this.panel4.TabIndex = 70;
            // 
            // dtpAfterAction
            // 
            this.dtpAfterAction.CustomFormat = "MM/dd/yyyy hh:mm tt";
            this.dtpAfterAction.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAfterAction.Location = new System.Drawing.Point(215, 11);
            this.dtpAfterAction.Name = "dtpAfterAction";
            this.dtpAfterAction.Size = new System.Drawing.Size(157, 20);
            this.dtpAfterAction.TabIndex = 54;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(148, 15);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(58, 13);
            this.lblStartDate.TabIndex = 53;
            this.lblStartDate.Text = "After Date:";
            // 
            // chkStartDate
            // 
            this.chkStartDate.AutoSize = true;
            this.chkStartDate.Location = new System.Drawing.Point(13, 14);
            this.chkStartDate.Name = "chkStartDate";
            this.chkStartDate.Size = new System.Drawing.Size(126, 17);
            this.chkStartDate.TabIndex = 51;
            this.chkStartDate.Text = "Set Action After Date";
            this.chkStartDate.UseVisualStyleBackColor = true;
            this.chkStartDate.CheckedChanged += new System.EventHandler(this.chkStartDate_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.pnlFilePrint);
            this.panel5.Controls.Add(this.cmbSourceType);
            this.panel5.Controls.Add(this.lblSourceName);
            this.panel5.Controls.Add(this.txtSourceDescription);
            this.panel5.Controls.Add(this.btnSelectProduct);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.cmbActionType);
            this.panel5.Location = new System.Drawing.Point(12, 26);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(590, 154);
            this.panel5.TabIndex = 72;
            // 
            // pnlFilePrint
            // 
            this.pnlFilePrint.Controls.Add(this.lblActionType);
            this.pnlFilePrint.Controls.Add(this.txtActionInfo);
            this.pnlFilePrint.Controls.Add(this.lblMfpPrint);
            this.pnlFilePrint.Controls.Add(this.chkPrintToSourceMfp);
            this.pnlFilePrint.Controls.Add(this.btnBrowseDirectory);
            this.pnlFilePrint.Location = new System.Drawing.Point(0, 68);
            this.pnlFilePrint.Name = "pnlFilePrint";
            this.pnlFilePrint.Size = new System.Drawing.Size(592, 84);
            this.pnlFilePrint.TabIndex = 11;
            // 
            // lblMfpPrint
            // 
            this.lblMfpPrint.Location = new System.Drawing.Point(10, 58);
            this.lblMfpPrint.Name = "lblMfpPrint";
            this.lblMfpPrint.Size = new System.Drawing.Size(564, 24);
            this.lblMfpPrint.TabIndex = 9;
            this.lblMfpPrint.Text = "* If a source MFP cannot be identified or the MFP is not installed as a printer, t" +
    "he default printer will be used.";
            this.lblMfpPrint.Visible = false;
            // 
            // chkPrintToSourceMfp
            // 
            this.chkPrintToSourceMfp.AutoSize = true;
            this.chkPrintToSourceMfp.Location = new System.Drawing.Point(15, 38);
            this.chkPrintToSourceMfp.Name = "chkPrintToSourceMfp";
            this.chkPrintToSourceMfp.Size = new System.Drawing.Size(121, 17);
            this.chkPrintToSourceMfp.TabIndex = 8;
            this.chkPrintToSourceMfp.Text = "Print to Source MFP";
            this.chkPrintToSourceMfp.UseVisualStyleBackColor = true;
            this.chkPrintToSourceMfp.Visible = false;
            // 
            // cmbSourceType
            // 
            this.cmbSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceType.FormattingEnabled = true;
            this.cmbSourceType.Location = new System.Drawing.Point(107, 8);
            this.cmbSourceType.Name = "cmbSourceType";
            this.cmbSourceType.Size = new System.Drawing.Size(105, 21);
            this.cmbSourceType.TabIndex = 10;
            this.cmbSourceType.SelectedIndexChanged += new System.EventHandler(this.cmbSourceType_SelectedIndexChanged);
            // 
            // btnMergCodeLookup
            // 
            this.btnMergCodeLookup.BackColor = System.Drawing.Color.LightGray;
            this.btnMergCodeLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMergCodeLookup.Location = new System.Drawing.Point(12, 568);
            this.btnMergCodeLookup.Name = "btnMergCodeLookup";
            this.btnMergCodeLookup.Size = new System.Drawing.Size(141, 33);
            this.btnMergCodeLookup.TabIndex = 73;
            this.btnMergCodeLookup.Text = "Merge Code Lookup";
            this.btnMergCodeLookup.UseVisualStyleBackColor = false;
            this.btnMergCodeLookup.Click += new System.EventHandler(this.btnMergCodeLookup_Click);
            // 
            // pnlEpicConfig
            // 
            this.pnlEpicConfig.BackColor = System.Drawing.Color.White;
            this.pnlEpicConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlEpicConfig.Controls.Add(this.chkEpicConfigAutoRetry);
            this.pnlEpicConfig.Controls.Add(this.label17);
            this.pnlEpicConfig.Controls.Add(this.label16);
            this.pnlEpicConfig.Controls.Add(this.label15);
            this.pnlEpicConfig.Controls.Add(this.label14);
            this.pnlEpicConfig.Controls.Add(this.txtEpicClientId);
            this.pnlEpicConfig.Controls.Add(this.label13);
            this.pnlEpicConfig.Controls.Add(this.txtEpicPassword);
            this.pnlEpicConfig.Controls.Add(this.label12);
            this.pnlEpicConfig.Controls.Add(this.txtEpicUserName);
            this.pnlEpicConfig.Controls.Add(this.label3);
            this.pnlEpicConfig.Controls.Add(this.txtEpicApiUrl);
            this.pnlEpicConfig.Location = new System.Drawing.Point(612, 130);
            this.pnlEpicConfig.Name = "pnlEpicConfig";
            this.pnlEpicConfig.Size = new System.Drawing.Size(590, 282);
            this.pnlEpicConfig.TabIndex = 74;
            this.pnlEpicConfig.Visible = false;
            // 
            // chkEpicConfigAutoRetry
            // 
            this.chkEpicConfigAutoRetry.AutoSize = true;
            this.chkEpicConfigAutoRetry.Checked = true;
            this.chkEpicConfigAutoRetry.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEpicConfigAutoRetry.Location = new System.Drawing.Point(17, 250);
            this.chkEpicConfigAutoRetry.Name = "chkEpicConfigAutoRetry";
            this.chkEpicConfigAutoRetry.Size = new System.Drawing.Size(478, 17);
            this.chkEpicConfigAutoRetry.TabIndex = 18;
            this.chkEpicConfigAutoRetry.Text = "Auto Retry API Failures - the service will rerun Epic API calls failures except f" +
    "or bad Print Job IDs";
            this.chkEpicConfigAutoRetry.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(38, 206);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(375, 30);
            this.label17.TabIndex = 17;
            this.label17.Text = "This GUID is required for API authentication. This is a local service making the " +
    "API call, so creating the Client ID for an internal application is recommended.";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(38, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(415, 44);
            this.label16.TabIndex = 16;
            this.label16.Text = "User names must start with the credential type: windows$, local$, or  emp$\r\nWindow" +
    "s user names should follow the UPN format (username@domain.com)\r\nUser name format" +
    " example: windows$CftSvc@mydomain.com";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(38, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(313, 13);
            this.label15.TabIndex = 15;
            this.label15.Text = "URL for the Epic Interconnect UpdatePrintJobStatus API method";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(27, 186);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "Client ID";
            // 
            // txtEpicClientId
            // 
            this.txtEpicClientId.Location = new System.Drawing.Point(78, 183);
            this.txtEpicClientId.Name = "txtEpicClientId";
            this.txtEpicClientId.Size = new System.Drawing.Size(335, 20);
            this.txtEpicClientId.TabIndex = 14;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(21, 145);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "Password";
            // 
            // txtEpicPassword
            // 
            this.txtEpicPassword.Location = new System.Drawing.Point(78, 142);
            this.txtEpicPassword.Name = "txtEpicPassword";
            this.txtEpicPassword.PasswordChar = '*';
            this.txtEpicPassword.Size = new System.Drawing.Size(335, 20);
            this.txtEpicPassword.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 58);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "User Name";
            // 
            // txtEpicUserName
            // 
            this.txtEpicUserName.Location = new System.Drawing.Point(78, 55);
            this.txtEpicUserName.Name = "txtEpicUserName";
            this.txtEpicUserName.Size = new System.Drawing.Size(335, 20);
            this.txtEpicUserName.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "API URL";
            // 
            // txtEpicApiUrl
            // 
            this.txtEpicApiUrl.Location = new System.Drawing.Point(78, 3);
            this.txtEpicApiUrl.Name = "txtEpicApiUrl";
            this.txtEpicApiUrl.Size = new System.Drawing.Size(495, 20);
            this.txtEpicApiUrl.TabIndex = 8;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 30);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(62, 13);
            this.label19.TabIndex = 63;
            this.label19.Text = "Print Job ID";
            // 
            // txtEpicPrintJobId
            // 
            this.txtEpicPrintJobId.Location = new System.Drawing.Point(78, 27);
            this.txtEpicPrintJobId.Name = "txtEpicPrintJobId";
            this.txtEpicPrintJobId.Size = new System.Drawing.Size(335, 20);
            this.txtEpicPrintJobId.TabIndex = 64;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(419, 13);
            this.label18.TabIndex = 62;
            this.label18.Text = "Testing - To test the entered configuration, enter a valid Epic Print Job Id and " +
    "click Test";
            // 
            // btnTestEpicAPI
            // 
            this.btnTestEpicAPI.BackColor = System.Drawing.Color.LightGray;
            this.btnTestEpicAPI.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnTestEpicAPI.Location = new System.Drawing.Point(432, 20);
            this.btnTestEpicAPI.Name = "btnTestEpicAPI";
            this.btnTestEpicAPI.Size = new System.Drawing.Size(75, 33);
            this.btnTestEpicAPI.TabIndex = 61;
            this.btnTestEpicAPI.Text = "Test";
            this.btnTestEpicAPI.UseVisualStyleBackColor = false;
            this.btnTestEpicAPI.Click += new System.EventHandler(this.btnTestEpicAPI_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlMetaData);
            this.pnlBottom.Controls.Add(this.chkUseMetaData);
            this.pnlBottom.Controls.Add(this.chkUseFaxImage);
            this.pnlBottom.Controls.Add(this.pnlImage);
            this.pnlBottom.Location = new System.Drawing.Point(12, 184);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(590, 296);
            this.pnlBottom.TabIndex = 75;
            // 
            // pnlEpicConfigTest
            // 
            this.pnlEpicConfigTest.BackColor = System.Drawing.Color.White;
            this.pnlEpicConfigTest.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlEpicConfigTest.Controls.Add(this.label19);
            this.pnlEpicConfigTest.Controls.Add(this.txtEpicPrintJobId);
            this.pnlEpicConfigTest.Controls.Add(this.btnTestEpicAPI);
            this.pnlEpicConfigTest.Controls.Add(this.label18);
            this.pnlEpicConfigTest.Location = new System.Drawing.Point(612, 418);
            this.pnlEpicConfigTest.Name = "pnlEpicConfigTest";
            this.pnlEpicConfigTest.Size = new System.Drawing.Size(590, 61);
            this.pnlEpicConfigTest.TabIndex = 76;
            // 
            // pnlPrint
            // 
            this.pnlPrint.BackColor = System.Drawing.Color.White;
            this.pnlPrint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlPrint.Controls.Add(this.numPrintedPages);
            this.pnlPrint.Controls.Add(this.chkLimitPrint);
            this.pnlPrint.Controls.Add(this.label21);
            this.pnlPrint.Location = new System.Drawing.Point(612, 26);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.Size = new System.Drawing.Size(590, 89);
            this.pnlPrint.TabIndex = 77;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(178, 10);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(39, 13);
            this.label21.TabIndex = 62;
            this.label21.Text = "pages.";
            // 
            // chkLimitPrint
            // 
            this.chkLimitPrint.AutoSize = true;
            this.chkLimitPrint.Location = new System.Drawing.Point(9, 8);
            this.chkLimitPrint.Name = "chkLimitPrint";
            this.chkLimitPrint.Size = new System.Drawing.Size(114, 17);
            this.chkLimitPrint.TabIndex = 63;
            this.chkLimitPrint.Text = "Limit print pages to";
            this.chkLimitPrint.UseVisualStyleBackColor = true;
            // 
            // numPrintedPages
            // 
            this.numPrintedPages.Location = new System.Drawing.Point(126, 7);
            this.numPrintedPages.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPrintedPages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPrintedPages.Name = "numPrintedPages";
            this.numPrintedPages.Size = new System.Drawing.Size(46, 20);
            this.numPrintedPages.TabIndex = 64;
            this.numPrintedPages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // frmOutboundActionConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1321, 691);
            this.Controls.Add(this.pnlPrint);
            this.Controls.Add(this.pnlEpicConfigTest);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlEpicConfig);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.chkEnabled);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.btnMergCodeLookup);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmOutboundActionConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Outbound Action Configuration";
            this.pnlMetaData.ResumeLayout(false);
            this.pnlMetaData.PerformLayout();
            this.pnlMetaDataFileName.ResumeLayout(false);
            this.pnlMetaDataFileName.PerformLayout();
            this.pnlImage.ResumeLayout(false);
            this.pnlImage.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.pnlFilePrint.ResumeLayout(false);
            this.pnlFilePrint.PerformLayout();
            this.pnlEpicConfig.ResumeLayout(false);
            this.pnlEpicConfig.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlEpicConfigTest.ResumeLayout(false);
            this.pnlEpicConfigTest.PerformLayout();
            this.pnlPrint.ResumeLayout(false);
            this.pnlPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintedPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblSourceName;
        private System.Windows.Forms.TextBox txtSourceDescription;
        private System.Windows.Forms.Button btnSelectProduct;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbActionType;
        private System.Windows.Forms.Label lblActionType;
        private System.Windows.Forms.TextBox txtActionInfo;
        private System.Windows.Forms.Button btnBrowseDirectory;
        private System.Windows.Forms.CheckBox chkUseMetaData;
        private System.Windows.Forms.Panel pnlMetaData;
        private System.Windows.Forms.Panel pnlImage;
        private System.Windows.Forms.CheckBox chkUseFaxImage;
        private System.Windows.Forms.TextBox txtMetaDataExtension;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMetaDataFileName;
        private System.Windows.Forms.ComboBox cmbMetaDataFileNameFormat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnBrowseFailureTemplate;
        private System.Windows.Forms.TextBox txtMetaDataFailureTemplate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnBrowseSuccessTemplate;
        private System.Windows.Forms.TextBox txtMetaDataSuccessTemplate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbImageFileType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtImageFileName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbImageFileNameFormat;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DateTimePicker dtpAfterAction;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.CheckBox chkStartDate;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnMergCodeLookup;
        private System.Windows.Forms.Label lblMfpPrint;
        private System.Windows.Forms.CheckBox chkPrintToSourceMfp;
        private System.Windows.Forms.ComboBox cmbSourceType;
        private System.Windows.Forms.Panel pnlMetaDataFileName;
        private System.Windows.Forms.Label lblFileNameMetaData;
        private System.Windows.Forms.Label lblImageFileName;
        private System.Windows.Forms.Panel pnlEpicConfig;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtEpicClientId;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtEpicPassword;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEpicUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEpicApiUrl;
        private System.Windows.Forms.Panel pnlFilePrint;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnTestEpicAPI;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtEpicPrintJobId;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel pnlEpicConfigTest;
        private System.Windows.Forms.CheckBox chkEpicConfigAutoRetry;
        private System.Windows.Forms.Panel pnlPrint;
        private System.Windows.Forms.NumericUpDown numPrintedPages;
        private System.Windows.Forms.CheckBox chkLimitPrint;
        private System.Windows.Forms.Label label21;
    }
}
