/*
 * Edits a device record: its hostname, IP address, print flag and outbound fax config. The Guid
 * constructor loads the record through DalController, or starts a new one with a fresh id. The
 * parameterless constructor starts with no device, and one is created when a fax config is picked.
 * Save checks the selection and the IP, copies the fields into a fresh Device, and inserts or
 * updates it depending on whether that id is already stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Common.Controllers;

namespace CloudFaxToolkit.Gui
{
    public class frmDeviceConfig : Form
    {
        /// <summary>
        /// Set by the Guid constructor; the parameterless constructor leaves it null until a fax config is chosen.
        /// </summary>
        Device device = null;

        /// <summary>
        /// Applies the branding icon when one is set; any error leaves the designer icon in place.
        /// </summary>
        public frmDeviceConfig()
        {
            InitializeComponent();
            try
            {
                if (BrandingController.ApplicationIcon != null)
                {
                    this.Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }
        }

        /// <summary>
        /// On a load error the message is shown and the form still opens with whatever fields were
        /// filled.
        /// </summary>
        public frmDeviceConfig(Guid id)
        {
            InitializeComponent();

            try
            {
                device = DalController.DeviceGetById(id);
                if (device == null) device = new Device();

                // Keeps a freshly created device, or one read with an empty id, from being saved
                // under Guid.Empty.
                if (device.Id == Guid.Empty) device.Id = Guid.NewGuid();

                if (device.FaxConfigOutbound != null) txtFaxConfigDescription.Text = device.FaxConfigOutbound.Description.ToString();

                txtIp.Text = device.Ip;
                txtName.Text = device.Name;
                chkPrintEnabled.Checked = device.PrintEnabled;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading device: " + ex.Message);
            }
        }

        private void btnFaxConfigLookup_Click(object sender, EventArgs e)
        {
            var lookup = new frmFaxConfigOutboundLookup();
            // Only an OK result changes the selection; the description box is read-only, so this
            // is the only way to set a config.
            if (lookup.ShowDialog() == DialogResult.OK)
            {
                txtFaxConfigDescription.Text = lookup.SelectedFaxConfigOutbound.Description.ToString();
                if (device == null)
                {
                    device = new Device();
                    device.Id = Guid.NewGuid();
                }
                device.FaxConfigOutbound = lookup.SelectedFaxConfigOutbound;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (device == null || device.FaxConfigOutbound == null)
            {
                MessageBox.Show("Please select a Fax Config.", "No Fax Config");
                return;
            }

            var ip = txtIp.Text;


            System.Net.IPAddress outIpAddress;
            var ipOK = System.Net.IPAddress.TryParse(ip, out outIpAddress);
            if (!ipOK)
            {
                MessageBox.Show("Invalid ip address", "Invalid ip address");
                return;
            }

            // Only the five fields set below are copied; any other Device property keeps its
            // default in the saved record.
            Device tmpDevice = new Device();
            try
            {
                tmpDevice.Id = (device == null) ? Guid.NewGuid() : tmpDevice.Id = device.Id;
                tmpDevice.Ip = txtIp.Text;
                tmpDevice.Name = txtName.Text;
                tmpDevice.FaxConfigOutbound = device.FaxConfigOutbound;
                tmpDevice.PrintEnabled = chkPrintEnabled.Checked;

                // Looks up the id again to choose between insert and update. A new id from either
                // constructor is therefore inserted the first time and updated on later saves.
                if (DalController.DeviceGetById(tmpDevice.Id) == null) DalController.DeviceInsert(tmpDevice);
                else DalController.DeviceUpdate(tmpDevice);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving device: " + ex.Message);
            }
        }

        #region Designer

        private Panel panel6;
        private Button btnFaxConfigLookup;
        private Label label2;
        private TextBox txtFaxConfigDescription;
        private Label label1;
        private TextBox txtIp;
        private Label label17;
        private TextBox txtName;
        private Button btnCancel;
        private Button btnSave;
        private Panel panel1;
        private CheckBox chkPrintEnabled;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// chkPrintEnabled starts checked; the Guid constructor then replaces that with the stored
        /// value.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDeviceConfig));
            this.panel6 = new Panel();
            this.btnFaxConfigLookup = new Button();
            this.label2 = new Label();
            this.txtFaxConfigDescription = new TextBox();
            this.label1 = new Label();
            this.txtIp = new TextBox();
            this.label17 = new Label();
            this.txtName = new TextBox();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.panel1 = new Panel();
            this.chkPrintEnabled = new CheckBox();
            this.panel6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            // panel6
            this.panel6.BackColor = Color.White;
            this.panel6.BorderStyle = BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.chkPrintEnabled);
            this.panel6.Controls.Add(this.btnFaxConfigLookup);
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.txtFaxConfigDescription);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.txtIp);
            this.panel6.Controls.Add(this.label17);
            this.panel6.Controls.Add(this.txtName);
            this.panel6.Location = new Point(10, 10);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(417, 143);
            this.panel6.TabIndex = 34;

            // btnFaxConfigLookup
            this.btnFaxConfigLookup.BackColor = Color.LightGray;
            this.btnFaxConfigLookup.FlatStyle = FlatStyle.Popup;
            this.btnFaxConfigLookup.Location = new Point(331, 103);
            this.btnFaxConfigLookup.Name = "btnFaxConfigLookup";
            this.btnFaxConfigLookup.Size = new Size(78, 23);
            this.btnFaxConfigLookup.TabIndex = 35;
            this.btnFaxConfigLookup.Text = "Select";
            this.btnFaxConfigLookup.UseVisualStyleBackColor = false;
            this.btnFaxConfigLookup.Click += new EventHandler(this.btnFaxConfigLookup_Click);

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 108);
            this.label2.Name = "label2";
            this.label2.Size = new Size(91, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Fax Config Name:";

            // txtFaxConfigDescription
            this.txtFaxConfigDescription.Location = new Point(109, 105);
            this.txtFaxConfigDescription.Name = "txtFaxConfigDescription";
            this.txtFaxConfigDescription.ReadOnly = true;
            this.txtFaxConfigDescription.Size = new Size(218, 20);
            this.txtFaxConfigDescription.TabIndex = 41;

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(83, 56);
            this.label1.Name = "label1";
            this.label1.Size = new Size(20, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "IP:";

            // txtIp
            this.txtIp.Location = new Point(110, 53);
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new Size(218, 20);
            this.txtIp.TabIndex = 39;

            // label17
            this.label17.AutoSize = true;
            this.label17.Location = new Point(45, 30);
            this.label17.Name = "label17";
            this.label17.Size = new Size(58, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Hostname:";

            // txtName
            this.txtName.Location = new Point(110, 27);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(218, 20);
            this.txtName.TabIndex = 15;

            // btnCancel
            this.btnCancel.BackColor = Color.LightGray;
            this.btnCancel.FlatStyle = FlatStyle.Popup;
            this.btnCancel.Location = new Point(3, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 32);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // btnSave
            this.btnSave.BackColor = Color.LightGray;
            this.btnSave.FlatStyle = FlatStyle.Popup;
            this.btnSave.Location = new Point(83, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 32);
            this.btnSave.TabIndex = 53;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            // panel1
            this.panel1.BackColor = Color.White;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new Point(262, 159);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(165, 44);
            this.panel1.TabIndex = 55;

            // chkPrintEnabled
            this.chkPrintEnabled.AutoSize = true;
            this.chkPrintEnabled.Checked = true;
            this.chkPrintEnabled.CheckState = CheckState.Checked;
            this.chkPrintEnabled.Location = new Point(109, 82);
            this.chkPrintEnabled.Name = "chkPrintEnabled";
            this.chkPrintEnabled.Size = new Size(86, 17);
            this.chkPrintEnabled.TabIndex = 43;
            this.chkPrintEnabled.Text = "PrintEnabled";
            this.chkPrintEnabled.UseVisualStyleBackColor = true;

            // frmDeviceConfig
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(439, 215);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel6);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDeviceConfig";
            this.Text = "Device Configuration";
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
