/*
 * Runs a step-by-step check of the AD user sync setup on a worker thread and writes each step's
 * result, colored by outcome, into the rich text box. A Start click creates the thread, and the
 * thread runs StartValidation. StartValidation locks the results box, calls ValidateAdSync, then
 * unlocks the box and the button. ValidateAdSync stops at the first stage that fails: loading the
 * config, a missing config, no groups, config validation, fetching AD group members, user
 * validation, then login creation. Each stage's messages are shown through
 * OutputFuncResultMessages before its pass or fail line. Closing the form aborts a thread that is
 * still running.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CloudFaxToolkit.Gui.SyncUser
{
    public class frmAdSyncValidator : global::System.Windows.Forms.Form
    {
        private Button btnValidate;
        private Label lblConfigModulesDesc;
        private Panel panel1;
        private Button btnClose;
        private Label lblInboundConfigCredentials;
        private RichTextBox rtxtResults;
        /// <summary>
        /// Set by each Start click and read only by FormClosing; it stays null until the first
        /// click, so the close check must allow for null.
        /// </summary>
        private Thread _userSyncThread = null;
        private System.ComponentModel.IContainer components = null;

        public frmAdSyncValidator() {
            InitializeComponent();
        }
        private void btnValidate_Click(object sender, EventArgs e)
        {
            btnValidate.Enabled = false;
            // A new Thread is a foreground thread by default, so a run that is still going would
            // keep the process alive; FormClosing aborts it for that reason.
            _userSyncThread = new System.Threading.Thread(() => StartValidation());
            _userSyncThread.Start();

        }

        private void StartValidation()
        {
            // The Start button is disabled before the thread starts and the results box during the
            // run, so a second click cannot start another thread that writes into the same box.
            btnValidate.Invoke(new Action(() => rtxtResults.Enabled = false));

            ValidateAdSync();

            // Reached only after ValidateAdSync returns, early returns included; an exception
            // thrown inside it skips this and leaves the results box and Start button disabled.
            btnValidate.Invoke(new Action(() => { rtxtResults.Enabled = true; btnValidate.Enabled = true; }));
        }
        private void ValidateAdSync() {
            // Every UI change in this method goes through Invoke because it runs on the worker
            // thread. Invoke waits until the UI thread has made the change, so the lines appear in
            // the order they are called.
            rtxtResults.Invoke(new Action(() => rtxtResults.Text = ""));
            rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"Validation has started...")));

            UserSyncModuleConfig config = null;
            try
            {
                // An exception from the load ends the run here and shows its message in red. A
                // null result is a separate case, handled as a warning below.
                config = CloudFaxToolkit.Common.Controllers.DalController.UserSyncModuleConfigGet();
            }
            catch (Exception ex)
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Error retrieving configuration from database: {ex.Message}. Validation is Completed", Color.Red)));
                return;
            }
            if (config == null)
            {
                //No configuration found
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Warning: No AD User Sync Configuration found. Validation is Completed", Color.Orange)));
                return;
            }
            // A null group list and an empty one are treated alike, and both stop the run before
            // any configuration check.
            if (config.Groups == null || config.Groups.Count == 0)
            {
                //No groups configured
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Warning: No groups found in AD Sync Configuration to Sync. Validation is Completed", Color.Orange)));
                return;
            }

            //Validate configuration
            rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n\r\nValidating User Sync Configuration...")));

            // Each stage's messages are shown before its verdict line, so that "See above errors"
            // points at text that is already on screen.
            FuncResult<bool> syncConfigIsValid = Common.Controllers.UserSyncProcessController.AdSyncConfigurationIsValid(config);
            OutputFuncResultMessages(syncConfigIsValid.Messages);

            if (!syncConfigIsValid.Result)
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Error Validating User Sync Configuration: See above errors. Validation is completed.", Color.Red)));
                return;
            }
            else
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... User Sync Configuration is Valid.")));
            }

            // Retrieve/validate AD Users
            rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n\r\nRetrieving Active Directory Objects for AD Sync...")));

            // Cast converts each group to iAdGroup, and it throws if any group does not implement
            // that interface.
            var adObjects = ActiveDirectoryFunctions.GetAdGroupMembers(config.Groups.Cast<iAdGroup>().ToList());
            OutputFuncResultMessages(adObjects.Messages);

            // This stage and the login stage are judged by Success, while the two validity checks
            // are judged by their bool Result.
            if (!adObjects.Success)
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Error Retrieving Active Directory Objects: See above errors. Validation is completed.", Color.Red)));
                return;
            }
            else
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Active Directory Object Retrieval for AD Sync was successful")));
            }

            // Validate group users
            rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n\r\nValidating AD Users for AD Sync...")));

            // The member list fetched once above is reused here and again for login creation,
            // together with the same config.
            var adGroupsAreValid = CloudFaxToolkit.Common.Controllers.UserSyncProcessController.AdUsersAreValid(adObjects.Result, config);
            OutputFuncResultMessages(adGroupsAreValid.Messages);

            if (!adGroupsAreValid.Result)
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Error Validating AD Users: Check Alerts and logs for details. AD Sync Process Aborted.", Color.Red)));
                return;
            }
            else
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... AD Users are Valid")));
            }

            // Create Logins
            rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n\r\nCreating Logins from AD Users for AD Sync...")));
            var loginsResult = CloudFaxToolkit.Common.Controllers.UserSyncProcessController.CreateLoginsFromAdUsers(adObjects.Result, config);
            OutputFuncResultMessages(loginsResult.Messages);

            if (!loginsResult.Success)
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Error creating logins from AD Users: Check Alerts and logs for details. AD Sync Process Aborted.", Color.Red)));
                return;
            }
            else
            {
                rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n... Logins created from AD Users for AD Sync.")));
            }

            // Completed
            rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n\r\nValidation has completed successfully.", Color.Green)));
            
        }

        /// <summary>
        /// Messages are written in list order, indented under the current stage heading. Info uses
        /// the default color, Warning is orange, Error is red, and any other type is dropped
        /// without output.
        /// </summary>
        private void OutputFuncResultMessages(List<FuncMsg> Messages) {
            Messages.ForEach(i =>
            {
                switch (i.MsgType)
                {
                    case FuncMsg.FuncMsgType.Info:
                        // Each message costs one blocking Invoke round trip to the UI thread.
                        rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n     Info: {i.Msg}")));
                        break;
                    case FuncMsg.FuncMsgType.Warning:
                        rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n     Warning: {i.Msg}", Color.Orange)));
                        break;
                    case FuncMsg.FuncMsgType.Error:
                        rtxtResults.Invoke(new Action(() => rtxtResults.AppendText($"\r\n     Error: {i.Msg}", Color.Red)));
                        break;
                    default:
                        break;
                }
            });
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so leaving through this button also stops a validation
            // that is still running.
            this.Close();
        }

        private void frmAdSyncValidator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any thread still alive is aborted, whether it is running or blocked in a call.
            if (_userSyncThread != null && _userSyncThread.IsAlive)
            {
                _userSyncThread.Abort();
                // Join blocks until the aborted thread has ended, and only then does the form go
                // on closing.
                _userSyncThread.Join();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a bordered header panel whose label text comes from resources, Start
        /// at the top left, and the results box under a bold caption. Close sits at the bottom
        /// right. It also wires the two click handlers and the FormClosing handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdSyncValidator));
            this.btnValidate = new System.Windows.Forms.Button();
            this.lblConfigModulesDesc = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblInboundConfigCredentials = new System.Windows.Forms.Label();
            this.rtxtResults = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnValidate
            // 
            this.btnValidate.BackColor = System.Drawing.Color.LightGray;
            this.btnValidate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnValidate.Location = new System.Drawing.Point(12, 42);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(120, 32);
            this.btnValidate.TabIndex = 20;
            this.btnValidate.Text = "Start";
            this.btnValidate.UseVisualStyleBackColor = false;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // lblConfigModulesDesc
            // 
            this.lblConfigModulesDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblConfigModulesDesc.Location = new System.Drawing.Point(3, 0);
            this.lblConfigModulesDesc.Name = "lblConfigModulesDesc";
            this.lblConfigModulesDesc.Size = new System.Drawing.Size(1157, 29);
            this.lblConfigModulesDesc.TabIndex = 25;
            this.lblConfigModulesDesc.Text = resources.GetString("lblConfigModulesDesc.Text");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblConfigModulesDesc);
            this.panel1.Location = new System.Drawing.Point(12, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1170, 33);
            this.panel1.TabIndex = 26;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightGray;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.Location = new System.Drawing.Point(1062, 616);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 32);
            this.btnClose.TabIndex = 28;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblInboundConfigCredentials
            // 
            this.lblInboundConfigCredentials.AutoSize = true;
            this.lblInboundConfigCredentials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInboundConfigCredentials.Location = new System.Drawing.Point(12, 115);
            this.lblInboundConfigCredentials.Name = "lblInboundConfigCredentials";
            this.lblInboundConfigCredentials.Size = new System.Drawing.Size(113, 13);
            this.lblInboundConfigCredentials.TabIndex = 33;
            this.lblInboundConfigCredentials.Text = "Validation Results:";
            // 
            // rtxtResults
            // 
            this.rtxtResults.Location = new System.Drawing.Point(12, 131);
            this.rtxtResults.Name = "rtxtResults";
            this.rtxtResults.Size = new System.Drawing.Size(1170, 479);
            this.rtxtResults.TabIndex = 34;
            this.rtxtResults.Text = "";
            // 
            // frmAdSyncValidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 655);
            this.Controls.Add(this.rtxtResults);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.lblInboundConfigCredentials);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel1);
            this.Name = "frmAdSyncValidator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Validate AD Sync";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAdSyncValidator_FormClosing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
