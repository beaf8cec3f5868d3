namespace CloudFaxToolkit.Gui.SyncAllowedSender
{
    partial class ctrlSyncGroups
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSyncGroups));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.btnEditGroup = new System.Windows.Forms.Button();
            this.btnDeleteGroup = new System.Windows.Forms.Button();
            this.pnlOlv = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.olv = new BrightIdeasSoftware.ObjectListView();
            this.olvColGroupName = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColDomainName = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColInActiveDir = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColProdName = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColUseFeedback = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColNote = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.ctx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bgWGroups = new System.ComponentModel.BackgroundWorker();
            this.pnlButtons.SuspendLayout();
            this.pnlOlv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olv)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.White;
            this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlButtons.Controls.Add(this.btnAddGroup);
            this.pnlButtons.Controls.Add(this.btnEditGroup);
            this.pnlButtons.Controls.Add(this.btnDeleteGroup);
            this.pnlButtons.Location = new System.Drawing.Point(392, 387);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(471, 45);
            this.pnlButtons.TabIndex = 4;
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.BackColor = System.Drawing.Color.White;
            this.btnAddGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddGroup.Location = new System.Drawing.Point(3, 4);
            this.btnAddGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(149, 34);
            this.btnAddGroup.TabIndex = 10;
            this.btnAddGroup.Text = "Add Group";
            this.btnAddGroup.UseVisualStyleBackColor = false;
            this.btnAddGroup.Click += new System.EventHandler(this.AddNewGroup);
            // 
            // btnEditGroup
            // 
            this.btnEditGroup.BackColor = System.Drawing.Color.White;
            this.btnEditGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditGroup.Location = new System.Drawing.Point(158, 4);
            this.btnEditGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditGroup.Name = "btnEditGroup";
            this.btnEditGroup.Size = new System.Drawing.Size(149, 34);
            this.btnEditGroup.TabIndex = 9;
            this.btnEditGroup.Text = "Edit Group";
            this.btnEditGroup.UseVisualStyleBackColor = false;
            this.btnEditGroup.Click += new System.EventHandler(this.EditSelectedGroup);
            // 
            // btnDeleteGroup
            // 
            this.btnDeleteGroup.BackColor = System.Drawing.Color.White;
            this.btnDeleteGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDeleteGroup.Location = new System.Drawing.Point(313, 4);
            this.btnDeleteGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDeleteGroup.Name = "btnDeleteGroup";
            this.btnDeleteGroup.Size = new System.Drawing.Size(149, 34);
            this.btnDeleteGroup.TabIndex = 8;
            this.btnDeleteGroup.Text = "Delete Group";
            this.btnDeleteGroup.UseVisualStyleBackColor = false;
            this.btnDeleteGroup.Click += new System.EventHandler(this.DeleteSelectedGroup);
            // 
            // pnlOlv
            // 
            this.pnlOlv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOlv.BackColor = System.Drawing.Color.White;
            this.pnlOlv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlOlv.Controls.Add(this.label1);
            this.pnlOlv.Controls.Add(this.olv);
            this.pnlOlv.Location = new System.Drawing.Point(0, 0);
            this.pnlOlv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlOlv.Name = "pnlOlv";
            this.pnlOlv.Size = new System.Drawing.Size(863, 385);
            this.pnlOlv.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(853, 33);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // olv
            // 
            this.olv.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.olv.AllColumns.Add(this.olvColGroupName);
            this.olv.AllColumns.Add(this.olvColDomainName);
            this.olv.AllColumns.Add(this.olvColInActiveDir);
            this.olv.AllColumns.Add(this.olvColProdName);
            this.olv.AllColumns.Add(this.olvColUseFeedback);
            this.olv.AllColumns.Add(this.olvColNote);
            this.olv.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.olv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olv.BackColor = System.Drawing.SystemColors.Window;
            this.olv.CheckedAspectName = "";
            this.olv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColGroupName,
            this.olvColDomainName,
            this.olvColInActiveDir,
            this.olvColProdName,
            this.olvColUseFeedback,
            this.olvColNote});
            this.olv.EmptyListMsg = "No Active Groups";
            this.olv.FullRowSelect = true;
            this.olv.GridLines = true;
            this.olv.HeaderUsesThemes = true;
            this.olv.HideSelection = false;
            this.olv.Location = new System.Drawing.Point(3, 46);
            this.olv.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.olv.Name = "olv";
            this.olv.ShowImagesOnSubItems = true;
            this.olv.Size = new System.Drawing.Size(853, 335);
            this.olv.TabIndex = 0;
            this.olv.UseAlternatingBackColors = true;
            this.olv.UseCompatibleStateImageBehavior = false;
            this.olv.UseSubItemCheckBoxes = true;
            this.olv.View = System.Windows.Forms.View.Details;
            this.olv.DoubleClick += new System.EventHandler(this.olv_DoubleClick);
            this.olv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.olv_MouseDown);
            this.olv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.olv_MouseUp);
            // 
            // olvColGroupName
            // 
            this.olvColGroupName.AspectName = "GroupName";
            this.olvColGroupName.FillsFreeSpace = true;
            this.olvColGroupName.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColGroupName.IsEditable = false;
            this.olvColGroupName.Text = "Group Name";
            this.olvColGroupName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColGroupName.Width = 100;
            // 
            // olvColDomainName
            // 
            this.olvColDomainName.AspectName = "DomainName";
            this.olvColDomainName.Text = "Domain";
            // 
            // olvColInActiveDir
            // 
            this.olvColInActiveDir.AspectName = "InActiveDirectory";
            this.olvColInActiveDir.AspectToStringFormat = " ";
            this.olvColInActiveDir.AutoCompleteEditor = false;
            this.olvColInActiveDir.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColInActiveDir.CheckBoxes = true;
            this.olvColInActiveDir.HeaderCheckBoxDisabled = true;
            this.olvColInActiveDir.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.olvColInActiveDir.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColInActiveDir.IsEditable = false;
            this.olvColInActiveDir.Text = "Is Valid";
            this.olvColInActiveDir.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // olvColProdName
            // 
            this.olvColProdName.AspectName = "ProductName";
            this.olvColProdName.FillsFreeSpace = true;
            this.olvColProdName.Groupable = false;
            this.olvColProdName.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColProdName.IsEditable = false;
            this.olvColProdName.Text = "Fax Line";
            this.olvColProdName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColProdName.Width = 100;
            // 
            // olvColUseFeedback
            // 
            this.olvColUseFeedback.AspectName = "UseFeedback";
            this.olvColUseFeedback.AutoCompleteEditor = false;
            this.olvColUseFeedback.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColUseFeedback.CheckBoxes = true;
            this.olvColUseFeedback.HeaderCheckBoxDisabled = true;
            this.olvColUseFeedback.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.olvColUseFeedback.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColUseFeedback.Text = "Feedback";
            this.olvColUseFeedback.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColUseFeedback.Width = 75;
            // 
            // olvColNote
            // 
            this.olvColNote.AspectName = "Note";
            this.olvColNote.FillsFreeSpace = true;
            this.olvColNote.Groupable = false;
            this.olvColNote.Hideable = false;
            this.olvColNote.Text = "Note";
            this.olvColNote.Width = 100;
            // 
            // ctx
            // 
            this.ctx.Name = "ctx";
            this.ctx.Size = new System.Drawing.Size(61, 4);
            this.ctx.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctx_ItemClicked);
            // 
            // bgWGroups
            // 
            this.bgWGroups.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWGroups_DoWork);
            this.bgWGroups.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWGroups_RunWorkerCompleted);
            // 
            // ctrlSyncGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlOlv);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlSyncGroups";
            this.Size = new System.Drawing.Size(863, 432);
            this.pnlButtons.ResumeLayout(false);
            this.pnlOlv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.olv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlOlv;
        private BrightIdeasSoftware.ObjectListView olv;
        private BrightIdeasSoftware.OLVColumn olvColGroupName;
        private BrightIdeasSoftware.OLVColumn olvColInActiveDir;
        private BrightIdeasSoftware.OLVColumn olvColProdName;
        private System.ComponentModel.BackgroundWorker bgWGroups;
        private System.Windows.Forms.ContextMenuStrip ctx;
        private BrightIdeasSoftware.OLVColumn olvColNote;
        private BrightIdeasSoftware.OLVColumn olvColUseFeedback;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddGroup;
        private System.Windows.Forms.Button btnEditGroup;
        private System.Windows.Forms.Button btnDeleteGroup;
        private BrightIdeasSoftware.OLVColumn olvColDomainName;
    }
}
