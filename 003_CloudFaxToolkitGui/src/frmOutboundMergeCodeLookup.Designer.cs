namespace CloudFaxToolkit.Gui
{
    partial class frmOutboundMergeCodeLookup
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
            this.dgvMergeCodes = new System.Windows.Forms.DataGridView();
            this.colMergeCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMergeCodes)).BeginInit();
            this.pnlClose.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMergeCodes
            // 
            this.dgvMergeCodes.AllowUserToAddRows = false;
            this.dgvMergeCodes.AllowUserToDeleteRows = false;
            this.dgvMergeCodes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMergeCodes.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvMergeCodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMergeCodes.ReadOnly = true;
            this.dgvMergeCodes.RowHeadersVisible = false;
            this.dgvMergeCodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMergeCodes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMergeCode,
            this.colValue});
            this.dgvMergeCodes.Location = new System.Drawing.Point(12, 12);
            this.dgvMergeCodes.Name = "dgvMergeCodes";
            this.dgvMergeCodes.Size = new System.Drawing.Size(560, 300);
            this.dgvMergeCodes.TabIndex = 0;
            // 
            // colMergeCode
            // 
            this.colMergeCode.HeaderText = "Merge Code";
            this.colMergeCode.FillWeight = 40F;
            this.colMergeCode.Name = "colMergeCode";
            this.colMergeCode.ReadOnly = true;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Value";
            this.colValue.FillWeight = 60F;
            this.colValue.Name = "colValue";
            // 
            // pnlClose
            // 
            this.pnlClose.BackColor = System.Drawing.Color.White;
            this.pnlClose.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlClose.Controls.Add(this.btnClose);
            this.pnlClose.Location = new System.Drawing.Point(490, 318);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(82, 42);
            this.pnlClose.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightGray;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Location = new System.Drawing.Point(3, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 4;
            // 
            // frmOutboundMergeCodeLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(584, 372);
            this.Text = "Outbound Merge Codes";
            this.Controls.Add(this.dgvMergeCodes);
            this.Controls.Add(this.pnlClose);
            this.Name = "frmOutboundMergeCodeLookup";
            ((System.ComponentModel.ISupportInitialize)(this.dgvMergeCodes)).EndInit();
            this.pnlClose.ResumeLayout(false);
            this.pnlClose.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvMergeCodes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMergeCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.Button btnClose;
    }
}
