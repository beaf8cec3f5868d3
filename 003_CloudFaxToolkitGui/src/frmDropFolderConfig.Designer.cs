namespace CloudFaxToolkit.Gui
{
    partial class frmDropFolderConfig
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
            if (_validator != null)
            {
                _validator.Dispose();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDropFolderConfig));
            this.pnlTempDir = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnTempFolderBrowse = new System.Windows.Forms.Button();
            this.chkTempFolderPurgeEnabled = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTempFolderPurgeInterval = new System.Windows.Forms.TextBox();
            this.txtTempFolderPath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlDropDir = new System.Windows.Forms.Panel();
            this.txtDropFolderPurgeInterval = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDropFolderBrowse = new System.Windows.Forms.Button();
            this.chkDropFolderPurgeEnabled = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDropFolderPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlSuccessDir = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSuccessFolderBrowse = new System.Windows.Forms.Button();
            this.chkSuccessFolderPurgeEnabled = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSuccessFolderPurgeInterval = new System.Windows.Forms.TextBox();
            this.txtSuccessFolderPath = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlFailureDir = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.btnFailureFolderBrowse = new System.Windows.Forms.Button();
            this.chkFailureFolderPurgeEnabled = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtFailureFolderPurgeInterval = new System.Windows.Forms.TextBox();
            this.txtFailureFolderPath = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.cmbProcessorType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkGetFaxResults = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtExecutionString = new System.Windows.Forms.TextBox();
            this.lblFilePattern = new System.Windows.Forms.Label();
            this.txtFilePattern = new System.Windows.Forms.TextBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblOutboundActions = new System.Windows.Forms.Label();
            this.pnlParseParamButtons = new System.Windows.Forms.Panel();
            this.btnParseParameterAdd = new System.Windows.Forms.Button();
            this.btnDeleteParseParameterMapping = new System.Windows.Forms.Button();
            this.btnParseParameterDefault = new System.Windows.Forms.Button();
            this.lblFaxConfigName = new System.Windows.Forms.Label();
            this.pnlSourceMappings = new System.Windows.Forms.Panel();
            this.lblSourceMappingsDescription = new System.Windows.Forms.Label();
            this.btnFaxConfigLookup = new System.Windows.Forms.Button();
            this.txtFaxConfigName = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.lblUserMapField = new System.Windows.Forms.Label();
            this.lblProductMappedField = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblUserSource = new System.Windows.Forms.Label();
            this.lblProductSource = new System.Windows.Forms.Label();
            this.lblCoverPageParamSource = new System.Windows.Forms.Label();
            this.cmbFaxParametersSource = new System.Windows.Forms.ComboBox();
            this.cmbProductMapField = new System.Windows.Forms.ComboBox();
            this.cmbPrireniaUserMapField = new System.Windows.Forms.ComboBox();
            this.cmbProductSource = new System.Windows.Forms.ComboBox();
            this.cmbCoversheetDataSource = new System.Windows.Forms.ComboBox();
            this.cmbCoversheetSource = new System.Windows.Forms.ComboBox();
            this.cmbPrireniaUserSource = new System.Windows.Forms.ComboBox();
            this.pnlParseParamMaps = new System.Windows.Forms.Panel();
            this.lblParseParamMappingsDescription = new System.Windows.Forms.Label();
            this.dgvParseParameterMappings = new System.Windows.Forms.DataGridView();
            this.label33 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbFeedbackEmailSource = new System.Windows.Forms.ComboBox();
            this.chkUseEmailFromAddrForFeedback = new System.Windows.Forms.CheckBox();
            this.pnlTempDir.SuspendLayout();
            this.pnlDropDir.SuspendLayout();
            this.pnlSuccessDir.SuspendLayout();
            this.pnlFailureDir.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlParseParamButtons.SuspendLayout();
            this.pnlSourceMappings.SuspendLayout();
            this.pnlParseParamMaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParseParameterMappings)).BeginInit();
            this.panel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTempDir
            // 
            this.pnlTempDir.BackColor = System.Drawing.Color.White;
            this.pnlTempDir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTempDir.Controls.Add(this.label7);
            this.pnlTempDir.Controls.Add(this.btnTempFolderBrowse);
            this.pnlTempDir.Controls.Add(this.chkTempFolderPurgeEnabled);
            this.pnlTempDir.Controls.Add(this.label5);
            this.pnlTempDir.Controls.Add(this.txtTempFolderPurgeInterval);
            this.pnlTempDir.Controls.Add(this.txtTempFolderPath);
            this.pnlTempDir.Controls.Add(this.label3);
            this.pnlTempDir.Location = new System.Drawing.Point(474, 111);
            this.pnlTempDir.Name = "pnlTempDir";
            this.pnlTempDir.Size = new System.Drawing.Size(430, 95);
            this.pnlTempDir.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(353, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Temp Directory - This is where faxes are assembled pre-flight";
            // 
            // btnTempFolderBrowse
            // 
            this.btnTempFolderBrowse.Location = new System.Drawing.Point(366, 22);
            this.btnTempFolderBrowse.Name = "btnTempFolderBrowse";
            this.btnTempFolderBrowse.Size = new System.Drawing.Size(38, 23);
            this.btnTempFolderBrowse.TabIndex = 31;
            this.btnTempFolderBrowse.Text = "...";
            this.btnTempFolderBrowse.UseVisualStyleBackColor = true;
            this.btnTempFolderBrowse.Click += new System.EventHandler(this.FolderBrowseClick);
            // 
            // chkTempFolderPurgeEnabled
            // 
            this.chkTempFolderPurgeEnabled.AutoSize = true;
            this.chkTempFolderPurgeEnabled.Checked = true;
            this.chkTempFolderPurgeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTempFolderPurgeEnabled.Location = new System.Drawing.Point(6, 56);
            this.chkTempFolderPurgeEnabled.Name = "chkTempFolderPurgeEnabled";
            this.chkTempFolderPurgeEnabled.Size = new System.Drawing.Size(96, 17);
            this.chkTempFolderPurgeEnabled.TabIndex = 32;
            this.chkTempFolderPurgeEnabled.Text = "Purge Enabled";
            this.chkTempFolderPurgeEnabled.UseVisualStyleBackColor = true;
            this.chkTempFolderPurgeEnabled.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(108, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Purge Interval (days):";
            // 
            // txtTempFolderPurgeInterval
            // 
            this.txtTempFolderPurgeInterval.Location = new System.Drawing.Point(218, 54);
            this.txtTempFolderPurgeInterval.Name = "txtTempFolderPurgeInterval";
            this.txtTempFolderPurgeInterval.Size = new System.Drawing.Size(100, 20);
            this.txtTempFolderPurgeInterval.TabIndex = 35;
            this.txtTempFolderPurgeInterval.Text = "14";
            // 
            // txtTempFolderPath
            // 
            this.txtTempFolderPath.Location = new System.Drawing.Point(43, 24);
            this.txtTempFolderPath.Name = "txtTempFolderPath";
            this.txtTempFolderPath.Size = new System.Drawing.Size(317, 20);
            this.txtTempFolderPath.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Path:";
            // 
            // pnlDropDir
            // 
            this.pnlDropDir.BackColor = System.Drawing.Color.White;
            this.pnlDropDir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDropDir.Controls.Add(this.txtDropFolderPurgeInterval);
            this.pnlDropDir.Controls.Add(this.label1);
            this.pnlDropDir.Controls.Add(this.btnDropFolderBrowse);
            this.pnlDropDir.Controls.Add(this.chkDropFolderPurgeEnabled);
            this.pnlDropDir.Controls.Add(this.label2);
            this.pnlDropDir.Controls.Add(this.txtDropFolderPath);
            this.pnlDropDir.Controls.Add(this.label4);
            this.pnlDropDir.Location = new System.Drawing.Point(474, 6);
            this.pnlDropDir.Name = "pnlDropDir";
            this.pnlDropDir.Size = new System.Drawing.Size(430, 95);
            this.pnlDropDir.TabIndex = 15;
            // 
            // txtDropFolderPurgeInterval
            // 
            this.txtDropFolderPurgeInterval.Location = new System.Drawing.Point(218, 54);
            this.txtDropFolderPurgeInterval.Name = "txtDropFolderPurgeInterval";
            this.txtDropFolderPurgeInterval.Size = new System.Drawing.Size(100, 20);
            this.txtDropFolderPurgeInterval.TabIndex = 29;
            this.txtDropFolderPurgeInterval.Text = "14";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(352, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Drop Directory - This is where fax files are picked up to send";
            // 
            // btnDropFolderBrowse
            // 
            this.btnDropFolderBrowse.Location = new System.Drawing.Point(366, 22);
            this.btnDropFolderBrowse.Name = "btnDropFolderBrowse";
            this.btnDropFolderBrowse.Size = new System.Drawing.Size(38, 23);
            this.btnDropFolderBrowse.TabIndex = 27;
            this.btnDropFolderBrowse.Text = "...";
            this.btnDropFolderBrowse.UseVisualStyleBackColor = true;
            this.btnDropFolderBrowse.Click += new System.EventHandler(this.FolderBrowseClick);
            // 
            // chkDropFolderPurgeEnabled
            // 
            this.chkDropFolderPurgeEnabled.AutoSize = true;
            this.chkDropFolderPurgeEnabled.Checked = true;
            this.chkDropFolderPurgeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDropFolderPurgeEnabled.Location = new System.Drawing.Point(6, 56);
            this.chkDropFolderPurgeEnabled.Name = "chkDropFolderPurgeEnabled";
            this.chkDropFolderPurgeEnabled.Size = new System.Drawing.Size(96, 17);
            this.chkDropFolderPurgeEnabled.TabIndex = 28;
            this.chkDropFolderPurgeEnabled.Text = "Purge Enabled";
            this.chkDropFolderPurgeEnabled.UseVisualStyleBackColor = true;
            this.chkDropFolderPurgeEnabled.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(108, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Purge Interval (days):";
            // 
            // txtDropFolderPath
            // 
            this.txtDropFolderPath.Location = new System.Drawing.Point(43, 24);
            this.txtDropFolderPath.Name = "txtDropFolderPath";
            this.txtDropFolderPath.Size = new System.Drawing.Size(317, 20);
            this.txtDropFolderPath.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Path:";
            // 
            // pnlSuccessDir
            // 
            this.pnlSuccessDir.BackColor = System.Drawing.Color.White;
            this.pnlSuccessDir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSuccessDir.Controls.Add(this.label6);
            this.pnlSuccessDir.Controls.Add(this.btnSuccessFolderBrowse);
            this.pnlSuccessDir.Controls.Add(this.chkSuccessFolderPurgeEnabled);
            this.pnlSuccessDir.Controls.Add(this.label8);
            this.pnlSuccessDir.Controls.Add(this.txtSuccessFolderPurgeInterval);
            this.pnlSuccessDir.Controls.Add(this.txtSuccessFolderPath);
            this.pnlSuccessDir.Controls.Add(this.label9);
            this.pnlSuccessDir.Location = new System.Drawing.Point(474, 216);
            this.pnlSuccessDir.Name = "pnlSuccessDir";
            this.pnlSuccessDir.Size = new System.Drawing.Size(430, 95);
            this.pnlSuccessDir.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(397, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Success Directory - This is where faxes that are submitted are saved";
            // 
            // btnSuccessFolderBrowse
            // 
            this.btnSuccessFolderBrowse.Location = new System.Drawing.Point(366, 22);
            this.btnSuccessFolderBrowse.Name = "btnSuccessFolderBrowse";
            this.btnSuccessFolderBrowse.Size = new System.Drawing.Size(38, 23);
            this.btnSuccessFolderBrowse.TabIndex = 37;
            this.btnSuccessFolderBrowse.Text = "...";
            this.btnSuccessFolderBrowse.UseVisualStyleBackColor = true;
            this.btnSuccessFolderBrowse.Click += new System.EventHandler(this.FolderBrowseClick);
            // 
            // chkSuccessFolderPurgeEnabled
            // 
            this.chkSuccessFolderPurgeEnabled.AutoSize = true;
            this.chkSuccessFolderPurgeEnabled.Checked = true;
            this.chkSuccessFolderPurgeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSuccessFolderPurgeEnabled.Location = new System.Drawing.Point(6, 56);
            this.chkSuccessFolderPurgeEnabled.Name = "chkSuccessFolderPurgeEnabled";
            this.chkSuccessFolderPurgeEnabled.Size = new System.Drawing.Size(96, 17);
            this.chkSuccessFolderPurgeEnabled.TabIndex = 38;
            this.chkSuccessFolderPurgeEnabled.Text = "Purge Enabled";
            this.chkSuccessFolderPurgeEnabled.UseVisualStyleBackColor = true;
            this.chkSuccessFolderPurgeEnabled.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(108, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Purge Interval (days):";
            // 
            // txtSuccessFolderPurgeInterval
            // 
            this.txtSuccessFolderPurgeInterval.Location = new System.Drawing.Point(218, 54);
            this.txtSuccessFolderPurgeInterval.Name = "txtSuccessFolderPurgeInterval";
            this.txtSuccessFolderPurgeInterval.Size = new System.Drawing.Size(100, 20);
            this.txtSuccessFolderPurgeInterval.TabIndex = 39;
            this.txtSuccessFolderPurgeInterval.Text = "14";
            // 
            // txtSuccessFolderPath
            // 
            this.txtSuccessFolderPath.Location = new System.Drawing.Point(43, 24);
            this.txtSuccessFolderPath.Name = "txtSuccessFolderPath";
            this.txtSuccessFolderPath.Size = new System.Drawing.Size(317, 20);
            this.txtSuccessFolderPath.TabIndex = 36;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Path:";
            // 
            // pnlFailureDir
            // 
            this.pnlFailureDir.BackColor = System.Drawing.Color.White;
            this.pnlFailureDir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFailureDir.Controls.Add(this.label10);
            this.pnlFailureDir.Controls.Add(this.btnFailureFolderBrowse);
            this.pnlFailureDir.Controls.Add(this.chkFailureFolderPurgeEnabled);
            this.pnlFailureDir.Controls.Add(this.label11);
            this.pnlFailureDir.Controls.Add(this.txtFailureFolderPurgeInterval);
            this.pnlFailureDir.Controls.Add(this.txtFailureFolderPath);
            this.pnlFailureDir.Controls.Add(this.label12);
            this.pnlFailureDir.Location = new System.Drawing.Point(474, 321);
            this.pnlFailureDir.Name = "pnlFailureDir";
            this.pnlFailureDir.Size = new System.Drawing.Size(430, 95);
            this.pnlFailureDir.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(3, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(357, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Failure Directory - This is where malformatted faxes are saved";
            // 
            // btnFailureFolderBrowse
            // 
            this.btnFailureFolderBrowse.Location = new System.Drawing.Point(366, 24);
            this.btnFailureFolderBrowse.Name = "btnFailureFolderBrowse";
            this.btnFailureFolderBrowse.Size = new System.Drawing.Size(38, 23);
            this.btnFailureFolderBrowse.TabIndex = 41;
            this.btnFailureFolderBrowse.Text = "...";
            this.btnFailureFolderBrowse.UseVisualStyleBackColor = true;
            this.btnFailureFolderBrowse.Click += new System.EventHandler(this.FolderBrowseClick);
            // 
            // chkFailureFolderPurgeEnabled
            // 
            this.chkFailureFolderPurgeEnabled.AutoSize = true;
            this.chkFailureFolderPurgeEnabled.Checked = true;
            this.chkFailureFolderPurgeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFailureFolderPurgeEnabled.Location = new System.Drawing.Point(6, 58);
            this.chkFailureFolderPurgeEnabled.Name = "chkFailureFolderPurgeEnabled";
            this.chkFailureFolderPurgeEnabled.Size = new System.Drawing.Size(96, 17);
            this.chkFailureFolderPurgeEnabled.TabIndex = 42;
            this.chkFailureFolderPurgeEnabled.Text = "Purge Enabled";
            this.chkFailureFolderPurgeEnabled.UseVisualStyleBackColor = true;
            this.chkFailureFolderPurgeEnabled.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(108, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Purge Interval (days):";
            // 
            // txtFailureFolderPurgeInterval
            // 
            this.txtFailureFolderPurgeInterval.Location = new System.Drawing.Point(218, 56);
            this.txtFailureFolderPurgeInterval.Name = "txtFailureFolderPurgeInterval";
            this.txtFailureFolderPurgeInterval.Size = new System.Drawing.Size(100, 20);
            this.txtFailureFolderPurgeInterval.TabIndex = 43;
            this.txtFailureFolderPurgeInterval.Text = "14";
            // 
            // txtFailureFolderPath
            // 
            this.txtFailureFolderPath.Location = new System.Drawing.Point(43, 26);
            this.txtFailureFolderPath.Name = "txtFailureFolderPath";
            this.txtFailureFolderPath.Size = new System.Drawing.Size(317, 20);
            this.txtFailureFolderPath.TabIndex = 40;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 31);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Path:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(36, 31);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(63, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(102, 31);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(177, 20);
            this.txtDescription.TabIndex = 2;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(3, 7);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 0;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // cmbProcessorType
            // 
            this.cmbProcessorType.FormattingEnabled = true;
            this.cmbProcessorType.ItemHeight = 13;
            this.cmbProcessorType.Location = new System.Drawing.Point(104, 5);
            this.cmbProcessorType.Name = "cmbProcessorType";
            this.cmbProcessorType.Size = new System.Drawing.Size(178, 21);
            this.cmbProcessorType.TabIndex = 1;
            this.cmbProcessorType.SelectedIndexChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(65, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(37, 13);
            this.label18.TabIndex = 21;
            this.label18.Text = "Type: ";
            // 
            // chkGetFaxResults
            // 
            this.chkGetFaxResults.AutoSize = true;
            this.chkGetFaxResults.Location = new System.Drawing.Point(3, 85);
            this.chkGetFaxResults.Name = "chkGetFaxResults";
            this.chkGetFaxResults.Size = new System.Drawing.Size(101, 17);
            this.chkGetFaxResults.TabIndex = 5;
            this.chkGetFaxResults.Text = "Get Fax Results";
            this.chkGetFaxResults.UseVisualStyleBackColor = true;
            this.chkGetFaxResults.CheckedChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 60);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(87, 13);
            this.label19.TabIndex = 25;
            this.label19.Text = "Execution String:";
            // 
            // txtExecutionString
            // 
            this.txtExecutionString.Location = new System.Drawing.Point(102, 57);
            this.txtExecutionString.Name = "txtExecutionString";
            this.txtExecutionString.Size = new System.Drawing.Size(272, 20);
            this.txtExecutionString.TabIndex = 4;
            // 
            // lblFilePattern
            // 
            this.lblFilePattern.AutoSize = true;
            this.lblFilePattern.Location = new System.Drawing.Point(288, 34);
            this.lblFilePattern.Name = "lblFilePattern";
            this.lblFilePattern.Size = new System.Drawing.Size(63, 13);
            this.lblFilePattern.TabIndex = 27;
            this.lblFilePattern.Text = "File Pattern:";
            // 
            // txtFilePattern
            // 
            this.txtFilePattern.Location = new System.Drawing.Point(354, 31);
            this.txtFilePattern.Name = "txtFilePattern";
            this.txtFilePattern.Size = new System.Drawing.Size(95, 20);
            this.txtFilePattern.TabIndex = 3;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMain.Controls.Add(this.lblOutboundActions);
            this.pnlMain.Controls.Add(this.chkGetFaxResults);
            this.pnlMain.Controls.Add(this.txtExecutionString);
            this.pnlMain.Controls.Add(this.label19);
            this.pnlMain.Controls.Add(this.label18);
            this.pnlMain.Controls.Add(this.txtFilePattern);
            this.pnlMain.Controls.Add(this.cmbProcessorType);
            this.pnlMain.Controls.Add(this.lblFilePattern);
            this.pnlMain.Controls.Add(this.chkEnabled);
            this.pnlMain.Controls.Add(this.label17);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Location = new System.Drawing.Point(9, 6);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(459, 109);
            this.pnlMain.TabIndex = 0;
            // 
            // lblOutboundActions
            // 
            this.lblOutboundActions.AutoSize = true;
            this.lblOutboundActions.Location = new System.Drawing.Point(101, 86);
            this.lblOutboundActions.Name = "lblOutboundActions";
            this.lblOutboundActions.Size = new System.Drawing.Size(272, 13);
            this.lblOutboundActions.TabIndex = 28;
            this.lblOutboundActions.Text = "* Create Outbound Actions in the Outbound Actions Tab";
            // 
            // pnlParseParamButtons
            // 
            this.pnlParseParamButtons.BackColor = System.Drawing.Color.White;
            this.pnlParseParamButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlParseParamButtons.Controls.Add(this.btnParseParameterAdd);
            this.pnlParseParamButtons.Controls.Add(this.btnDeleteParseParameterMapping);
            this.pnlParseParamButtons.Controls.Add(this.btnParseParameterDefault);
            this.pnlParseParamButtons.Location = new System.Drawing.Point(3, 351);
            this.pnlParseParamButtons.Name = "pnlParseParamButtons";
            this.pnlParseParamButtons.Size = new System.Drawing.Size(358, 52);
            this.pnlParseParamButtons.TabIndex = 20;
            // 
            // btnParseParameterAdd
            // 
            this.btnParseParameterAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnParseParameterAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnParseParameterAdd.Location = new System.Drawing.Point(168, 8);
            this.btnParseParameterAdd.Name = "btnParseParameterAdd";
            this.btnParseParameterAdd.Size = new System.Drawing.Size(86, 32);
            this.btnParseParameterAdd.TabIndex = 22;
            this.btnParseParameterAdd.Text = "Add";
            this.btnParseParameterAdd.UseVisualStyleBackColor = false;
            this.btnParseParameterAdd.Click += new System.EventHandler(this.btnParseParameterAdd_Click);
            // 
            // btnDeleteParseParameterMapping
            // 
            this.btnDeleteParseParameterMapping.BackColor = System.Drawing.Color.LightGray;
            this.btnDeleteParseParameterMapping.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDeleteParseParameterMapping.Location = new System.Drawing.Point(263, 8);
            this.btnDeleteParseParameterMapping.Name = "btnDeleteParseParameterMapping";
            this.btnDeleteParseParameterMapping.Size = new System.Drawing.Size(85, 32);
            this.btnDeleteParseParameterMapping.TabIndex = 23;
            this.btnDeleteParseParameterMapping.Text = "Delete Row";
            this.btnDeleteParseParameterMapping.UseVisualStyleBackColor = false;
            this.btnDeleteParseParameterMapping.Click += new System.EventHandler(this.btnDeleteParseParameterMapping_Click);
            // 
            // btnParseParameterDefault
            // 
            this.btnParseParameterDefault.BackColor = System.Drawing.Color.LightGray;
            this.btnParseParameterDefault.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnParseParameterDefault.Location = new System.Drawing.Point(6, 8);
            this.btnParseParameterDefault.Name = "btnParseParameterDefault";
            this.btnParseParameterDefault.Size = new System.Drawing.Size(154, 32);
            this.btnParseParameterDefault.TabIndex = 21;
            this.btnParseParameterDefault.Text = "Create Default Mappings";
            this.btnParseParameterDefault.UseVisualStyleBackColor = false;
            this.btnParseParameterDefault.Click += new System.EventHandler(this.btnParseParameterDefault_Click);
            // 
            // lblFaxConfigName
            // 
            this.lblFaxConfigName.AutoSize = true;
            this.lblFaxConfigName.Location = new System.Drawing.Point(11, 28);
            this.lblFaxConfigName.Name = "lblFaxConfigName";
            this.lblFaxConfigName.Size = new System.Drawing.Size(91, 13);
            this.lblFaxConfigName.TabIndex = 33;
            this.lblFaxConfigName.Text = "Fax Config Name:";
            // 
            // pnlSourceMappings
            // 
            this.pnlSourceMappings.BackColor = System.Drawing.Color.White;
            this.pnlSourceMappings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSourceMappings.Controls.Add(this.chkUseEmailFromAddrForFeedback);
            this.pnlSourceMappings.Controls.Add(this.label13);
            this.pnlSourceMappings.Controls.Add(this.cmbFeedbackEmailSource);
            this.pnlSourceMappings.Controls.Add(this.lblSourceMappingsDescription);
            this.pnlSourceMappings.Controls.Add(this.btnFaxConfigLookup);
            this.pnlSourceMappings.Controls.Add(this.txtFaxConfigName);
            this.pnlSourceMappings.Controls.Add(this.lblFaxConfigName);
            this.pnlSourceMappings.Controls.Add(this.label31);
            this.pnlSourceMappings.Controls.Add(this.lblUserMapField);
            this.pnlSourceMappings.Controls.Add(this.lblProductMappedField);
            this.pnlSourceMappings.Controls.Add(this.label28);
            this.pnlSourceMappings.Controls.Add(this.label26);
            this.pnlSourceMappings.Controls.Add(this.lblUserSource);
            this.pnlSourceMappings.Controls.Add(this.lblProductSource);
            this.pnlSourceMappings.Controls.Add(this.lblCoverPageParamSource);
            this.pnlSourceMappings.Controls.Add(this.cmbFaxParametersSource);
            this.pnlSourceMappings.Controls.Add(this.cmbProductMapField);
            this.pnlSourceMappings.Controls.Add(this.cmbPrireniaUserMapField);
            this.pnlSourceMappings.Controls.Add(this.cmbProductSource);
            this.pnlSourceMappings.Controls.Add(this.cmbCoversheetDataSource);
            this.pnlSourceMappings.Controls.Add(this.cmbCoversheetSource);
            this.pnlSourceMappings.Controls.Add(this.cmbPrireniaUserSource);
            this.pnlSourceMappings.Location = new System.Drawing.Point(9, 121);
            this.pnlSourceMappings.Name = "pnlSourceMappings";
            this.pnlSourceMappings.Size = new System.Drawing.Size(459, 295);
            this.pnlSourceMappings.TabIndex = 2;
            // 
            // lblSourceMappingsDescription
            // 
            this.lblSourceMappingsDescription.AutoSize = true;
            this.lblSourceMappingsDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSourceMappingsDescription.Location = new System.Drawing.Point(108, 7);
            this.lblSourceMappingsDescription.Name = "lblSourceMappingsDescription";
            this.lblSourceMappingsDescription.Size = new System.Drawing.Size(333, 13);
            this.lblSourceMappingsDescription.TabIndex = 47;
            this.lblSourceMappingsDescription.Text = "- Any options left default will use the value from the Fax Configuration.";
            // 
            // btnFaxConfigLookup
            // 
            this.btnFaxConfigLookup.BackColor = System.Drawing.Color.LightGray;
            this.btnFaxConfigLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaxConfigLookup.Location = new System.Drawing.Point(382, 23);
            this.btnFaxConfigLookup.Name = "btnFaxConfigLookup";
            this.btnFaxConfigLookup.Size = new System.Drawing.Size(67, 23);
            this.btnFaxConfigLookup.TabIndex = 18;
            this.btnFaxConfigLookup.Text = "Select";
            this.btnFaxConfigLookup.UseVisualStyleBackColor = false;
            this.btnFaxConfigLookup.Click += new System.EventHandler(this.btnFaxConfigLookup_Click);
            // 
            // txtFaxConfigName
            // 
            this.txtFaxConfigName.Location = new System.Drawing.Point(108, 25);
            this.txtFaxConfigName.Name = "txtFaxConfigName";
            this.txtFaxConfigName.ReadOnly = true;
            this.txtFaxConfigName.Size = new System.Drawing.Size(268, 20);
            this.txtFaxConfigName.TabIndex = 17;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(4, 5);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(107, 13);
            this.label31.TabIndex = 37;
            this.label31.Text = "Sources/Mapping";
            // 
            // lblUserMapField
            // 
            this.lblUserMapField.AutoSize = true;
            this.lblUserMapField.Location = new System.Drawing.Point(112, 82);
            this.lblUserMapField.Name = "lblUserMapField";
            this.lblUserMapField.Size = new System.Drawing.Size(74, 13);
            this.lblUserMapField.TabIndex = 46;
            this.lblUserMapField.Text = "Mapped Field:";
            // 
            // lblProductMappedField
            // 
            this.lblProductMappedField.AutoSize = true;
            this.lblProductMappedField.Location = new System.Drawing.Point(113, 136);
            this.lblProductMappedField.Name = "lblProductMappedField";
            this.lblProductMappedField.Size = new System.Drawing.Size(74, 13);
            this.lblProductMappedField.TabIndex = 45;
            this.lblProductMappedField.Text = "Mapped Field:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(7, 217);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(92, 13);
            this.label28.TabIndex = 44;
            this.label28.Text = "Cover Page Data:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(19, 163);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(83, 13);
            this.label26.TabIndex = 42;
            this.label26.Text = "Fax Parameters:";
            // 
            // lblUserSource
            // 
            this.lblUserSource.AutoSize = true;
            this.lblUserSource.Location = new System.Drawing.Point(70, 54);
            this.lblUserSource.Name = "lblUserSource";
            this.lblUserSource.Size = new System.Drawing.Size(32, 13);
            this.lblUserSource.TabIndex = 41;
            this.lblUserSource.Text = "User:";
            // 
            // lblProductSource
            // 
            this.lblProductSource.AutoSize = true;
            this.lblProductSource.Location = new System.Drawing.Point(52, 109);
            this.lblProductSource.Name = "lblProductSource";
            this.lblProductSource.Size = new System.Drawing.Size(50, 13);
            this.lblProductSource.TabIndex = 43;
            this.lblProductSource.Text = "Fax Line:";
            // 
            // lblCoverPageParamSource
            // 
            this.lblCoverPageParamSource.AutoSize = true;
            this.lblCoverPageParamSource.Location = new System.Drawing.Point(36, 190);
            this.lblCoverPageParamSource.Name = "lblCoverPageParamSource";
            this.lblCoverPageParamSource.Size = new System.Drawing.Size(66, 13);
            this.lblCoverPageParamSource.TabIndex = 34;
            this.lblCoverPageParamSource.Text = "Cover Page:";
            // 
            // cmbFaxParametersSource
            // 
            this.cmbFaxParametersSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFaxParametersSource.FormattingEnabled = true;
            this.cmbFaxParametersSource.Location = new System.Drawing.Point(109, 160);
            this.cmbFaxParametersSource.Name = "cmbFaxParametersSource";
            this.cmbFaxParametersSource.Size = new System.Drawing.Size(267, 21);
            this.cmbFaxParametersSource.TabIndex = 21;
            // 
            // cmbProductMapField
            // 
            this.cmbProductMapField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductMapField.FormattingEnabled = true;
            this.cmbProductMapField.Location = new System.Drawing.Point(193, 133);
            this.cmbProductMapField.Name = "cmbProductMapField";
            this.cmbProductMapField.Size = new System.Drawing.Size(183, 21);
            this.cmbProductMapField.TabIndex = 25;
            // 
            // cmbPrireniaUserMapField
            // 
            this.cmbPrireniaUserMapField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrireniaUserMapField.FormattingEnabled = true;
            this.cmbPrireniaUserMapField.Location = new System.Drawing.Point(192, 79);
            this.cmbPrireniaUserMapField.Name = "cmbPrireniaUserMapField";
            this.cmbPrireniaUserMapField.Size = new System.Drawing.Size(184, 21);
            this.cmbPrireniaUserMapField.TabIndex = 24;
            // 
            // cmbProductSource
            // 
            this.cmbProductSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductSource.FormattingEnabled = true;
            this.cmbProductSource.Location = new System.Drawing.Point(108, 106);
            this.cmbProductSource.Name = "cmbProductSource";
            this.cmbProductSource.Size = new System.Drawing.Size(268, 21);
            this.cmbProductSource.TabIndex = 20;
            this.cmbProductSource.SelectedIndexChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // cmbCoversheetDataSource
            // 
            this.cmbCoversheetDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoversheetDataSource.FormattingEnabled = true;
            this.cmbCoversheetDataSource.Location = new System.Drawing.Point(108, 214);
            this.cmbCoversheetDataSource.Name = "cmbCoversheetDataSource";
            this.cmbCoversheetDataSource.Size = new System.Drawing.Size(268, 21);
            this.cmbCoversheetDataSource.TabIndex = 23;
            // 
            // cmbCoversheetSource
            // 
            this.cmbCoversheetSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoversheetSource.FormattingEnabled = true;
            this.cmbCoversheetSource.Location = new System.Drawing.Point(108, 187);
            this.cmbCoversheetSource.Name = "cmbCoversheetSource";
            this.cmbCoversheetSource.Size = new System.Drawing.Size(268, 21);
            this.cmbCoversheetSource.TabIndex = 22;
            // 
            // cmbPrireniaUserSource
            // 
            this.cmbPrireniaUserSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrireniaUserSource.FormattingEnabled = true;
            this.cmbPrireniaUserSource.Location = new System.Drawing.Point(108, 51);
            this.cmbPrireniaUserSource.Name = "cmbPrireniaUserSource";
            this.cmbPrireniaUserSource.Size = new System.Drawing.Size(268, 21);
            this.cmbPrireniaUserSource.TabIndex = 19;
            this.cmbPrireniaUserSource.SelectedIndexChanged += new System.EventHandler(this.UpdateEnabledControls);
            // 
            // pnlParseParamMaps
            // 
            this.pnlParseParamMaps.BackColor = System.Drawing.Color.White;
            this.pnlParseParamMaps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlParseParamMaps.Controls.Add(this.lblParseParamMappingsDescription);
            this.pnlParseParamMaps.Controls.Add(this.dgvParseParameterMappings);
            this.pnlParseParamMaps.Controls.Add(this.label33);
            this.pnlParseParamMaps.Controls.Add(this.pnlParseParamButtons);
            this.pnlParseParamMaps.Location = new System.Drawing.Point(910, 6);
            this.pnlParseParamMaps.Name = "pnlParseParamMaps";
            this.pnlParseParamMaps.Size = new System.Drawing.Size(367, 410);
            this.pnlParseParamMaps.TabIndex = 37;
            // 
            // lblParseParamMappingsDescription
            // 
            this.lblParseParamMappingsDescription.AutoSize = true;
            this.lblParseParamMappingsDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblParseParamMappingsDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParseParamMappingsDescription.Location = new System.Drawing.Point(17, 22);
            this.lblParseParamMappingsDescription.Name = "lblParseParamMappingsDescription";
            this.lblParseParamMappingsDescription.Size = new System.Drawing.Size(149, 13);
            this.lblParseParamMappingsDescription.TabIndex = 48;
            this.lblParseParamMappingsDescription.Text = "- FCL/FMI processor type only";
            // 
            // dgvParseParameterMappings
            // 
            this.dgvParseParameterMappings.AllowUserToAddRows = false;
            this.dgvParseParameterMappings.AllowUserToDeleteRows = false;
            this.dgvParseParameterMappings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvParseParameterMappings.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvParseParameterMappings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParseParameterMappings.Location = new System.Drawing.Point(3, 18);
            this.dgvParseParameterMappings.MultiSelect = false;
            this.dgvParseParameterMappings.Name = "dgvParseParameterMappings";
            this.dgvParseParameterMappings.ReadOnly = true;
            this.dgvParseParameterMappings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParseParameterMappings.Size = new System.Drawing.Size(358, 327);
            this.dgvParseParameterMappings.TabIndex = 38;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(4, 1);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(158, 13);
            this.label33.TabIndex = 47;
            this.label33.Text = "Parse Parameter Mappings";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightGray;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 32);
            this.btnSave.TabIndex = 26;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightGray;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(84, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 32);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel11.Controls.Add(this.btnSave);
            this.panel11.Controls.Add(this.btnCancel);
            this.panel11.Location = new System.Drawing.Point(9, 422);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(168, 44);
            this.panel11.TabIndex = 25;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 244);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(86, 13);
            this.label13.TabIndex = 49;
            this.label13.Text = "Feedback Email:";
            // 
            // cmbFeedbackEmailSource
            // 
            this.cmbFeedbackEmailSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeedbackEmailSource.FormattingEnabled = true;
            this.cmbFeedbackEmailSource.Location = new System.Drawing.Point(108, 241);
            this.cmbFeedbackEmailSource.Name = "cmbFeedbackEmailSource";
            this.cmbFeedbackEmailSource.Size = new System.Drawing.Size(267, 21);
            this.cmbFeedbackEmailSource.TabIndex = 48;
            // 
            // chkUseEmailFromAddrForFeedback
            // 
            this.chkUseEmailFromAddrForFeedback.AutoSize = true;
            this.chkUseEmailFromAddrForFeedback.Checked = true;
            this.chkUseEmailFromAddrForFeedback.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseEmailFromAddrForFeedback.Location = new System.Drawing.Point(108, 271);
            this.chkUseEmailFromAddrForFeedback.Name = "chkUseEmailFromAddrForFeedback";
            this.chkUseEmailFromAddrForFeedback.Size = new System.Drawing.Size(206, 17);
            this.chkUseEmailFromAddrForFeedback.TabIndex = 50;
            this.chkUseEmailFromAddrForFeedback.Text = "Use Email From Address for Feedback";
            this.chkUseEmailFromAddrForFeedback.UseVisualStyleBackColor = true;
            // 
            // frmDropFolderConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1281, 470);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.pnlParseParamMaps);
            this.Controls.Add(this.pnlSourceMappings);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlFailureDir);
            this.Controls.Add(this.pnlSuccessDir);
            this.Controls.Add(this.pnlDropDir);
            this.Controls.Add(this.pnlTempDir);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDropFolderConfig";
            this.Text = "Drop Folder Configuration";
            this.pnlTempDir.ResumeLayout(false);
            this.pnlTempDir.PerformLayout();
            this.pnlDropDir.ResumeLayout(false);
            this.pnlDropDir.PerformLayout();
            this.pnlSuccessDir.ResumeLayout(false);
            this.pnlSuccessDir.PerformLayout();
            this.pnlFailureDir.ResumeLayout(false);
            this.pnlFailureDir.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlParseParamButtons.ResumeLayout(false);
            this.pnlSourceMappings.ResumeLayout(false);
            this.pnlSourceMappings.PerformLayout();
            this.pnlParseParamMaps.ResumeLayout(false);
            this.pnlParseParamMaps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParseParameterMappings)).EndInit();
            this.panel11.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTempDir;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnTempFolderBrowse;
        private System.Windows.Forms.CheckBox chkTempFolderPurgeEnabled;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTempFolderPurgeInterval;
        private System.Windows.Forms.TextBox txtTempFolderPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlDropDir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDropFolderBrowse;
        private System.Windows.Forms.CheckBox chkDropFolderPurgeEnabled;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDropFolderPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlSuccessDir;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnSuccessFolderBrowse;
        private System.Windows.Forms.CheckBox chkSuccessFolderPurgeEnabled;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSuccessFolderPurgeInterval;
        private System.Windows.Forms.TextBox txtSuccessFolderPath;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlFailureDir;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnFailureFolderBrowse;
        private System.Windows.Forms.CheckBox chkFailureFolderPurgeEnabled;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtFailureFolderPurgeInterval;
        private System.Windows.Forms.TextBox txtFailureFolderPath;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.ComboBox cmbProcessorType;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkGetFaxResults;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtExecutionString;
        private System.Windows.Forms.Label lblFilePattern;
        private System.Windows.Forms.TextBox txtFilePattern;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlParseParamButtons;
        private System.Windows.Forms.Label lblFaxConfigName;
        private System.Windows.Forms.Panel pnlSourceMappings;
        private System.Windows.Forms.Label lblUserMapField;
        private System.Windows.Forms.Label lblProductMappedField;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblProductSource;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblUserSource;
        private System.Windows.Forms.Label lblCoverPageParamSource;
        private System.Windows.Forms.ComboBox cmbProductMapField;
        private System.Windows.Forms.ComboBox cmbPrireniaUserMapField;
        private System.Windows.Forms.ComboBox cmbProductSource;
        private System.Windows.Forms.ComboBox cmbCoversheetDataSource;
        private System.Windows.Forms.ComboBox cmbFaxParametersSource;
        private System.Windows.Forms.ComboBox cmbCoversheetSource;
        private System.Windows.Forms.ComboBox cmbPrireniaUserSource;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel pnlParseParamMaps;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnParseParameterAdd;
        private System.Windows.Forms.Button btnDeleteParseParameterMapping;
        private System.Windows.Forms.DataGridView dgvParseParameterMappings;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtFaxConfigName;
        private System.Windows.Forms.Button btnFaxConfigLookup;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TextBox txtDropFolderPurgeInterval;
        private System.Windows.Forms.Button btnParseParameterDefault;
        private System.Windows.Forms.Label lblSourceMappingsDescription;
        private System.Windows.Forms.Label lblParseParamMappingsDescription;
        private System.Windows.Forms.Label lblOutboundActions;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbFeedbackEmailSource;
        private System.Windows.Forms.CheckBox chkUseEmailFromAddrForFeedback;
    }
}
