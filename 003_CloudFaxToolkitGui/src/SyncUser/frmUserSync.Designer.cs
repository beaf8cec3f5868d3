namespace CloudFaxToolkit.Gui.SyncUser
{
    partial class frmUserSync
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserSync));
            this.st = new System.Windows.Forms.StatusStrip();
            this.stLblGetGroups = new System.Windows.Forms.ToolStripStatusLabel();
            this.stLblVerify = new System.Windows.Forms.ToolStripStatusLabel();
            this.stLblSync = new System.Windows.Forms.ToolStripStatusLabel();
            this.sb = new System.Windows.Forms.ToolStripStatusLabel();
            this.bgWGroups = new System.ComponentModel.BackgroundWorker();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.ctrlGroupListView = new ctrlGroupListView();
            this.ctrlUserSyncModuleSettings = new ctrlUserSyncModuleSettings();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlSaveCancel = new System.Windows.Forms.Panel();
            this.btnValidate = new System.Windows.Forms.Button();
            this.st.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlSaveCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // st
            // 
            this.st.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stLblGetGroups,
            this.stLblVerify,
            this.stLblSync,
            this.sb});
            this.st.Location = new System.Drawing.Point(5, 634);
            this.st.Name = "st";
            this.st.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.st.Size = new System.Drawing.Size(978, 22);
            this.st.TabIndex = 1;
            this.st.Text = "Status";
            // 
            // stLblGetGroups
            // 
            this.stLblGetGroups.Name = "stLblGetGroups";
            this.stLblGetGroups.Size = new System.Drawing.Size(0, 17);
            // 
            // stLblVerify
            // 
            this.stLblVerify.Name = "stLblVerify";
            this.stLblVerify.Size = new System.Drawing.Size(0, 17);
            // 
            // stLblSync
            // 
            this.stLblSync.Name = "stLblSync";
            this.stLblSync.Size = new System.Drawing.Size(0, 17);
            // 
            // sb
            // 
            this.sb.Name = "sb";
            this.sb.Size = new System.Drawing.Size(42, 17);
            this.sb.Text = "Status:";
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.ctrlGroupListView);
            this.pnlMain.Controls.Add(this.ctrlUserSyncModuleSettings);
            this.pnlMain.Location = new System.Drawing.Point(5, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(978, 588);
            this.pnlMain.TabIndex = 4;
            // 
            // ctrlGroupListView
            // 
            this.ctrlGroupListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlGroupListView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlGroupListView.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.ctrlGroupListView.Location = new System.Drawing.Point(0, 0);
            this.ctrlGroupListView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlGroupListView.Name = "ctrlGroupListView";
            this.ctrlGroupListView.Size = new System.Drawing.Size(978, 285);
            this.ctrlGroupListView.TabIndex = 3;
            // 
            // ctrlUserSyncModuleSettings
            // 
            this.ctrlUserSyncModuleSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlUserSyncModuleSettings.BackColor = System.Drawing.SystemColors.Control;
            this.ctrlUserSyncModuleSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlUserSyncModuleSettings.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.ctrlUserSyncModuleSettings.Location = new System.Drawing.Point(0, 282);
            this.ctrlUserSyncModuleSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlUserSyncModuleSettings.Name = "ctrlUserSyncModuleSettings";
            this.ctrlUserSyncModuleSettings.Size = new System.Drawing.Size(978, 305);
            this.ctrlUserSyncModuleSettings.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightGray;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(142, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 32);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightGray;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(276, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 32);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlSaveCancel
            // 
            this.pnlSaveCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSaveCancel.BackColor = System.Drawing.Color.White;
            this.pnlSaveCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSaveCancel.Controls.Add(this.btnValidate);
            this.pnlSaveCancel.Controls.Add(this.btnSave);
            this.pnlSaveCancel.Controls.Add(this.btnCancel);
            this.pnlSaveCancel.Location = new System.Drawing.Point(580, 588);
            this.pnlSaveCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSaveCancel.Name = "pnlSaveCancel";
            this.pnlSaveCancel.Padding = new System.Windows.Forms.Padding(5);
            this.pnlSaveCancel.Size = new System.Drawing.Size(403, 46);
            this.pnlSaveCancel.TabIndex = 3;
            // 
            // btnValidate
            // 
            this.btnValidate.BackColor = System.Drawing.Color.LightGray;
            this.btnValidate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnValidate.Location = new System.Drawing.Point(8, 5);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(120, 32);
            this.btnValidate.TabIndex = 19;
            this.btnValidate.Text = "Validate";
            this.btnValidate.UseVisualStyleBackColor = false;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // frmUserSync
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(988, 661);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlSaveCancel);
            this.Controls.Add(this.st);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(372, 197);
            this.Name = "frmUserSync";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "AD User Sync Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.st.ResumeLayout(false);
            this.st.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlSaveCancel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.BackgroundWorker bgWGroups;
        private System.Windows.Forms.StatusStrip st;
        private System.Windows.Forms.ToolStripStatusLabel stLblGetGroups;
        private System.Windows.Forms.ToolStripStatusLabel stLblVerify;
        private System.Windows.Forms.ToolStripStatusLabel stLblSync;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripStatusLabel sb;
        private ctrlGroupListView ctrlGroupListView;
        private ctrlUserSyncModuleSettings ctrlUserSyncModuleSettings;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlSaveCancel;
        private System.Windows.Forms.Button btnValidate;
    }
}
