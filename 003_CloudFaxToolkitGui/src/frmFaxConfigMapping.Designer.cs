namespace CloudFaxToolkit.Gui
{
    partial class frmFaxConfigMapping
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
            this.pnlMapping = new System.Windows.Forms.Panel();
            this.lblMappingValue = new System.Windows.Forms.Label();
            this.txtMappingValue = new System.Windows.Forms.TextBox();
            this.lblFaxConfig = new System.Windows.Forms.Label();
            this.txtFaxConfigDescription = new System.Windows.Forms.TextBox();
            this.btnFaxConfigLookup = new System.Windows.Forms.Button();
            this.pnlSaveCancel = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMapping.SuspendLayout();
            this.pnlSaveCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMapping
            // 
            this.pnlMapping.BackColor = System.Drawing.Color.White;
            this.pnlMapping.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMapping.Controls.Add(this.lblMappingValue);
            this.pnlMapping.Controls.Add(this.txtMappingValue);
            this.pnlMapping.Controls.Add(this.lblFaxConfig);
            this.pnlMapping.Controls.Add(this.txtFaxConfigDescription);
            this.pnlMapping.Controls.Add(this.btnFaxConfigLookup);
            this.pnlMapping.Location = new System.Drawing.Point(12, 12);
            this.pnlMapping.Name = "pnlMapping";
            this.pnlMapping.Size = new System.Drawing.Size(420, 82);
            this.pnlMapping.TabIndex = 0;
            // 
            // lblMappingValue
            // 
            this.lblMappingValue.AutoSize = true;
            this.lblMappingValue.Text = "Mapping Value:";
            this.lblMappingValue.Location = new System.Drawing.Point(10, 15);
            this.lblMappingValue.Name = "lblMappingValue";
            this.lblMappingValue.TabIndex = 1;
            // 
            // txtMappingValue
            // 
            this.txtMappingValue.Location = new System.Drawing.Point(130, 12);
            this.txtMappingValue.Name = "txtMappingValue";
            this.txtMappingValue.Size = new System.Drawing.Size(270, 20);
            this.txtMappingValue.TabIndex = 2;
            // 
            // lblFaxConfig
            // 
            this.lblFaxConfig.AutoSize = true;
            this.lblFaxConfig.Text = "Fax Config Name:";
            this.lblFaxConfig.Location = new System.Drawing.Point(10, 45);
            this.lblFaxConfig.Name = "lblFaxConfig";
            this.lblFaxConfig.TabIndex = 3;
            // 
            // txtFaxConfigDescription
            // 
            this.txtFaxConfigDescription.ReadOnly = true;
            this.txtFaxConfigDescription.Location = new System.Drawing.Point(130, 42);
            this.txtFaxConfigDescription.Name = "txtFaxConfigDescription";
            this.txtFaxConfigDescription.Size = new System.Drawing.Size(186, 20);
            this.txtFaxConfigDescription.TabIndex = 4;
            // 
            // btnFaxConfigLookup
            // 
            this.btnFaxConfigLookup.BackColor = System.Drawing.Color.LightGray;
            this.btnFaxConfigLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaxConfigLookup.Text = "Select";
            this.btnFaxConfigLookup.UseVisualStyleBackColor = false;
            this.btnFaxConfigLookup.Click += new System.EventHandler(this.btnFaxConfigLookup_Click);
            this.btnFaxConfigLookup.Location = new System.Drawing.Point(322, 41);
            this.btnFaxConfigLookup.Name = "btnFaxConfigLookup";
            this.btnFaxConfigLookup.Size = new System.Drawing.Size(78, 23);
            this.btnFaxConfigLookup.TabIndex = 5;
            // 
            // pnlSaveCancel
            // 
            this.pnlSaveCancel.BackColor = System.Drawing.Color.White;
            this.pnlSaveCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSaveCancel.Controls.Add(this.btnSave);
            this.pnlSaveCancel.Controls.Add(this.btnCancel);
            this.pnlSaveCancel.Location = new System.Drawing.Point(268, 100);
            this.pnlSaveCancel.Name = "pnlSaveCancel";
            this.pnlSaveCancel.Size = new System.Drawing.Size(164, 42);
            this.pnlSaveCancel.TabIndex = 6;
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
            this.btnSave.TabIndex = 7;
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
            this.btnCancel.TabIndex = 8;
            // 
            // frmFaxConfigMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(444, 154);
            this.Text = "Fax Configuration Mapping";
            this.Controls.Add(this.pnlMapping);
            this.Controls.Add(this.pnlSaveCancel);
            this.Name = "frmFaxConfigMapping";
            this.pnlMapping.ResumeLayout(false);
            this.pnlMapping.PerformLayout();
            this.pnlSaveCancel.ResumeLayout(false);
            this.pnlSaveCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlMapping;
        private System.Windows.Forms.Label lblMappingValue;
        private System.Windows.Forms.TextBox txtMappingValue;
        private System.Windows.Forms.Label lblFaxConfig;
        private System.Windows.Forms.TextBox txtFaxConfigDescription;
        private System.Windows.Forms.Button btnFaxConfigLookup;
        private System.Windows.Forms.Panel pnlSaveCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
