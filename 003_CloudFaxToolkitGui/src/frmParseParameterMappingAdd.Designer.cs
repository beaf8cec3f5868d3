namespace CloudFaxToolkit.Gui
{
    partial class frmParseParameterMappingAdd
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
            this.lblCftParameter = new System.Windows.Forms.Label();
            this.cmbCftParameter = new System.Windows.Forms.ComboBox();
            this.lblParseParameter = new System.Windows.Forms.Label();
            this.txtParseParameter = new System.Windows.Forms.TextBox();
            this.pnlAddCancel = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMapping.SuspendLayout();
            this.pnlAddCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMapping
            // 
            this.pnlMapping.BackColor = System.Drawing.Color.White;
            this.pnlMapping.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMapping.Controls.Add(this.lblCftParameter);
            this.pnlMapping.Controls.Add(this.cmbCftParameter);
            this.pnlMapping.Controls.Add(this.lblParseParameter);
            this.pnlMapping.Controls.Add(this.txtParseParameter);
            this.pnlMapping.Location = new System.Drawing.Point(12, 12);
            this.pnlMapping.Name = "pnlMapping";
            this.pnlMapping.Size = new System.Drawing.Size(420, 82);
            this.pnlMapping.TabIndex = 0;
            // 
            // lblCftParameter
            // 
            this.lblCftParameter.AutoSize = true;
            this.lblCftParameter.Text = "CFT Parameter:";
            this.lblCftParameter.Location = new System.Drawing.Point(10, 15);
            this.lblCftParameter.Name = "lblCftParameter";
            this.lblCftParameter.TabIndex = 1;
            // 
            // cmbCftParameter
            // 
            this.cmbCftParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCftParameter.FormattingEnabled = true;
            this.cmbCftParameter.Location = new System.Drawing.Point(130, 12);
            this.cmbCftParameter.Name = "cmbCftParameter";
            this.cmbCftParameter.Size = new System.Drawing.Size(270, 21);
            this.cmbCftParameter.TabIndex = 2;
            // 
            // lblParseParameter
            // 
            this.lblParseParameter.AutoSize = true;
            this.lblParseParameter.Text = "Parse Parameter:";
            this.lblParseParameter.Location = new System.Drawing.Point(10, 45);
            this.lblParseParameter.Name = "lblParseParameter";
            this.lblParseParameter.TabIndex = 3;
            // 
            // txtParseParameter
            // 
            this.txtParseParameter.Location = new System.Drawing.Point(130, 42);
            this.txtParseParameter.Name = "txtParseParameter";
            this.txtParseParameter.Size = new System.Drawing.Size(270, 20);
            this.txtParseParameter.TabIndex = 4;
            // 
            // pnlAddCancel
            // 
            this.pnlAddCancel.BackColor = System.Drawing.Color.White;
            this.pnlAddCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlAddCancel.Controls.Add(this.btnAdd);
            this.pnlAddCancel.Controls.Add(this.btnCancel);
            this.pnlAddCancel.Location = new System.Drawing.Point(268, 100);
            this.pnlAddCancel.Name = "pnlAddCancel";
            this.pnlAddCancel.Size = new System.Drawing.Size(164, 42);
            this.pnlAddCancel.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 30);
            this.btnAdd.TabIndex = 6;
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
            this.btnCancel.TabIndex = 7;
            // 
            // frmParseParameterMappingAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(444, 154);
            this.Text = "Add Parse Parameter Mapping";
            this.Controls.Add(this.pnlMapping);
            this.Controls.Add(this.pnlAddCancel);
            this.Name = "frmParseParameterMappingAdd";
            this.pnlMapping.ResumeLayout(false);
            this.pnlMapping.PerformLayout();
            this.pnlAddCancel.ResumeLayout(false);
            this.pnlAddCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlMapping;
        private System.Windows.Forms.Label lblCftParameter;
        private System.Windows.Forms.ComboBox cmbCftParameter;
        private System.Windows.Forms.Label lblParseParameter;
        private System.Windows.Forms.TextBox txtParseParameter;
        private System.Windows.Forms.Panel pnlAddCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
    }
}
