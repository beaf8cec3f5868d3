using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.Setup
{
    partial class ctrl_SelectExistingInstall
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.lblDesc = new System.Windows.Forms.Label();
            this.olv = new BrightIdeasSoftware.ObjectListView();
            this.olvPath = new BrightIdeasSoftware.OLVColumn();
            this.olvServiceVersion = new BrightIdeasSoftware.OLVColumn();
            this.olvClientVersion = new BrightIdeasSoftware.OLVColumn();
            this.olvDatabaseVersion = new BrightIdeasSoftware.OLVColumn();
            this.olvInstallDate = new BrightIdeasSoftware.OLVColumn();
            ((System.ComponentModel.ISupportInitialize)(this.olv)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(32, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(285, 20);
            this.label5.TabIndex = 42;
            this.label5.Text = "Select an Existing CFT Installation";
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(400, 266);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(115, 34);
            this.cmdBrowse.TabIndex = 44;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(56, 49);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(503, 34);
            this.lblDesc.TabIndex = 45;
            this.lblDesc.Text = "Description";
            // 
            // olv
            // 
            this.olv.AllColumns.Add(this.olvPath);
            this.olv.AllColumns.Add(this.olvServiceVersion);
            this.olv.AllColumns.Add(this.olvClientVersion);
            this.olv.AllColumns.Add(this.olvDatabaseVersion);
            this.olv.AllColumns.Add(this.olvInstallDate);
            this.olv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvPath,
            this.olvServiceVersion,
            this.olvClientVersion,
            this.olvDatabaseVersion,
            this.olvInstallDate});
            this.olv.FullRowSelect = true;
            this.olv.HideSelection = false;
            this.olv.Location = new System.Drawing.Point(36, 93);
            this.olv.Name = "olv";
            this.olv.Size = new System.Drawing.Size(534, 141);
            this.olv.TabIndex = 46;
            this.olv.UseCompatibleStateImageBehavior = false;
            this.olv.View = System.Windows.Forms.View.Details;
            this.olv.SelectedIndexChanged += new System.EventHandler(this.olv_SelectedIndexChanged);
            this.olv.Click += new System.EventHandler(this.olv_Click);
            // 
            // olvPath
            // 
            this.olvPath.AspectName = "BasePath";
            this.olvPath.IsEditable = false;
            this.olvPath.Text = "Path";
            this.olvPath.Width = 150;
            // 
            // olvServiceVersion
            // 
            this.olvServiceVersion.AspectName = "ServiceVersionStr";
            this.olvServiceVersion.IsEditable = false;
            this.olvServiceVersion.Text = "Service Ver";
            this.olvServiceVersion.Width = 70;
            // 
            // olvClientVersion
            // 
            this.olvClientVersion.AspectName = "ClientVersionStr";
            this.olvClientVersion.IsEditable = false;
            this.olvClientVersion.Text = "Client Ver";
            this.olvClientVersion.Width = 70;
            // 
            // olvDatabaseVersion
            // 
            this.olvDatabaseVersion.AspectName = "DatabaseVersionStr";
            this.olvDatabaseVersion.IsEditable = false;
            this.olvDatabaseVersion.Text = "Db Ver";
            this.olvDatabaseVersion.Width = 70;
            // 
            // olvInstallDate
            // 
            this.olvInstallDate.AspectName = "";
            this.olvInstallDate.AspectToStringFormat = "";
            this.olvInstallDate.IsEditable = false;
            this.olvInstallDate.Text = "Install UTC";
            this.olvInstallDate.Width = 130;
            // 
            // ctrl_SelectExistingInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.olv);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.label5);
            this.Name = "ctrl_SelectExistingInstall";
            this.Size = new System.Drawing.Size(653, 332);
            ((System.ComponentModel.ISupportInitialize)(this.olv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Label lblDesc;
        private BrightIdeasSoftware.ObjectListView olv;
        private BrightIdeasSoftware.OLVColumn olvPath;
        private BrightIdeasSoftware.OLVColumn olvServiceVersion;
        private BrightIdeasSoftware.OLVColumn olvClientVersion;
        private BrightIdeasSoftware.OLVColumn olvDatabaseVersion;
        private BrightIdeasSoftware.OLVColumn olvInstallDate;

    }
}
