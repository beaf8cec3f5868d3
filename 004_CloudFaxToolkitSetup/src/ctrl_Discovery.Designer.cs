using System.Windows.Forms;
using System.Drawing;


namespace CloudFaxToolkit.Setup
{
    partial class ctrl_Discovery : UserControl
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
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.bkw_Discovery = new System.ComponentModel.BackgroundWorker();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(26, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Existing Installations ";
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.Location = new System.Drawing.Point(30, 106);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(515, 144);
            this.txtStatus.TabIndex = 4;
            // 
            // bkw_Discovery
            // 
            this.bkw_Discovery.WorkerReportsProgress = true;
            this.bkw_Discovery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkw_Discovery_DoWork);
            this.bkw_Discovery.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkw_Discovery_ProgressChanged);
            this.bkw_Discovery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkw_Discovery_RunWorkerCompleted);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(42, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(503, 34);
            this.label4.TabIndex = 50;
            this.label4.Text = "Please wait while the software discovers the existing Cloud Fax Toolkit Enterpise " +
    "installations on this machine.";
            // 
            // ctrl_Discovery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.label1);
            this.Name = "ctrl_Discovery";
            this.Size = new System.Drawing.Size(588, 293);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStatus;
        private System.ComponentModel.BackgroundWorker bkw_Discovery;
        private Label label4;


    }
}
