 /*
  * Main wizard window that holds one page at a time in pnlMain and leaves the page sequence to
  * AppHelper. AppHelper receives this form in the constructor and loads the start page on Load.
  * Next and Back first ask the current page and only move on when it returns true, and the buttons
  * copy their state from the page. A menu item can instead unpack the bundled binaries to a folder
  * and quit.
  */
 using System; 
 using System.Drawing; 
 using System.Windows.Forms; 
using System.IO;
using System.Reflection;
using System.IO.Compression;

namespace CloudFaxToolkit.Setup
 { 
     public class frmMain : Form 
     { 
         private Panel pnlMain;
         private StatusStrip statusStrip;
         private Panel panel2;
         private ToolStripStatusLabel sb;
         private Button cmdBack;
         private Button cmdNext;
         private MenuStrip menuStrip;
         private ToolStripMenuItem fileToolStripMenuItem;
         private ToolStripMenuItem advancedToolStripMenuItem;
         private ToolStripSeparator exitToolStripMenuItem;
         private ToolStripMenuItem exitToolStripMenuItem1;
         private FolderBrowserDialog folderBrowserDialog;
         private System.ComponentModel.IContainer components = null;

         public frmMain() 
         { 
             InitializeComponent(); 
             UpdateIcon(); 
             // Runs in the constructor, so AppHelper already has the form when frmMain_Load calls
             // it.
             AppHelper.Init(this); 
         } 
 
         private void UpdateIcon()
         {
             try
             {
                 // Keeps the designer icon when the brand icon is missing or has zero width; any
                 // error reading it is swallowed.
                 if (Brand.Instance.Icon != null && Brand.Instance.Icon.Width > 0)
                 {
                     this.Icon = Brand.Instance.Icon;
                 }
             }
             catch
             {
                 //Ignore Exceptions
             }
         }

         private void frmMain_Load(object sender, EventArgs e) 
         { 
             AppHelper.LoadControl(AppHelper.StartupControl); 
         } 
  
         public ISetupCtrl CurrentControl 
         { 
             // Assumes exactly one child; reading it while the panel is empty throws.
             get { return ((ISetupCtrl)(object)pnlMain.Controls[0]); } 
             set 
             { 
                 // Clearing first keeps the new page at index 0, where the getter looks.
                 pnlMain.Controls.Clear(); 
                 pnlMain.Controls.Add((Control)(object)value); 
                 pnlMain.Controls[0].Dock = DockStyle.Fill; 
             } 
         } 
 
         public void UpdateButtonState() 
         { 
             ISetupCtrl sCtrl = this.CurrentControl; 
             cmdBack.Enabled = sCtrl.BtnBackEnabled; 
             cmdBack.Visible = sCtrl.BtnBackVisible; 
             cmdNext.Enabled = sCtrl.BtnNextEnabled; 
             cmdNext.Visible = sCtrl.BtnNextVisible; 
             // Update repaints at once, so the buttons change before any long step that follows.
             this.Update(); 
         } 
 
         public void SetStatusText(string text, Color? foreColor = null, Color? backColor = null) 
         { 
             // Nullable parameters stand in for defaults that are not compile-time constants:
             // ControlText on Transparent when omitted.
             if (!foreColor.HasValue) 
                     foreColor = SystemColors.ControlText; 
             if (!backColor.HasValue) 
                     backColor = Color.Transparent; 
 
             sb.ForeColor = (Color)(foreColor); 
             sb.BackColor = (Color)(backColor); 
             sb.Text = text.Trim();              
         } 
         
         private void cmdNext_Click(object sender, EventArgs e) 
         { 
             // A false return from the page cancels the move, so the page stays and no other
             // control loads.
             if (this.CurrentControl.BtnNextClicked()) 
             { 
                 this.RunWithLoadingCursor(() => AppHelper.LoadNextControl()); 
             } 
         } 

         private void cmdBack_Click(object sender, EventArgs e) 
         { 
             if (this.CurrentControl.BtnBackClicked()) 
             { 
                 this.RunWithLoadingCursor(() => AppHelper.LoadPrevControl()); 
             } 
         } 

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Writes the embedded zip to CftBinaries.zip in the chosen folder, extracts it into that
        /// same folder, then quits without running the wizard. If an extracted file already exists
        /// there, ExtractToDirectory throws and the exit is never reached.
        /// </summary>
        private void advancedToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            folderBrowserDialog.Description = "Select UnZip target location.";
            folderBrowserDialog.ShowNewFolderButton = true;                        
            DialogResult res = folderBrowserDialog.ShowDialog(this);
            if(res == DialogResult.OK)
            {
                string foldername = folderBrowserDialog.SelectedPath;
                string fname = Path.Combine(foldername, "CftBinaries.zip");
                if(!Directory.Exists(foldername))
                {
                    Directory.CreateDirectory(foldername);
                }

                string zipRes = "CloudFaxToolkit.Setup.Resources.CftBinaries.zip";
                Assembly asm = Assembly.GetExecutingAssembly();
                // GetManifestResourceStream returns null for an unknown name, so the resource name
                // must match the embedded path exactly.
                using (Stream zipStream = asm.GetManifestResourceStream(zipRes))
                {
                    using (FileStream fileStream = new FileStream(fname, FileMode.Create, FileAccess.Write))
                    {
                        zipStream.CopyTo(fileStream);
                    }
                }

                // The zip is reopened from disk after the write stream has closed, and the archive
                // disposes this stream with itself.
                using(ZipArchive archive = new ZipArchive(new FileStream(fname, FileMode.Open)))
                {
                    archive.ExtractToDirectory(foldername);
                }
                Application.Exit();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.pnlMain = new Panel();
            this.statusStrip = new StatusStrip();
            this.sb = new ToolStripStatusLabel();
            this.panel2 = new Panel();
            this.cmdBack = new Button();
            this.cmdNext = new Button();
            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.advancedToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripSeparator();
            this.exitToolStripMenuItem1 = new ToolStripMenuItem();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.statusStrip.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(784, 379);
            this.pnlMain.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.sb });
            this.statusStrip.Location = new Point(0, 469);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(784, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // sb
            // 
            this.sb.AutoToolTip = true;
            this.sb.Name = "sb";
            this.sb.Size = new Size(147, 17);
            this.sb.Text = "Status: Starting Installation";
            this.sb.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmdBack);
            this.panel2.Controls.Add(this.cmdNext);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 403);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(784, 66);
            this.panel2.TabIndex = 2;
            // 
            // cmdBack
            // 
            this.cmdBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdBack.Location = new Point(558, 17);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new Size(86, 34);
            this.cmdBack.TabIndex = 1;
            this.cmdBack.Text = "< Back";
            this.cmdBack.UseVisualStyleBackColor = true;
            this.cmdBack.Click += new EventHandler(this.cmdBack_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdNext.Location = new Point(663, 17);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new Size(86, 34);
            this.cmdNext.TabIndex = 0;
            this.cmdNext.Text = "Next >";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new EventHandler(this.cmdNext_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem });
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(784, 24);
            this.menuStrip.TabIndex = 4;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.advancedToolStripMenuItem,
                this.exitToolStripMenuItem,
                this.exitToolStripMenuItem1 });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Size = new Size(136, 22);
            this.advancedToolStripMenuItem.Text = "Advanced...";
            this.advancedToolStripMenuItem.Click += new EventHandler(this.advancedToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(133, 6);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new Size(136, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 491);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new Size(800, 500);
            this.Name = "frmMain";
            this.Text = "CloudFax Toolkit Setup Utility";
            this.Load += new EventHandler(this.frmMain_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
 } 
