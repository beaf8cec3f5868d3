namespace CloudFaxToolkit.Setup
{
    partial class ctrl_SelectInstallFolder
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBaseFolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdBase = new System.Windows.Forms.Button();
            this.cmdLog = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLogFolder = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNodeName = new System.Windows.Forms.TextBox();
            this.fldr = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(23, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(503, 23);
            this.label2.TabIndex = 9;
            this.label2.Text = "Please select the folder(s) for deployment of the CFT components.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "Install Location";
            // 
            // txtBaseFolder
            // 
            this.txtBaseFolder.Location = new System.Drawing.Point(40, 117);
            this.txtBaseFolder.Name = "txtBaseFolder";
            this.txtBaseFolder.Size = new System.Drawing.Size(455, 20);
            this.txtBaseFolder.TabIndex = 10;
            this.txtBaseFolder.TextChanged += new System.EventHandler(this.Any_TextChanged);
            this.txtBaseFolder.Leave += new System.EventHandler(this.Any_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(279, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Base Folder:  The CFT Components will be installed here. ";
            // 
            // cmdBase
            // 
            this.cmdBase.Location = new System.Drawing.Point(508, 107);
            this.cmdBase.Name = "cmdBase";
            this.cmdBase.Size = new System.Drawing.Size(32, 30);
            this.cmdBase.TabIndex = 13;
            this.cmdBase.Text = "...";
            this.cmdBase.UseVisualStyleBackColor = true;
            this.cmdBase.Click += new System.EventHandler(this.cmdBase_Click);
            // 
            // cmdLog
            // 
            this.cmdLog.Location = new System.Drawing.Point(508, 165);
            this.cmdLog.Name = "cmdLog";
            this.cmdLog.Size = new System.Drawing.Size(32, 30);
            this.cmdLog.TabIndex = 16;
            this.cmdLog.Text = "...";
            this.cmdLog.UseVisualStyleBackColor = true;
            this.cmdLog.Click += new System.EventHandler(this.cmdLog_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(218, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Log Folder:  The CFT log will be written here.";
            // 
            // txtLogFolder
            // 
            this.txtLogFolder.Location = new System.Drawing.Point(40, 175);
            this.txtLogFolder.Name = "txtLogFolder";
            this.txtLogFolder.Size = new System.Drawing.Size(455, 20);
            this.txtLogFolder.TabIndex = 14;
            this.txtLogFolder.TextChanged += new System.EventHandler(this.Any_TextChanged);
            this.txtLogFolder.Leave += new System.EventHandler(this.Any_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(292, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Node Name: In a multi-node installation, this is for log entries.";
            // 
            // txtNodeName
            // 
            this.txtNodeName.Location = new System.Drawing.Point(40, 232);
            this.txtNodeName.Name = "txtNodeName";
            this.txtNodeName.Size = new System.Drawing.Size(311, 20);
            this.txtNodeName.TabIndex = 17;
            this.txtNodeName.TextChanged += new System.EventHandler(this.Any_TextChanged);
            this.txtNodeName.Leave += new System.EventHandler(this.Any_Leave);
            // 
            // fldr
            // 
            this.fldr.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.fldr.SelectedPath = "c:\\";
            // 
            // ctrl_SelectInstallFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtNodeName);
            this.Controls.Add(this.cmdLog);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLogFolder);
            this.Controls.Add(this.cmdBase);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBaseFolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ctrlFolder_5";
            this.Size = new System.Drawing.Size(585, 332);
            this.Leave += new System.EventHandler(this.Any_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBaseFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdBase;
        private System.Windows.Forms.Button cmdLog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLogFolder;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNodeName;
        private System.Windows.Forms.FolderBrowserDialog fldr;
    }
}
