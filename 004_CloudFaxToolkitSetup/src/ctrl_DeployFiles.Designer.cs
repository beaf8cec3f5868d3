namespace CloudFaxToolkit.Setup
{
	partial class ctrl_DeployFiles
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TextBox txtStatus;
		private System.ComponentModel.BackgroundWorker bkworker;
		private System.Windows.Forms.Button cmdStart;
		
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
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.bkworker = new System.ComponentModel.BackgroundWorker();
			this.cmdStart = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtStatus
			// 
			this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtStatus.Cursor = System.Windows.Forms.Cursors.Default;
			this.txtStatus.Location = new System.Drawing.Point(45, 146);
			this.txtStatus.Multiline = true;
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtStatus.Size = new System.Drawing.Size(445, 137);
			this.txtStatus.TabIndex = 0;
			// 
			// bkworker
			// 
			this.bkworker.WorkerReportsProgress = true;
			this.bkworker.WorkerSupportsCancellation = true;
			this.bkworker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkworker_DoWork);
			this.bkworker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkworker_ProgressChanged);
			this.bkworker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkworker_RunWorkerCompleted);
			// 
			// cmdStart
			// 
			this.cmdStart.Location = new System.Drawing.Point(45, 87);
			this.cmdStart.Name = "cmdStart";
			this.cmdStart.Size = new System.Drawing.Size(90, 29);
			this.cmdStart.TabIndex = 8;
			this.cmdStart.Text = "Start";
			this.cmdStart.UseVisualStyleBackColor = true;
			this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(42, 130);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 9;
			this.label1.Text = "Status Log:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(24, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(203, 20);
			this.label5.TabIndex = 32;
			this.label5.Text = "Extract Executable Files";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(42, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(503, 23);
			this.label2.TabIndex = 33;
			this.label2.Text = "Click Start to extract the executable files.  Hit Next when the process is compl" +
    "ete.";
			// 
			// ctrl_DeployFiles
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdStart);
			this.Controls.Add(this.txtStatus);
			this.Name = "ctrl_DeployFiles";
			this.Size = new System.Drawing.Size(534, 338);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
    }
}
