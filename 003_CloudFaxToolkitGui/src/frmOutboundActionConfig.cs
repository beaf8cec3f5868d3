/*
 * Lets a user add or edit one outbound action configuration: which source its outbound faxes come
 * from (a source type, plus a picked fax line or drop folder), and which action type, such as
 * SaveToDisk, Print or EpicNotification, handles them. The constructor fills the combo boxes from
 * enums and, in Edit mode, loads the stored record through DalController. It then moves panels
 * that the designer placed off to the right into one column. cmbActionType_SelectedIndexChanged
 * then shows only the panels for the chosen action. sourceType and the two selection fields are
 * shared state, kept consistent by setControlsBySourcetype and read by btnSave_Click.
 * btnSave_Click validates, then inserts or updates the record; Epic settings are stored as XML in
 * ActionInfo, while other actions keep a directory or printer name there.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Common.Controllers;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;


namespace CloudFaxToolkit.Gui
{
    public partial class frmOutboundActionConfig : Form
    {
        /// <summary>
        /// Id of the fax line or drop folder loaded in Edit mode; used only to look that source up
        /// for display.
        /// </summary>
        Guid sourceId;
        /// <summary>
        /// Add or Edit; decides whether the record is created or reloaded on save, and whether the
        /// source can be changed.
        /// </summary>
        FormType formType;
        /// <summary>
        /// Mirrors cmbSourceType; its SelectedIndexChanged handler assigns it, and
        /// setControlsBySourcetype and btnSave_Click branch on it.
        /// </summary>
        OutboundActionSourceType sourceType = OutboundActionSourceType.FaxLine;
        Guid outboundActionConfigId;
        /// <summary>
        /// Set by the fax line lookup or by an Edit load; setControlsBySourcetype clears it
        /// whenever the source type is not FaxLine, so save reads only the selection that matches
        /// sourceType.
        /// </summary>
        SELVILOR.SDK.Models.Product selectedProduct;
        /// <summary>
        /// Same role as selectedProduct for DropFolder sources; it is cleared for every other
        /// source type.
        /// </summary>
        DropFolderConfig selectedDropFolderConfig;
        /// <summary>
        /// Local UTC offset, rounded to whole hours by Convert.ToInt32 and read once when the form
        /// is built. A 5.5 hour offset becomes 6, because Convert.ToInt32 rounds halves to the even
        /// number.
        /// </summary>
        readonly int _timeZoneOffset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);
        /// <summary>
        /// The designer lays the form out for a 6 x 13 font and scales it to the font it runs with;
        /// the places and sizes set in code below are scaled alike.
        /// </summary>
        SizeF _scale;

        public frmOutboundActionConfig(FormType formType, Guid outboundActionConfigId)
        {
            InitializeComponent();
            _scale = new SizeF(CurrentAutoScaleDimensions.Width / 6F, CurrentAutoScaleDimensions.Height / 13F);
            // Any exception while reading the branding icon is swallowed, so the form keeps its
            // default icon.
            try
            {
                if (BrandingController.ApplicationIcon != null)
                {
                    Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }
            this.formType = formType;
            this.outboundActionConfigId = outboundActionConfigId;

            // Each list holds boxed enum values, so SelectedItem can be cast straight to the enum,
            // and assigning an enum value to SelectedItem selects the matching entry.
            cmbActionType.DataSource = Enum.GetValues(typeof(OutboundActionProcessorType));
            cmbImageFileNameFormat.DataSource = Enum.GetValues(typeof(FileNameFormat));
            cmbImageFileType.DataSource = Enum.GetValues(typeof(FileType));
            cmbMetaDataFileNameFormat.DataSource = Enum.GetValues(typeof(FileNameFormat));
            cmbSourceType.DataSource = Enum.GetValues(typeof(OutboundActionSourceType));

            if (formType == FormType.Edit)
            {
                // Setting cmbSourceType.SelectedItem fires cmbSourceType_SelectedIndexChanged,
                // which is what updates sourceType; the sourceType checks further down depend on
                // it.
                OutboundActionConfig outboundActionConfig = DalController.OutboundActionConfigGetById(outboundActionConfigId);
                cmbSourceType.SelectedItem = outboundActionConfig.SourceType;
                // Selecting the action type runs cmbActionType_SelectedIndexChanged, which shows
                // the Epic panels or the file/print panels for the loaded record.
                cmbActionType.SelectedItem = outboundActionConfig.ActionType;
                chkEnabled.Checked = outboundActionConfig.Enabled;
                sourceId = outboundActionConfig.SourceId;
                // Runs before any fields are filled, because it clears txtActionInfo and
                // txtSourceDescription; calling it later would erase the loaded directory or
                // printer.
                this.setControlsBySourcetype();

                if (outboundActionConfig.ActionType == OutboundActionProcessorType.EpicNotification)
                {
                    // For Epic actions ActionInfo holds an XML-serialized EpicNotificationConfig
                    // rather than a path. Text that does not deserialize to that type makes
                    // Deserialize throw, and nothing here catches it.
                    XmlSerializer serializer = new XmlSerializer(typeof(EpicNotificationConfig));
                    EpicNotificationConfig epicConfig = (EpicNotificationConfig)serializer.Deserialize(new StringReader(outboundActionConfig.ActionInfo));
                    txtEpicApiUrl.Text = epicConfig.ApiUrl;
                    txtEpicClientId.Text = epicConfig.ClientId;
                    txtEpicUserName.Text = epicConfig.UserName;
                    // The stored password passes through Jumble before it is shown; btnSave_Click
                    // applies Jumble to the box text again before storing it.
                    txtEpicPassword.Text = epicConfig.Password.Jumble();
                    chkEpicConfigAutoRetry.Checked = epicConfig.AutoRetry;
                }
                else
                {
                    txtActionInfo.Text = outboundActionConfig.ActionInfo;
                    txtImageFileName.Text = outboundActionConfig.FaxImageFileName;
                    cmbImageFileNameFormat.SelectedItem = outboundActionConfig.FaxImageFileNameFormat;
                    cmbImageFileType.SelectedItem = outboundActionConfig.FaxImageFileType;
                    txtMetaDataFailureTemplate.Text = outboundActionConfig.ResultMetaDataFailureTemplate;
                    txtMetaDataExtension.Text = outboundActionConfig.ResultMetaDataFileExt;
                    txtMetaDataFileName.Text = outboundActionConfig.ResultMetaDataFileName;
                    cmbMetaDataFileNameFormat.SelectedItem = outboundActionConfig.ResultMetaDataFileNameFormat;
                    txtMetaDataSuccessTemplate.Text = outboundActionConfig.ResultMetaDataSuccessTemplate;
                    chkPrintToSourceMfp.Checked = outboundActionConfig.PrintToSourceMfp;
                    chkUseFaxImage.Checked = outboundActionConfig.UseFaxImage;
                    chkUseMetaData.Checked = outboundActionConfig.UseResultMetaData;
                    chkLimitPrint.Checked = outboundActionConfig.PrintPartialImage;
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside the
                    // designer's 1 to 1000 range, so the stored page count must fall within it.
                    numPrintedPages.Value = outboundActionConfig.PartialPrintPageCount;
                }

                // StartUtc is nullable; null means no start date, and chkStartDate then stays
                // unchecked.
                if (outboundActionConfig.StartUtc != null)
                {
                    chkStartDate.Checked = true;
                    // Converts UTC to local time with the rounded offset. With an offset of -5, a
                    // stored 14:00 is shown as 09:00; btnSave_Click subtracts the same offset.
                    dtpAfterAction.Value = ((DateTime)outboundActionConfig.StartUtc).AddHours(_timeZoneOffset);
                }

                // The description is filled from a fresh DAL lookup of sourceId, matched to
                // whichever source type was loaded.
                if (sourceType == OutboundActionSourceType.FaxLine)
                {
                    selectedProduct = DalController.ProductGetById(sourceId);
                    txtSourceDescription.Text = selectedProduct.Name.ToString();
                }

                if (sourceType == OutboundActionSourceType.DropFolder)
                {
                    selectedDropFolderConfig = DalController.DropFolderConfigGetById(sourceId);
                    txtSourceDescription.Text = selectedDropFolderConfig.Description;
                }
                // In Edit mode the source cannot change: the type combo is locked and the picker
                // button hidden.
                this.cmbSourceType.Enabled = false;
                this.btnSelectProduct.Visible = false;
            }
            else
            {
                // Add mode starts from the FaxLine default held in sourceType, then sets defaults
                // that every later validation needs to be non-null.
                cmbSourceType.SelectedItem = this.sourceType;
                setControlsBySourcetype();
                cmbActionType.SelectedItem = OutboundActionProcessorType.SaveToDisk;
                cmbMetaDataFileNameFormat.SelectedItem = FileNameFormat.PrependGuid;
                cmbImageFileType.SelectedItem = FileType.PDF;
                cmbImageFileNameFormat.SelectedItem = FileNameFormat.PrependGuid;
                this.cmbSourceType.Enabled = true;
                this.btnSelectProduct.Visible = true;
            }

            // Syncs the picker with the checkbox here because loading may have checked
            // chkStartDate.
            dtpAfterAction.Enabled = chkStartDate.Checked;

            // The Epic panels were laid out at x=612 beside the main column; moving them to x=12
            // places them where panel5's lower part and pnlBottom sit. Which of them shows is
            // settled by visibility in cmbActionType_SelectedIndexChanged.
            pnlEpicConfig.Location = Scaled(12, 130);
            pnlEpicConfigTest.Location = Scaled(12, 418);
            // pnlPrint becomes a child of pnlBottom at the spot pnlImage occupies, so the Print
            // action can swap one for the other.
            pnlBottom.Controls.Add(pnlPrint);
            pnlPrint.Location = Scaled(3, 203);
            // Shrinks the form from the designer's wide two-column size to the single column.
            Size = (Size)Scaled(638, 662);
        }

        /// <summary>
        /// Maps a designer-unit point to the running font's scale, truncating toward zero. With
        /// CurrentAutoScaleDimensions of 9 x 19.5 the scale is 1.5 each way, and Scaled(12, 130)
        /// returns (18, 195).
        /// </summary>
        Point Scaled(int x, int y)
        {
            return new Point((int)(x * _scale.Width), (int)(y * _scale.Height));
        }

        /// <summary>
        /// Resets the source-dependent controls. Every listed branch empties txtActionInfo and
        /// txtSourceDescription, so switching source type in Add mode discards a typed directory or
        /// printer. Each branch keeps at most one of selectedProduct and selectedDropFolderConfig
        /// non-null.
        /// </summary>
        void setControlsBySourcetype()
        {
            if (sourceType == OutboundActionSourceType.FaxLine)
            {
                txtSourceDescription.Visible = true;
                // The picker only reappears in Add mode; in Edit mode the constructor keeps it
                // hidden.
                if (formType == FormType.Add) btnSelectProduct.Visible = true;
                selectedDropFolderConfig = null;
                txtActionInfo.Text = "";
                txtSourceDescription.Text = "";
            }

            if (sourceType == OutboundActionSourceType.DropFolder)
            {
                txtSourceDescription.Visible = true;
                if (formType == FormType.Add) btnSelectProduct.Visible = true;
                selectedProduct = null;
                txtActionInfo.Text = "";
                txtSourceDescription.Text = "";
            }

            // Sync and PrintDriverClient sources need no picked item, so the picker and
            // description are hidden and both selections dropped.
            if (sourceType == OutboundActionSourceType.Sync)
            {
                btnSelectProduct.Visible = false;
                txtSourceDescription.Visible = false;
                selectedProduct = null;
                selectedDropFolderConfig = null;
                txtActionInfo.Text = "";
                txtSourceDescription.Text = "";
            }

            if (sourceType == OutboundActionSourceType.PrintDriverClient)
            {
                btnSelectProduct.Visible = false;
                txtSourceDescription.Visible = false;
                selectedProduct = null;
                selectedDropFolderConfig = null;
                txtActionInfo.Text = "";
                txtSourceDescription.Text = "";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Validations

            OutboundActionConfig outboundActionConfig = null;

            // Checks run in order, and the first failure shows a message and returns before
            // anything is loaded or written.
            if (cmbActionType.SelectedItem == null)
            {
                MessageBox.Show("Please select the action type.", "No Action Type Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Fax line and drop folder sources must have one picked; SourceId is read later from
            // the selection.
            if (sourceType == OutboundActionSourceType.FaxLine && selectedProduct == null)
            {
                MessageBox.Show("Please select a fax line.", "No Fax Line Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (sourceType == OutboundActionSourceType.DropFolder && selectedDropFolderConfig == null)
            {
                MessageBox.Show("Please select a drop folder.", "No Drop Folder Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Validations for Epic notifications
            // Everything goes into the action info string

            if ((OutboundActionProcessorType)cmbActionType.SelectedItem != OutboundActionProcessorType.EpicNotification)
            {
                // Non-Epic actions must produce at least one output: the fax image, the meta data
                // file, or both.
                if (chkUseFaxImage.Checked == false && chkUseMetaData.Checked == false)
                {
                    MessageBox.Show("Please select to use a fax image and/or meta data file.", "No file selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (chkUseFaxImage.Checked && (cmbImageFileNameFormat.SelectedIndex < 0 || cmbImageFileType.SelectedIndex < 0))
                {
                    MessageBox.Show("Please select the fax image file format and file type.", "No image file format or type selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (chkUseMetaData.Checked && (cmbMetaDataFileNameFormat.SelectedIndex < 0 || txtMetaDataExtension.Text == ""))
                {
                    MessageBox.Show("Please select the Meta Data file format and extension.", "No meta data file format or extension selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Both template paths must name existing files when meta data is used. File.Exists
                // returns false for an empty path, so blank boxes fail here.
                if (chkUseMetaData.Checked && !File.Exists(txtMetaDataSuccessTemplate.Text))
                {
                    MessageBox.Show("Please select a valid success template.", "Meta data success template not found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (chkUseMetaData.Checked && !File.Exists(txtMetaDataFailureTemplate.Text))
                {
                    MessageBox.Show("Please select a valid failure template.", "Meta data failure template not found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            else
            {
                if (String.IsNullOrEmpty(txtEpicApiUrl.Text))
                {
                    MessageBox.Show("Save failed - Invalid URL.");
                    return;
                }

                Guid clientIdGuid;
                // The client ID must parse as a GUID; TryParse also rejects an empty string, so
                // the empty check only spares the parse.
                if (String.IsNullOrEmpty(txtEpicClientId.Text) || !Guid.TryParse(txtEpicClientId.Text, out clientIdGuid))
                {
                    MessageBox.Show("Save failed - Invalid Client ID.");
                    return;
                }

                if (String.IsNullOrEmpty(txtEpicUserName.Text))
                {
                    MessageBox.Show("Save failed - Invalid UserName.");
                    return;
                }

                // Matching is case-insensitive and accepts the prefix anywhere in the text, not
                // only at the start; for example "svc.emp$x" passes.
                if (txtEpicUserName.Text.IndexOf("emp$", StringComparison.InvariantCultureIgnoreCase) < 0
                    && txtEpicUserName.Text.IndexOf("windows$", StringComparison.InvariantCultureIgnoreCase) < 0
                    && txtEpicUserName.Text.IndexOf("local$", StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                    MessageBox.Show("Save failed - UserName must contain $emp, $local or $windows.");
                    return;
                }

                // A windows$ name passes only if it contains both '@' and '.' somewhere; a value
                // with no '@' is rejected here.
                if (txtEpicUserName.Text.IndexOf("windows$", StringComparison.InvariantCultureIgnoreCase) >= 0
                    && (txtEpicUserName.Text.IndexOf("@", StringComparison.InvariantCultureIgnoreCase) < 0
                        || txtEpicUserName.Text.IndexOf(".", StringComparison.InvariantCultureIgnoreCase) < 0))
                {
                    MessageBox.Show("Save failed - $windows UserName must be in UPN format.");
                    return;
                }

                if (String.IsNullOrEmpty(txtEpicPassword.Text))
                {
                    MessageBox.Show("Save failed - Invalid Password.");
                    return;
                }
            }

            // Edit mode reloads the stored record, so properties this form never touches keep
            // their stored values.
            if (formType == FormType.Add)
            {
                outboundActionConfig = new OutboundActionConfig();
                outboundActionConfig.Id = Guid.NewGuid();
            }
            else outboundActionConfig = DalController.OutboundActionConfigGetById(outboundActionConfigId);

            outboundActionConfig.SourceType = sourceType;
            // No branch assigns SourceId for PrintDriverClient, so it keeps its existing value:
            // Guid.Empty for a new record, or the loaded value in Edit mode.
            if (sourceType == OutboundActionSourceType.FaxLine) outboundActionConfig.SourceId = selectedProduct.Id;
            if (sourceType == OutboundActionSourceType.DropFolder) outboundActionConfig.SourceId = selectedDropFolderConfig.Id;
            if (sourceType == OutboundActionSourceType.Sync)
            {
                outboundActionConfig.SourceId = Guid.Empty;
            }

            outboundActionConfig.ActionType = (OutboundActionProcessorType)cmbActionType.SelectedItem;

            if (chkStartDate.Checked)
            {
                // Inverse of the load conversion: with an offset of -5, a picked 09:00 is stored
                // as 14:00.
                outboundActionConfig.StartUtc = dtpAfterAction.Value.AddHours(_timeZoneOffset * -1);
            }
            else outboundActionConfig.StartUtc = null;

            

            outboundActionConfig.Enabled = chkEnabled.Checked;

            // For Epic actions the file and print properties are not written, so in Edit mode they
            // keep their stored values.
            if (outboundActionConfig.ActionType == OutboundActionProcessorType.EpicNotification)
            {
                EpicNotificationConfig epicNotificationConfig = new EpicNotificationConfig();
                epicNotificationConfig.ApiUrl = txtEpicApiUrl.Text;
                epicNotificationConfig.ClientId = txtEpicClientId.Text;
                epicNotificationConfig.UserName = txtEpicUserName.Text;
                epicNotificationConfig.Password = txtEpicPassword.Text.Jumble();
                epicNotificationConfig.AutoRetry = chkEpicConfigAutoRetry.Checked;

                // The whole Epic configuration is serialized to one XML string in ActionInfo, in
                // the form the constructor deserializes.
                StringWriter stringWriter = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(epicNotificationConfig.GetType());
                serializer.Serialize(stringWriter, epicNotificationConfig);
                outboundActionConfig.ActionInfo = stringWriter.ToString();
            }
            else
            {
                outboundActionConfig.ActionInfo = txtActionInfo.Text;
                outboundActionConfig.PrintToSourceMfp = chkPrintToSourceMfp.Checked;
                outboundActionConfig.FaxImageFileName = txtImageFileName.Text;
                outboundActionConfig.FaxImageFileNameFormat = (FileNameFormat)cmbImageFileNameFormat.SelectedItem;
                outboundActionConfig.FaxImageFileType = (FileType)cmbImageFileType.SelectedItem;
                outboundActionConfig.ResultMetaDataFailureTemplate = txtMetaDataFailureTemplate.Text;
                // Dots and surrounding spaces are dropped, so ". txt " is stored as "txt" and
                // "tar.gz" as "targz".
                outboundActionConfig.ResultMetaDataFileExt = txtMetaDataExtension.Text.Replace(".", "").Trim();
                outboundActionConfig.ResultMetaDataFileName = txtMetaDataFileName.Text;
                outboundActionConfig.ResultMetaDataFileNameFormat = (FileNameFormat)cmbMetaDataFileNameFormat.SelectedItem;
                outboundActionConfig.ResultMetaDataSuccessTemplate = txtMetaDataSuccessTemplate.Text;
                outboundActionConfig.UseFaxImage = chkUseFaxImage.Checked;
                outboundActionConfig.UseResultMetaData = chkUseMetaData.Checked;
                outboundActionConfig.PrintPartialImage = chkLimitPrint.Checked;
                outboundActionConfig.PartialPrintPageCount = (int)numPrintedPages.Value;

            }

            // The form closes only after the insert or update call returns; an exception from
            // DalController leaves the form open.
            if (formType == FormType.Add) DalController.OutboundActionConfigInsert(outboundActionConfig);
            else DalController.OutboundActionConfigUpdate(outboundActionConfig);
            Close();
        }

        /// <summary>
        /// Fax lines and drop folders use different lookup dialogs; cancelling either one leaves
        /// the previous selection and description as they were.
        /// </summary>
        private void btnSelectProduct_Click(object sender, EventArgs e)
        {
            if (sourceType == OutboundActionSourceType.FaxLine)
            {
                frmProductCacheLookup frm = new frmProductCacheLookup(null, null, null);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    txtSourceDescription.Text = frm.SelectedProduct.Name.ToString();
                    selectedProduct = frm.SelectedProduct;
                    return;
                }
            }

            if (sourceType == OutboundActionSourceType.DropFolder)
            {
                frmDropFolderConfigLookup frm = new frmDropFolderConfigLookup();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    txtSourceDescription.Text = frm.SelectedDropFolderConfig.Description;
                    selectedDropFolderConfig = frm.SelectedDropFolderConfig;
                }
            }
        }

        /// <summary>
        /// Fills the path box only when the dialog returns OK; btnSave_Click checks later that the
        /// file exists.
        /// </summary>
        private void btnBrowseSuccessTemplate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK) txtMetaDataSuccessTemplate.Text = openFileDialog.FileName;
        }

        private void btnBrowseFailureTemplate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK) txtMetaDataFailureTemplate.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// Switches on the boxed enum with constant patterns. SaveToDisk takes a folder path, Print
        /// takes a printer name, and any other action type does nothing.
        /// </summary>
        private void btnBrowseDirectory_Click(object sender, EventArgs e)
        {
            switch (cmbActionType.SelectedItem)
            {
                case OutboundActionProcessorType.SaveToDisk:
                    {
                        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtActionInfo.Text = folderBrowserDialog.SelectedPath;
                        break;
                    }
                case OutboundActionProcessorType.Print:
                    {
                        frmPrinterLookup frm = new frmPrinterLookup();
                        if (frm.ShowDialog() == DialogResult.OK) txtActionInfo.Text = frm.SelectedPrinter;
                        break;
                    }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// pnlMetaData.Enabled is set first so the SaveToDisk branch can copy it onto the file-name
        /// sub-panel.
        /// </summary>
        private void cmbActionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlMetaData.Enabled = chkUseMetaData.Checked;
            switch (cmbActionType.SelectedItem)
            {
                // panel5 spans y=26 to 180, and pnlBottom starts just below it at y=184, both in
                // designer units.
                case OutboundActionProcessorType.SaveToDisk:
                    pnlFilePrint.Visible = true;
                    pnlBottom.Visible = true;
                    chkUseFaxImage.Text = "Save Fax Image";
                    chkUseMetaData.Text = "Save Result Meta Data";
                    lblActionType.Text = "Directory";
                    lblMfpPrint.Visible = false;
                    chkPrintToSourceMfp.Visible = false;
                    pnlImage.Enabled = chkUseFaxImage.Checked;
                    pnlMetaDataFileName.Enabled = pnlMetaData.Enabled;
                    pnlEpicConfig.Visible = false;
                    pnlEpicConfigTest.Visible = false;
                    panel5.Size = (Size)Scaled(590, 154);
                    pnlImage.Visible = true;
                    pnlPrint.Visible = false;
                    break;
                // Print has no output file names, so the file-name sub-panel is disabled and
                // pnlImage is swapped for pnlPrint, which follows chkUseFaxImage.
                case OutboundActionProcessorType.Print:
                    pnlFilePrint.Visible = true;
                    pnlBottom.Visible = true;
                    chkUseFaxImage.Text = "Print Fax Image";
                    chkUseMetaData.Text = "Print Result Meta Data";
                    lblActionType.Text = "Printer";
                    lblMfpPrint.Visible = true;
                    chkPrintToSourceMfp.Visible = true;
                    pnlImage.Enabled = false;
                    pnlMetaDataFileName.Enabled = false;
                    pnlEpicConfig.Visible = false;
                    pnlEpicConfigTest.Visible = false;
                    panel5.Size = (Size)Scaled(590, 154);
                    pnlImage.Visible = false;
                    pnlPrint.Visible = true;
                    pnlPrint.Enabled = chkUseFaxImage.Checked;
                    break;
                // panel5 shrinks to height 96, ending at y=122, so only the source and action rows
                // show above pnlEpicConfig at y=130.
                case OutboundActionProcessorType.EpicNotification:
                    pnlEpicConfig.Visible = true;
                    pnlEpicConfigTest.Visible = true;
                    pnlFilePrint.Visible = false;
                    pnlBottom.Visible = false;
                    panel5.Size = (Size)Scaled(590, 96);
                    pnlImage.Visible = true;
                    pnlPrint.Visible = false;
                    break;

            }
        }

        /// <summary>
        /// Position 1 in cmbActionType is treated as the case that keeps the file-name sub-panel
        /// disabled. The check goes by list position, and the list is in the order Enum.GetValues
        /// returns.
        /// </summary>
        private void chkUseMetaData_CheckedChanged(object sender, EventArgs e)
        {
            pnlMetaData.Enabled = chkUseMetaData.Checked;
            if (cmbActionType.SelectedIndex == 1) pnlMetaDataFileName.Enabled = false;
        }

        /// <summary>
        /// Goes by the same list position as chkUseMetaData_CheckedChanged: at position 1 the
        /// checkbox drives pnlPrint, and at any other position it drives pnlImage.
        /// </summary>
        private void chkUseFaxImage_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbActionType.SelectedIndex != 1) pnlImage.Enabled = chkUseFaxImage.Checked;
            else pnlPrint.Enabled = chkUseFaxImage.Checked;
        }

        private void chkStartDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpAfterAction.Enabled = chkStartDate.Checked;
        }

        /// <summary>
        /// Shown modeless, so it can stay open beside this form.
        /// </summary>
        private void btnMergCodeLookup_Click(object sender, EventArgs e)
        {
            frmOutboundMergeCodeLookup frm = new frmOutboundMergeCodeLookup();
            frm.Show();
        }

        /// <summary>
        /// The only place sourceType is updated from the combo; the constructor's Edit load depends
        /// on this handler.
        /// </summary>
        private void cmbSourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.sourceType = (OutboundActionSourceType)cmbSourceType.SelectedItem;
            this.setControlsBySourcetype();
        }

        private void cmbMetaDataFileNameFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.setMetaDataFileNameExample();
        }

        private void txtMetaDataFileName_TextChanged(object sender, EventArgs e)
        {
            this.setMetaDataFileNameExample();
        }

        private void txtMetaDataExtension_TextChanged(object sender, EventArgs e)
        {
            this.setMetaDataFileNameExample();
        }

        private void cmbImageFileNameFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.setImageFileNameExample();
        }

        private void cmbImageFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.setImageFileNameExample();
        }

        private void txtImageFileName_TextChanged(object sender, EventArgs e)
        {
            this.setImageFileNameExample();
        }

        /// <summary>
        /// Rebuilds the example label from scratch on each change, using a fixed sample code. With
        /// name "report" and extension "txt", PrependGuid (or no selection) gives "33635188
        /// report.txt", and any other format gives "report 33635188.txt". An empty name gives
        /// "33635188.txt" because Trim removes the spare space.
        /// </summary>
        private void setMetaDataFileNameExample()
        {
            this.lblFileNameMetaData.Text = "Example:   ";
            string metaDataFileName = this.txtMetaDataFileName.Text;
            string code = "33635188";

            if (cmbMetaDataFileNameFormat.SelectedItem == null ||
                (FileNameFormat)this.cmbMetaDataFileNameFormat.SelectedItem == FileNameFormat.PrependGuid) metaDataFileName = (code + " " + metaDataFileName).Trim();
            else metaDataFileName = (metaDataFileName + " " + code).Trim();

            metaDataFileName = metaDataFileName + "." + txtMetaDataExtension.Text;
            this.lblFileNameMetaData.Text += metaDataFileName;
        }

        /// <summary>
        /// Same rule as the meta data example, but the extension is the selected FileType's enum
        /// name. PrependGuid with name "scan" and PDF gives "43635187 scan.PDF".
        /// </summary>
        private void setImageFileNameExample()
        {
            this.lblImageFileName.Text = "Example:   ";
            string imageFileName = this.txtImageFileName.Text;
            string code = "43635187";

            if (cmbImageFileNameFormat.SelectedItem == null ||
                (FileNameFormat)this.cmbImageFileNameFormat.SelectedItem == FileNameFormat.PrependGuid) imageFileName = (code + " " + imageFileName).Trim();
            else imageFileName = (imageFileName + " " + code).Trim();

            string imageType = "";
            if (cmbImageFileType.SelectedItem != null) imageType = cmbImageFileType.SelectedItem.ToString();
            imageFileName = imageFileName + "." + imageType;
            this.lblImageFileName.Text += imageFileName;
        }

        /// <summary>
        /// Sends one POST with a "Printed" status for the entered job id, using the form's current
        /// values rather than the saved record. The password box text is sent as typed.
        /// </summary>
        private void btnTestEpicAPI_Click(object sender, EventArgs e)
        {
            try
            {
                string credentials = string.Format("{0}:{1}", this.txtEpicUserName.Text, this.txtEpicPassword.Text);
                // Basic authentication: ASCII bytes of "user:password", Base64 encoded.
                string encodedAuthorization = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(credentials));

                WebRequest req = WebRequest.Create(this.txtEpicApiUrl.Text);
                req.ContentType = "application/json";
                req.Method = "POST";

                req.Headers.Add("Authorization", "Basic " + encodedAuthorization);
                req.Headers.Add("EPIC-CLIENT-ID", this.txtEpicClientId.Text);

                string testPrintJobId = this.txtEpicPrintJobId.Text;

                //Test a "Printed" response
                string content = "{\"PrintJobID\":\"" + testPrintJobId + "\",\"Status\":\"1\",\"ErrorMessage\":\"\",\"WarningMessage\":\"\"}";

                // Errors from opening the request stream, such as a bad host, are outside the
                // inner try and reach the outer catch with the "Test failed:" prefix.
                using (StreamWriter streamWriter = new StreamWriter(req.GetRequestStream()))
                {
                    streamWriter.Write(content);
                }

                string resultContent = "";
                HttpWebResponse resp = null;
                int statusCode;

                try
                {
                    resp = (HttpWebResponse)req.GetResponse();
                    statusCode = (int)resp.StatusCode;
                }
                catch (WebException ex)
                {
                    // HttpWebRequest throws on non-success HTTP statuses. A ProtocolError still
                    // carries the response, so its status code and body are shown; other failures
                    // show only the exception message.
                    if (ex.Status == WebExceptionStatus.ProtocolError)
                    {
                        resp = (HttpWebResponse)ex.Response;
                        statusCode = (int)resp.StatusCode;

                        using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                        {
                            resultContent = reader.ReadToEnd();
                        }

                        string errorMsg = string.Format("Test Failed. Status Code: {0}. Message: {1}. {2}",statusCode, ex.Message, resultContent);
                        MessageBox.Show(errorMsg);
                    }
                    else
                    {
                        string errorMsg = "Test Failed. " + ex.Message;
                        MessageBox.Show(errorMsg);
                    }

                    return;
                }

                if (resp == null)
                {
                    MessageBox.Show("Test Failed. Epic API Request returned empty response.");
                    return;
                }

                // Any status that did not throw counts as success, without reading the response
                // body.
                MessageBox.Show("API test was successful.");
            }
            catch (Exception ex)
            {
                // Catches the remaining failures, such as an invalid URL rejected by
                // WebRequest.Create.
                MessageBox.Show("Test failed: " + ex.Message);
            }
        }
    }
}
