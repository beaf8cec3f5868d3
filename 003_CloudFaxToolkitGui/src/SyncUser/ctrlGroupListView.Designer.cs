namespace CloudFaxToolkit.Gui.SyncUser
{
    partial class ctrlGroupListView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlGroupListView));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.btnEditGroup = new System.Windows.Forms.Button();
            this.btnDeleteGroup = new System.Windows.Forms.Button();
            this.btnRefreshGroups = new System.Windows.Forms.Button();
            this.pnlOlv = new System.Windows.Forms.Panel();
            this.olvGroupList = new BrightIdeasSoftware.ObjectListView();
            this.olvGroupName = new BrightIdeasSoftware.OLVColumn();
            this.olvDomainName = new BrightIdeasSoftware.OLVColumn();
            this.olvADGroup = new BrightIdeasSoftware.OLVColumn();
            this.olvEntityName = new BrightIdeasSoftware.OLVColumn();
            this.olvType = new BrightIdeasSoftware.OLVColumn();
            this.olvACLPermission = new BrightIdeasSoftware.OLVColumn();
            this.olvSSOEnabled = new BrightIdeasSoftware.OLVColumn();
            this.ctxGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.bgWGroups = new System.ComponentModel.BackgroundWorker();
            this.labelInboundRoutingPerms = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlButtons.SuspendLayout();
            this.pnlOlv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvGroupList)).BeginInit();
            this.ctxGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Controls.Add(this.btnAddGroup);
            this.pnlButtons.Controls.Add(this.btnEditGroup);
            this.pnlButtons.Controls.Add(this.btnDeleteGroup);
            this.pnlButtons.Controls.Add(this.btnRefreshGroups);
            this.pnlButtons.Location = new System.Drawing.Point(0, 391);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(863, 34);
            this.pnlButtons.TabIndex = 4;
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.BackColor = System.Drawing.Color.LightGray;
            this.btnAddGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddGroup.Location = new System.Drawing.Point(365, 0);
            this.btnAddGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(120, 32);
            this.btnAddGroup.TabIndex = 6;
            this.btnAddGroup.Text = "Add Group";
            this.btnAddGroup.UseVisualStyleBackColor = false;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // btnEditGroup
            // 
            this.btnEditGroup.BackColor = System.Drawing.Color.LightGray;
            this.btnEditGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditGroup.Location = new System.Drawing.Point(491, 0);
            this.btnEditGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditGroup.Name = "btnEditGroup";
            this.btnEditGroup.Size = new System.Drawing.Size(120, 32);
            this.btnEditGroup.TabIndex = 5;
            this.btnEditGroup.Text = "Edit Group";
            this.btnEditGroup.UseVisualStyleBackColor = false;
            this.btnEditGroup.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDeleteGroup
            // 
            this.btnDeleteGroup.BackColor = System.Drawing.Color.LightGray;
            this.btnDeleteGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDeleteGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteGroup.Location = new System.Drawing.Point(617, 0);
            this.btnDeleteGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDeleteGroup.Name = "btnDeleteGroup";
            this.btnDeleteGroup.Size = new System.Drawing.Size(120, 32);
            this.btnDeleteGroup.TabIndex = 4;
            this.btnDeleteGroup.Text = "Delete Group";
            this.btnDeleteGroup.UseVisualStyleBackColor = false;
            this.btnDeleteGroup.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRefreshGroups
            // 
            this.btnRefreshGroups.BackColor = System.Drawing.Color.LightGray;
            this.btnRefreshGroups.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRefreshGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshGroups.Location = new System.Drawing.Point(743, 0);
            this.btnRefreshGroups.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshGroups.Name = "btnRefreshGroups";
            this.btnRefreshGroups.Size = new System.Drawing.Size(120, 32);
            this.btnRefreshGroups.TabIndex = 2;
            this.btnRefreshGroups.Text = "Refresh Groups";
            this.btnRefreshGroups.UseVisualStyleBackColor = false;
            this.btnRefreshGroups.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pnlOlv
            // 
            this.pnlOlv.BackColor = System.Drawing.Color.White;
            this.pnlOlv.Controls.Add(this.labelInboundRoutingPerms);
            this.pnlOlv.Controls.Add(this.label2);
            this.pnlOlv.Controls.Add(this.olvGroupList);
            this.pnlOlv.Controls.Add(this.pnlButtons);
            this.pnlOlv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOlv.Location = new System.Drawing.Point(0, 0);
            this.pnlOlv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlOlv.Name = "pnlOlv";
            this.pnlOlv.Size = new System.Drawing.Size(863, 425);
            this.pnlOlv.TabIndex = 5;
            // 
            // olvGroupList
            // 
            this.olvGroupList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.olvGroupList.AllColumns.Add(this.olvGroupName);
            this.olvGroupList.AllColumns.Add(this.olvDomainName);
            this.olvGroupList.AllColumns.Add(this.olvADGroup);
            this.olvGroupList.AllColumns.Add(this.olvEntityName);
            this.olvGroupList.AllColumns.Add(this.olvType);
            this.olvGroupList.AllColumns.Add(this.olvACLPermission);
            this.olvGroupList.AllColumns.Add(this.olvSSOEnabled);
            this.olvGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olvGroupList.CheckedAspectName = "";
            this.olvGroupList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvGroupName,
            this.olvDomainName,
            this.olvADGroup,
            this.olvEntityName,
            this.olvType,
            this.olvACLPermission,
            this.olvSSOEnabled});
            this.olvGroupList.ContextMenuStrip = this.ctxGroups;
            this.olvGroupList.EmptyListMsg = "No Active Groups";
            this.olvGroupList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.olvGroupList.FullRowSelect = true;
            this.olvGroupList.GridLines = true;
            this.olvGroupList.HideSelection = false;
            this.olvGroupList.Location = new System.Drawing.Point(0, 64);
            this.olvGroupList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.olvGroupList.Name = "olvGroupList";
            this.olvGroupList.ShowImagesOnSubItems = true;
            this.olvGroupList.Size = new System.Drawing.Size(863, 324);
            this.olvGroupList.TabIndex = 0;
            this.olvGroupList.UseCompatibleStateImageBehavior = false;
            this.olvGroupList.UseSubItemCheckBoxes = true;
            this.olvGroupList.View = System.Windows.Forms.View.Details;
            this.olvGroupList.SelectionChanged += new System.EventHandler(this.olvGroupList_SelectionChanged);
            this.olvGroupList.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // olvGroupName
            // 
            this.olvGroupName.AspectName = "GroupName";
            this.olvGroupName.FillsFreeSpace = true;
            this.olvGroupName.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvGroupName.IsEditable = false;
            this.olvGroupName.Text = "Group Name";
            this.olvGroupName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvGroupName.Width = 100;
            // 
            // olvDomainName
            // 
            this.olvDomainName.AspectName = "DomainName";
            this.olvDomainName.Text = "Domain";
            // 
            // olvADGroup
            // 
            this.olvADGroup.AspectName = "InActiveDirectory";
            this.olvADGroup.AspectToStringFormat = " ";
            this.olvADGroup.CheckBoxes = true;
            this.olvADGroup.HeaderCheckBoxDisabled = true;
            this.olvADGroup.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.olvADGroup.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvADGroup.IsEditable = false;
            this.olvADGroup.Text = "In Active Directory";
            this.olvADGroup.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvADGroup.Width = 105;
            // 
            // olvEntityName
            // 
            this.olvEntityName.AspectName = "EntityName";
            this.olvEntityName.FillsFreeSpace = true;
            this.olvEntityName.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvEntityName.IsEditable = false;
            this.olvEntityName.Text = "Entity Name";
            this.olvEntityName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvEntityName.Width = 100;
            // 
            // olvType
            // 
            this.olvType.AspectName = "Type";
            this.olvType.AspectToStringFormat = "";
            this.olvType.FillsFreeSpace = true;
            this.olvType.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvType.IsEditable = false;
            this.olvType.Text = "Type";
            this.olvType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvType.Width = 80;
            // 
            // olvACLPermission
            // 
            this.olvACLPermission.AspectName = "Permission";
            this.olvACLPermission.FillsFreeSpace = true;
            this.olvACLPermission.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvACLPermission.IsEditable = false;
            this.olvACLPermission.Text = "Permission";
            this.olvACLPermission.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvACLPermission.Width = 150;
            // 
            // olvSSOEnabled
            // 
            this.olvSSOEnabled.AspectName = "SSOEnabled";
            this.olvSSOEnabled.AspectToStringFormat = " ";
            this.olvSSOEnabled.CheckBoxes = true;
            this.olvSSOEnabled.HeaderCheckBoxDisabled = true;
            this.olvSSOEnabled.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.olvSSOEnabled.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvSSOEnabled.IsEditable = false;
            this.olvSSOEnabled.Text = "SSO Enabled";
            this.olvSSOEnabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvSSOEnabled.Width = 105;
            // 
            // ctxGroups
            // 
            this.ctxGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddGroup,
            this.tsmEditGroup,
            this.tsmDeleteGroup});
            this.ctxGroups.Name = "ctxDropFolders";
            this.ctxGroups.Size = new System.Drawing.Size(144, 70);
            this.ctxGroups.Opening += new System.ComponentModel.CancelEventHandler(this.ctxGroups_Opening);
            // 
            // tsmAddGroup
            // 
            this.tsmAddGroup.Name = "tsmAddGroup";
            this.tsmAddGroup.Size = new System.Drawing.Size(143, 22);
            this.tsmAddGroup.Text = "Add Group";
            this.tsmAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // tsmEditGroup
            // 
            this.tsmEditGroup.Name = "tsmEditGroup";
            this.tsmEditGroup.Size = new System.Drawing.Size(143, 22);
            this.tsmEditGroup.Text = "Edit Group";
            this.tsmEditGroup.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // tsmDeleteGroup
            // 
            this.tsmDeleteGroup.Name = "tsmDeleteGroup";
            this.tsmDeleteGroup.Size = new System.Drawing.Size(143, 22);
            this.tsmDeleteGroup.Text = "Delete Group";
            this.tsmDeleteGroup.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // bgWGroups
            // 
            this.bgWGroups.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWGroups_DoWork);
            this.bgWGroups.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWGroups_RunWorkerCompleted);
            // 
            // labelInboundRoutingPerms
            // 
            this.labelInboundRoutingPerms.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.labelInboundRoutingPerms.Location = new System.Drawing.Point(19, 16);
            this.labelInboundRoutingPerms.Name = "labelInboundRoutingPerms";
            this.labelInboundRoutingPerms.Size = new System.Drawing.Size(796, 42);
            this.labelInboundRoutingPerms.TabIndex = 36;
            this.labelInboundRoutingPerms.Text = resources.GetString("labelInboundRoutingPerms.Text");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(232, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Active Directory Group Permission Sync";
            // 
            // ctrlGroupListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOlv);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlGroupListView";
            this.Size = new System.Drawing.Size(863, 425);
            this.pnlButtons.ResumeLayout(false);
            this.pnlOlv.ResumeLayout(false);
            this.pnlOlv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvGroupList)).EndInit();
            this.ctxGroups.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnAddGroup;
        private System.Windows.Forms.Button btnEditGroup;
        private System.Windows.Forms.Button btnDeleteGroup;
        private System.Windows.Forms.Button btnRefreshGroups;
        private System.Windows.Forms.Panel pnlOlv;
        private BrightIdeasSoftware.ObjectListView olvGroupList;
        private BrightIdeasSoftware.OLVColumn olvGroupName;
        private BrightIdeasSoftware.OLVColumn olvADGroup;
        private BrightIdeasSoftware.OLVColumn olvEntityName;
        private BrightIdeasSoftware.OLVColumn olvType;
        private BrightIdeasSoftware.OLVColumn olvACLPermission;
        private BrightIdeasSoftware.OLVColumn olvSSOEnabled;
        private System.ComponentModel.BackgroundWorker bgWGroups;
        private System.Windows.Forms.ContextMenuStrip ctxGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmAddGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmEditGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteGroup;
        private BrightIdeasSoftware.OLVColumn olvDomainName;
        private System.Windows.Forms.Label labelInboundRoutingPerms;
        private System.Windows.Forms.Label label2;
    }
}
