namespace CloudFaxToolkit.Setup
{
    partial class ctrl_WizardTypeSelect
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
            this.label1 = new System.Windows.Forms.Label();
            this.lblFound = new System.Windows.Forms.Label();
            this.rdoInstall = new System.Windows.Forms.RadioButton();
            this.rdoUpdate = new System.Windows.Forms.RadioButton();
            this.rdoUnInstall = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(28, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Setup Type";
            // 
            // lblFound
            // 
            this.lblFound.Location = new System.Drawing.Point(29, 60);
            this.lblFound.Name = "lblFound";
            this.lblFound.Size = new System.Drawing.Size(503, 23);
            this.lblFound.TabIndex = 3;
            this.lblFound.Text = "Existing installations found: 0";
            // 
            // rdoInstall
            // 
            this.rdoInstall.Location = new System.Drawing.Point(65, 100);
            this.rdoInstall.Name = "rdoInstall";
            this.rdoInstall.Size = new System.Drawing.Size(450, 30);
            this.rdoInstall.TabIndex = 4;
            this.rdoInstall.Text = "Install - Install the CFT Client Tools and/or the CFT Service into a new folder.";
            this.rdoInstall.UseVisualStyleBackColor = true;
            this.rdoInstall.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoUpdate
            // 
            this.rdoUpdate.Location = new System.Drawing.Point(65, 140);
            this.rdoUpdate.Name = "rdoUpdate";
            this.rdoUpdate.Size = new System.Drawing.Size(450, 30);
            this.rdoUpdate.TabIndex = 5;
            this.rdoUpdate.Text = "Update - Update or repair an existing installation and its database.";
            this.rdoUpdate.UseVisualStyleBackColor = true;
            this.rdoUpdate.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoUnInstall
            // 
            this.rdoUnInstall.Location = new System.Drawing.Point(65, 180);
            this.rdoUnInstall.Name = "rdoUnInstall";
            this.rdoUnInstall.Size = new System.Drawing.Size(450, 30);
            this.rdoUnInstall.TabIndex = 6;
            this.rdoUnInstall.Text = "UnInstall - Remove an existing installation.  Databases are left in place.";
            this.rdoUnInstall.UseVisualStyleBackColor = true;
            this.rdoUnInstall.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // ctrl_WizardTypeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdoUnInstall);
            this.Controls.Add(this.rdoUpdate);
            this.Controls.Add(this.rdoInstall);
            this.Controls.Add(this.lblFound);
            this.Controls.Add(this.label1);
            this.Name = "ctrl_WizardTypeSelect";
            this.Size = new System.Drawing.Size(555, 285);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblFound;
        private System.Windows.Forms.RadioButton rdoInstall;
        private System.Windows.Forms.RadioButton rdoUpdate;
        private System.Windows.Forms.RadioButton rdoUnInstall;
    }
}
