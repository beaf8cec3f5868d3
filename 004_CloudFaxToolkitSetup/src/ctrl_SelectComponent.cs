 /*
  * Wizard page where the user picks the client tools, the service, or both. Both checkboxes share
  * one handler that copies their state into SetupInfo, refreshes the status text and asks the main
  * form to re-read the button properties. This is how Next turns on once at least one box is
  * ticked.
  */
 using System; 
 using System.Drawing; 
 using System.Windows.Forms; 
 
 namespace CloudFaxToolkit.Setup 
 { 
     public class ctrl_SelectComponent : UserControl, ISetupCtrl 
     { 
         private Label label2;
         private Label label1;
         private CheckBox chkClient;
         private CheckBox chkService;
         private Label lblClient;
         private Label lblService;
         /// <summary>
         /// Set by the first Init; later calls only reset the status text.
         /// </summary>
         private bool _initCalled = false; 
         private System.ComponentModel.IContainer components = null;
 
         public ctrl_SelectComponent() 
         { 
             InitializeComponent(); 
         } 
 
         public void Init() 
         { 
             // Runs before the guard so the prompt is restored on every call, not just the first.
             AppHelper.SetStatusText("Select Installation Type."); 
 
             if (_initCalled) 
                 return; 
 
             _initCalled = true; 
         } 
 
         public bool InitCalled { get { return _initCalled; } } 
         public bool CanLoad { get { return true; } } 
         public bool BtnNextVisible { get { return true; } } 
         /// <summary>
         /// Reads SetupInfo rather than the checkboxes, so the flags written by
         /// checkbox_CheckedChanged decide it.
         /// </summary>
         public bool BtnNextEnabled { get { return (SetupInfo.ClientInstall || SetupInfo.ServerInstall); } } 

         public bool BtnBackVisible { get { return true; } } 
         public bool BtnBackEnabled { get { return true; } } 
 
         public bool BtnNextClicked() 
         { 
             return true; 
         } 
 
         public bool BtnBackClicked() 
         { 
             return true; 
         } 
 
         /// <summary>
         /// Copies both boxes every time, so toggling one never leaves the other's flag stale.
         /// UpdateButtonState must follow the writes for Next to see them.
         /// </summary>
         private void checkbox_CheckedChanged(object sender, EventArgs e) 
         { 
             SetupInfo.ClientInstall = chkClient.Checked; 
             SetupInfo.ServerInstall = chkService.Checked; 
             SetStatus(); 
             AppHelper.UpdateButtonState(); 
         } 
 
         /// <summary>
         /// The four branches cover every combination of the two flags, so exactly one message is
         /// shown.
         /// </summary>
         private void SetStatus() 
         { 
             if (SetupInfo.ClientInstall && SetupInfo.ServerInstall) 
             { 
                 AppHelper.SetStatusText("Status: Both Client and Server Install Selected."); 
             } 
             else if (!SetupInfo.ClientInstall && !SetupInfo.ServerInstall) 
             { 
                 AppHelper.SetStatusText("Status: No Install Selected."); 
             } 
             else if (SetupInfo.ClientInstall && !SetupInfo.ServerInstall) 
             { 
                 AppHelper.SetStatusText("Status: Only Client Install Selected."); 
             } 
             else if (!SetupInfo.ClientInstall && SetupInfo.ServerInstall) 
             { 
                 AppHelper.SetStatusText("Status: Only Server Install Selected."); 
             } 
         } 
 
         /// <summary>
         /// Flipping Checked raises CheckedChanged, so a click on either description label goes
         /// through the same handler as a click on its box.
         /// </summary>
         private void lblService_Click(object sender, EventArgs e) 
         { 
             chkService.Checked = !chkService.Checked; 
         } 
 
         private void lblClient_Click(object sender, EventArgs e) 
         { 
             chkClient.Checked = !chkClient.Checked; 
         } 

         protected override void Dispose(bool disposing)
         {
             if (disposing && (components != null))
             {
                 components.Dispose();
             }
             base.Dispose(disposing);
         }

         private void InitializeComponent()
         {
             this.label2 = new Label();
             this.label1 = new Label();
             this.chkClient = new CheckBox();
             this.chkService = new CheckBox();
             this.lblClient = new Label();
             this.lblService = new Label();
             this.SuspendLayout();
             // 
             // label2
             // 
             this.label2.Location = new Point(29, 72);
             this.label2.Name = "label2";
             this.label2.Size = new Size(503, 33);
             this.label2.TabIndex = 3;
             this.label2.Text = "There are two sets of components included with CFT.  They are the CFT Client Tools and the CFT Service .  Depending on your use-case you can install either one or both sets of components.";
             // 
             // label1
             // 
             this.label1.AutoSize = true;
             this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
             this.label1.Location = new Point(28, 25);
             this.label1.Name = "label1";
             this.label1.Size = new Size(101, 20);
             this.label1.TabIndex = 2;
             this.label1.Text = "Install Type";
             // 
             // chkClient
             // 
             this.chkClient.AutoSize = true;
             this.chkClient.Location = new Point(65, 130);
             this.chkClient.Name = "chkClient";
             this.chkClient.Size = new Size(15, 14);
             this.chkClient.TabIndex = 4;
             this.chkClient.UseVisualStyleBackColor = true;
             this.chkClient.CheckedChanged += new EventHandler(this.checkbox_CheckedChanged);
             // 
             // chkService
             // 
             this.chkService.AutoSize = true;
             this.chkService.Location = new Point(65, 196);
             this.chkService.Name = "chkService";
             this.chkService.Size = new Size(15, 14);
             this.chkService.TabIndex = 5;
             this.chkService.UseVisualStyleBackColor = true;
             this.chkService.CheckedChanged += new EventHandler(this.checkbox_CheckedChanged);
             // 
             // lblClient
             // 
             this.lblClient.Location = new Point(86, 130);
             this.lblClient.Name = "lblClient";
             this.lblClient.Size = new Size(360, 26);
             this.lblClient.TabIndex = 6;
             this.lblClient.Text = "Install CFT Client Tools - The CFT Client tools includes the CFT configuration GUI and the CFT Dashboard application.";
             this.lblClient.Click += new EventHandler(this.lblClient_Click);
             // 
             // lblService
             // 
             this.lblService.Location = new Point(86, 196);
             this.lblService.Name = "lblService";
             this.lblService.Size = new Size(360, 43);
             this.lblService.TabIndex = 7;
             this.lblService.Text = "Install CFT Service - The CFT Service will be installed.  You will be asked about the database and service install options later in this wizard.\r\n";
             this.lblService.Click += new EventHandler(this.lblService_Click);
             // 
             // ctrl_04_InstallType
             // 
             this.AutoScaleDimensions = new SizeF(6F, 13F);
             this.AutoScaleMode = AutoScaleMode.Font;
             this.Controls.Add(this.lblService);
             this.Controls.Add(this.lblClient);
             this.Controls.Add(this.chkService);
             this.Controls.Add(this.chkClient);
             this.Controls.Add(this.label2);
             this.Controls.Add(this.label1);
             this.Name = "ctrl_04_InstallType";
             this.Size = new Size(555, 285);
             this.ResumeLayout(false);
             this.PerformLayout();
         }
     } 
 } 
