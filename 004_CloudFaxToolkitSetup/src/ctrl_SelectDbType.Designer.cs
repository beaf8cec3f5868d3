namespace CloudFaxToolkit.Setup
{
    partial class ctrl_SelectDbType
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
            this.lblFile = new System.Windows.Forms.Label();
            this.lblSqlExisting = new System.Windows.Forms.Label();
            this.chkFile = new System.Windows.Forms.CheckBox();
            this.chkSqlExisting = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSqlNew = new System.Windows.Forms.Label();
            this.chkSqlNew = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(55, 102);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(512, 26);
            this.lblFile.TabIndex = 13;
            this.lblFile.Text = "File Database (SQLite) - This wizard will connect to an existing file database or create a new one.  The CFT Service and Client tools will then use this Database.  There are no external depndencies.";
            this.lblFile.Click += new System.EventHandler(this.lblFile_Click);
            // 
            // lblSqlExisting
            // 
            this.lblSqlExisting.Location = new System.Drawing.Point(55, 143);
            this.lblSqlExisting.Name = "lblSqlExisting";
            this.lblSqlExisting.Size = new System.Drawing.Size(512, 26);
            this.lblSqlExisting.TabIndex = 12;
            this.lblSqlExisting.Text = "MS SQL Server (Existing) - Connect to an existing SQL Server CFT database.  The Client tools and Service will use an existing database.  This option is used for Multi-Node HA service deployments.";
            this.lblSqlExisting.Click += new System.EventHandler(this.lblSqlExisting_Click);
            // 
            // chkFile
            // 
            this.chkFile.AutoSize = true;
            this.chkFile.Location = new System.Drawing.Point(34, 102);
            this.chkFile.Name = "chkFile";
            this.chkFile.Size = new System.Drawing.Size(15, 14);
            this.chkFile.TabIndex = 11;
            this.chkFile.UseVisualStyleBackColor = true;
            this.chkFile.CheckedChanged += new System.EventHandler(this.chkFile_CheckedChanged);
            // 
            // chkSqlExisting
            // 
            this.chkSqlExisting.AutoSize = true;
            this.chkSqlExisting.Location = new System.Drawing.Point(34, 143);
            this.chkSqlExisting.Name = "chkSqlExisting";
            this.chkSqlExisting.Size = new System.Drawing.Size(15, 14);
            this.chkSqlExisting.TabIndex = 10;
            this.chkSqlExisting.UseVisualStyleBackColor = true;
            this.chkSqlExisting.CheckedChanged += new System.EventHandler(this.chkSqlExisting_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(23, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(503, 23);
            this.label2.TabIndex = 9;
            this.label2.Text = "Please select your database deployment type.\r\n";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "Database Type";
            // 
            // lblSqlNew
            // 
            this.lblSqlNew.Location = new System.Drawing.Point(55, 185);
            this.lblSqlNew.Name = "lblSqlNew";
            this.lblSqlNew.Size = new System.Drawing.Size(512, 26);
            this.lblSqlNew.TabIndex = 14;
            this.lblSqlNew.Text = "MS SQL Server (New) - You will have to provide your own SQL server instance and an empty database.  This wizard will deploy CFT Tables and other database objects into that Database instance.";
            this.lblSqlNew.Click += new System.EventHandler(this.lblSqlNew_Click);
            // 
            // chkSqlNew
            // 
            this.chkSqlNew.AutoSize = true;
            this.chkSqlNew.Location = new System.Drawing.Point(34, 185);
            this.chkSqlNew.Name = "chkSqlNew";
            this.chkSqlNew.Size = new System.Drawing.Size(15, 14);
            this.chkSqlNew.TabIndex = 15;
            this.chkSqlNew.UseVisualStyleBackColor = true;
            this.chkSqlNew.CheckedChanged += new System.EventHandler(this.chkSqlNew_CheckedChanged);
            // 
            // ctrl_SelectDbType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSqlNew);
            this.Controls.Add(this.lblSqlNew);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.lblSqlExisting);
            this.Controls.Add(this.chkFile);
            this.Controls.Add(this.chkSqlExisting);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ctrl_06_DbType";
            this.Size = new System.Drawing.Size(603, 283);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label lblSqlExisting;
        private System.Windows.Forms.CheckBox chkFile;
        private System.Windows.Forms.CheckBox chkSqlExisting;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSqlNew;
        private System.Windows.Forms.CheckBox chkSqlNew;
    }
}
