namespace CloudFaxToolkit.Gui
{
    partial class frmAllowedSenderSync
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
            this.ctrlSyncGroups = new CloudFaxToolkit.Gui.SyncAllowedSender.ctrlSyncGroups();
            this.pnlSaveCancel = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlSaveCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlSyncGroups
            // 
            this.ctrlSyncGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlSyncGroups.Location = new System.Drawing.Point(12, 12);
            this.ctrlSyncGroups.Name = "ctrlSyncGroups";
            this.ctrlSyncGroups.Size = new System.Drawing.Size(866, 436);
            this.ctrlSyncGroups.TabIndex = 0;
            // 
            // pnlSaveCancel
            // 
            this.pnlSaveCancel.BackColor = System.Drawing.Color.White;
            this.pnlSaveCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSaveCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSaveCancel.Controls.Add(this.btnSave);
            this.pnlSaveCancel.Controls.Add(this.btnCancel);
            this.pnlSaveCancel.Location = new System.Drawing.Point(714, 456);
            this.pnlSaveCancel.Name = "pnlSaveCancel";
            this.pnlSaveCancel.Size = new System.Drawing.Size(164, 42);
            this.pnlSaveCancel.TabIndex = 1;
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
            this.btnSave.TabIndex = 2;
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
            this.btnCancel.TabIndex = 3;
            // 
            // frmAllowedSenderSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(890, 510);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AD Email Allowed Sender Sync Configuration";
            this.Controls.Add(this.ctrlSyncGroups);
            this.Controls.Add(this.pnlSaveCancel);
            this.Name = "frmAllowedSenderSync";
            this.pnlSaveCancel.ResumeLayout(false);
            this.pnlSaveCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CloudFaxToolkit.Gui.SyncAllowedSender.ctrlSyncGroups ctrlSyncGroups;
        private System.Windows.Forms.Panel pnlSaveCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
