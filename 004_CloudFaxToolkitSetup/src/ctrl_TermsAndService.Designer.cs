using System;
using System.Text;

namespace CloudFaxToolkit.Setup
{
    partial class ctrl_TermsAndService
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_TermsAndService));
            this.label1 = new System.Windows.Forms.Label();
            this.rtbTerms = new System.Windows.Forms.RichTextBox();
            this.chkAccept = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(22, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "Terms and Conditions";
            // 
            // rtbTerms
            // 
            this.rtbTerms.BackColor = System.Drawing.SystemColors.Window;
            this.rtbTerms.Location = new System.Drawing.Point(26, 59);
            this.rtbTerms.Name = "rtbTerms";
            this.rtbTerms.ReadOnly = true;
            this.rtbTerms.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.rtbTerms.Size = new System.Drawing.Size(691, 250);
            this.rtbTerms.TabIndex = 14;
            this.rtbTerms.Text = resources.GetString("rtbTerms.Text");
            // 
            // chkAccept
            // 
            this.chkAccept.AutoSize = true;
            this.chkAccept.Location = new System.Drawing.Point(26, 325);
            this.chkAccept.Name = "chkAccept";
            this.chkAccept.Size = new System.Drawing.Size(191, 17);
            this.chkAccept.TabIndex = 15;
            this.chkAccept.Text = "I accept the Terms and Conditions.";
            this.chkAccept.UseVisualStyleBackColor = true;
            this.chkAccept.CheckedChanged += new System.EventHandler(this.chkAccept_CheckedChanged);
            // 
            // ctrl_TermsAndService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAccept);
            this.Controls.Add(this.rtbTerms);
            this.Controls.Add(this.label1);
            this.Name = "ctrl_TermsAndService";
            this.Size = new System.Drawing.Size(754, 362);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox rtbTerms;
        private System.Windows.Forms.CheckBox chkAccept;

    }
}
