/*
 * Edits one drop-folder configuration and writes it back through DalController. The id constructor
 * loads the stored record or a new one, binds each combo box to its enum, copies the values into
 * the controls and fills the mappings grid. UpdateEnabledControls runs after each processor-type,
 * source or checkbox change and decides which parts of the form are usable. The grid buttons
 * change the shared _parseParameters list. Save validates, builds a fresh DropFolderConfig from
 * the controls, inserts or updates it, then merges that list into the stored mappings. Purge
 * intervals are shown in whole days and stored in seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using static CloudFaxToolkit.Common.DAL.Report;
using static CloudFaxToolkit.Common.Helpers;
using DropFolderConfig = CloudFaxToolkit.Common.DropFolderConfig;

namespace CloudFaxToolkit.Gui
{
    public partial class frmDropFolderConfig : Form
    {
        /// <summary>
        /// Key of the configuration being edited. The parameterless constructor sets a new Guid and
        /// the id constructor replaces it with the loaded record's id. Save writes under it, and
        /// every mapping added here is stamped with it.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// Outbound fax configuration chosen for this drop folder. It is null until one is loaded
        /// or picked with the lookup button, and save then stores an empty FaxConfigOutbound in its
        /// place.
        /// </summary>
        private FaxConfigOutbound _config;
        private Validator _validator;
        /// <summary>
        /// Maps a browse button's Name to the path box it fills. FolderBrowseClick builds it on the
        /// first click.
        /// </summary>
        private Dictionary<string, TextBox> _folderBrowseButtonNameToTextBoxMap;

        /// <summary>
        /// Mappings ValidateParamMapping insists on whenever the mapping panel is active.
        /// TermNumber, the only entry, appears in all four default sets below, so "Create Default
        /// Mappings" always satisfies this check.
        /// </summary>
        public static List<ParseParameterMappings> RequiredParseParameterMappings = new List<ParseParameterMappings>
        {
            ParseParameterMappings.TermNumber
        };

        /// <summary>
        /// Defaults used by btnParseParameterDefault_Click. The keys become PrireniaParameter via
        /// ToString and the values become ParseParameter. Several keys share one source field.
        /// </summary>
        public static Dictionary<ParseParameterMappings, string> DefaultFclParseParameterMappings = new Dictionary<ParseParameterMappings, string>
        {
            {ParseParameterMappings.FromName, "owner"},
            {ParseParameterMappings.ToName, "contact" },
            {ParseParameterMappings.CoversheetToFax, "fax" },
            {ParseParameterMappings.CoversheetMessage, "covertext" },
            {ParseParameterMappings.ApiLoginField, "owner" },
            {ParseParameterMappings.CoversheetTo, "contact" },
            {ParseParameterMappings.TermNumber, "fax" },
            {ParseParameterMappings.TableMapField, "winsecid" },
            {ParseParameterMappings.AttachmentPath, "attach" },
            {ParseParameterMappings.Custom1, "winsecid" },
            {ParseParameterMappings.Custom2, "user1" },
            {ParseParameterMappings.Custom3, "user2" },
            {ParseParameterMappings.Custom4, "user3" }
        };
        /// <summary>
        /// FMI defaults: 19 entries. Several targets share one source column; for example, UserName
        /// feeds both FromName and ApiLoginField.
        /// </summary>
        public static Dictionary<ParseParameterMappings, string> DefaultFmiParseParameterMappings = new Dictionary<ParseParameterMappings, string>
        {
            {ParseParameterMappings.AttachmentFileName, "UniqueId"},
            {ParseParameterMappings.AttachmentFileExtension, "FileType" },
            {ParseParameterMappings.FromName, "UserName" },
            {ParseParameterMappings.CoversheetFromCompany, "UserCompany" },
            {ParseParameterMappings.ToName, "FaxName" },
            {ParseParameterMappings.CoversheetToCompany, "FaxCompany" },
            {ParseParameterMappings.CoversheetToFax, "FaxNumber" },
            {ParseParameterMappings.CoversheetMessage, "FaxComments" },
            {ParseParameterMappings.ApiLoginField, "UserName" },
            {ParseParameterMappings.CoversheetTo, "FaxName" },
            {ParseParameterMappings.BillingCode, "RecordID" },
            {ParseParameterMappings.JobName, "UniqueID" },
            {ParseParameterMappings.TermNumber, "FaxNumber" },
            {ParseParameterMappings.TableMapField, "UserID" },
            {ParseParameterMappings.FeedbackEmail, "UserID" },
            {ParseParameterMappings.Custom1, "UniqueId" },
            {ParseParameterMappings.Custom2, "UserID" },
            {ParseParameterMappings.Custom3, "RecordID" },
            {ParseParameterMappings.Custom4, "RecordType" }
        };
        /// <summary>
        /// Defaults shared by CftPrinterProcessor and CftIppPrinterProcessor. The values are dotted
        /// names, and Document.Name feeds both TermNumber and CoversheetToFax.
        /// </summary>
        public static Dictionary<ParseParameterMappings, string> DefaultCftPrinterParameterMappings = new Dictionary<ParseParameterMappings, string>
        {
            {ParseParameterMappings.TermNumber, "Document.Name" },
            {ParseParameterMappings.CoversheetToFax, "Document.Name"},
            {ParseParameterMappings.TableMapField, "Document.UserName"},
            {ParseParameterMappings.FeedbackEmail, "Document.UserName"},
            {ParseParameterMappings.Custom1, "Device.DeviceName"},
            {ParseParameterMappings.Custom2, "Document.MachineName"},
            {ParseParameterMappings.Custom3, "Document.UserName"},
            {ParseParameterMappings.Custom4, "Document.JobID"},
        };
        /// <summary>
        /// CSV defaults: only the fax number and attachment path columns.
        /// </summary>
        public static Dictionary<ParseParameterMappings, string> DefaultCsvParseParameterMappings = new Dictionary<ParseParameterMappings, string>
        {
            {ParseParameterMappings.TermNumber, "FaxNumber"},
            {ParseParameterMappings.AttachmentPath, "FilePath"},
        };
        /// <summary>
        /// The mappings being edited. The id constructor assigns the loaded config's list itself,
        /// not a copy. Add, delete and default rebuild change this list, and the grid only shows
        /// views built from it.
        /// </summary>
        private List<ParseParameterMapping> _parseParameters = null;

        public frmDropFolderConfig()
        {
            // Designer setup must come first; every control used below is created there.
            InitializeComponent();
            // A failure while reading the branding icon is swallowed, leaving the designer icon in
            // place.
            try
            {
                if (BrandingController.ApplicationIcon != null)
                {
                    Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }

            // The form reports Cancel unless btnSave_Click succeeds and sets OK, so closing it any
            // other way counts as a cancel.
            DialogResult = DialogResult.Cancel;

            _id = Guid.NewGuid();
            // The validator checks exactly these thirteen controls. The combo boxes for the
            // mapping sources are not in this set.
            _validator = new Validator(
                cmbProcessorType,
                txtDescription,
                txtFilePattern,
                txtExecutionString,
                txtFaxConfigName,
                txtDropFolderPath,
                txtDropFolderPurgeInterval,
                txtTempFolderPath,
                txtTempFolderPurgeInterval,
                txtSuccessFolderPath,
                txtSuccessFolderPurgeInterval,
                txtFailureFolderPath,
                txtFailureFolderPurgeInterval
                ).WithErrorsCapturing(false);

            // Applies the initial enable and visible state from the designer defaults.
            UpdateEnabledControls(null, null);
        }

        public frmDropFolderConfig(Guid id)
            : this()
        {
            // The data sources are bound before any SelectedItem is set. SelectedItem can only
            // select a value already in the list, and the boxed enum values from GetValues match
            // the record's enum fields by equality.
            cmbCoversheetDataSource.DataSource = Enum.GetValues(typeof(CoversheetDataConfigSource));
            cmbCoversheetSource.DataSource = Enum.GetValues(typeof(CoversheetConfigSource));
            cmbFaxParametersSource.DataSource = Enum.GetValues(typeof(FaxParamSource));
            cmbProcessorType.DataSource = Enum.GetValues(typeof(ProcessorType));
            cmbProductMapField.DataSource = Enum.GetValues(typeof(WfProductConfigMapField));
            cmbProductSource.DataSource = Enum.GetValues(typeof(ProductConfigSource));
            cmbPrireniaUserMapField.DataSource = Enum.GetValues(typeof(WfLoginConfigMapField));
            cmbPrireniaUserSource.DataSource = Enum.GetValues(typeof(LoginConfigSource));
            cmbFeedbackEmailSource.DataSource = Enum.GetValues(typeof(FeedbackEmailSource));

            // An unknown id gives a default DropFolderConfig. An empty Id is replaced so that save
            // will insert a new row under a fresh key.
            DropFolderConfig df = DalController.DropFolderConfigGetById(id) ?? new DropFolderConfig();
            if (df.Id == Guid.Empty) df.Id = Guid.NewGuid();

            _id = df.Id;
            // Seconds are shown as whole days, rounded down. For example, 1209600 s becomes 14.0
            // days and shows "14", while 100000 s becomes about 1.16 days and shows "1".
            txtDropFolderPurgeInterval.Text = ((int)Math.Floor(TimeSpan.FromSeconds(df.DropPath.PurgeFileAgeSecs).TotalDays)).ToString();
            txtFailureFolderPurgeInterval.Text = ((int)Math.Floor(TimeSpan.FromSeconds(df.FailedPath.PurgeFileAgeSecs).TotalDays)).ToString();
            txtSuccessFolderPurgeInterval.Text = ((int)Math.Floor(TimeSpan.FromSeconds(df.SuccessPath.PurgeFileAgeSecs).TotalDays)).ToString();
            txtTempFolderPurgeInterval.Text = ((int)Math.Floor(TimeSpan.FromSeconds(df.TempPath.PurgeFileAgeSecs).TotalDays)).ToString();
            txtDescription.Text = df.Description;
            txtDropFolderPath.Text = df.DropPath.FullPath;
            txtExecutionString.Text = df.ExecuteString;
            txtFailureFolderPath.Text = df.FailedPath.FullPath;
            _config = df.FaxConfig;
            // The name box is read-only and shows only the Description. An empty box is what the
            // validator sees when no fax config is set.
            if (df.FaxConfig != null) txtFaxConfigName.Text = df.FaxConfig.Description ?? "";
            txtFilePattern.Text = df.FilePattern;
            txtSuccessFolderPath.Text = df.SuccessPath.FullPath;
            txtTempFolderPath.Text = df.TempPath.FullPath;

            chkEnabled.Checked = df.Enabled;
            chkDropFolderPurgeEnabled.Checked = df.DropPath.PurgeActive;
            chkFailureFolderPurgeEnabled.Checked = df.FailedPath.PurgeActive;
            chkGetFaxResults.Checked = df.GetResult;
            chkSuccessFolderPurgeEnabled.Checked = df.SuccessPath.PurgeActive;
            chkTempFolderPurgeEnabled.Checked = df.TempPath.PurgeActive;

            cmbCoversheetDataSource.SelectedItem = df.CoversheetParamSourceType;
            cmbCoversheetSource.SelectedItem = df.CoversheetSourceType;
            cmbFaxParametersSource.SelectedItem = df.FaxParamSourceType;
            // Setting the processor type fires SelectedIndexChanged, so UpdateEnabledControls
            // already runs here with the other combo boxes partly filled.
            cmbProcessorType.SelectedItem = df.ProcessorType;
            cmbProductMapField.SelectedItem = df.ProductConfigMapField;
            cmbProductSource.SelectedItem = df.ProductSourceType;
            cmbPrireniaUserMapField.SelectedItem = df.LoginConfigMapField;
            cmbPrireniaUserSource.SelectedItem = df.WfUserSourceType;
            cmbFeedbackEmailSource.SelectedItem = df.FeedbackEmailSourceType;
            chkUseEmailFromAddrForFeedback.Checked = df.UseEmailFromAddrForFeedback;

            // Loads the grid from the config's own mapping list.
            _parseParameters = df.ParameterMappings;
            LoadParseParameters();

            // Runs once more now that every combo box and checkbox holds the loaded values.
            UpdateEnabledControls(null, null);
        }

        /// <summary>
        /// Recomputes the whole form state from scratch on each call, whatever the sender is. This
        /// makes it safe to wire to every checkbox and combo box and to call with nulls.
        /// </summary>
        private void UpdateEnabledControls(object sender, EventArgs e)
        {
            bool convertOnly = false;
            bool execute = false;
            bool transmitOnly = false;
            bool isPrintDriverProc = false;


            // _validator is created after InitializeComponent, so this covers any call made before
            // it exists. Validation is switched on and off with the Enabled checkbox.
            if (_validator != null) _validator.Enabled = chkEnabled.Checked;

            // With no processor type selected, the mapping panel keeps its current visibility and
            // all four flags stay false.
            if (cmbProcessorType.SelectedItem != null)
            {
                ProcessorType convertType = (ProcessorType)cmbProcessorType.SelectedItem;
                execute = ProcessorType.ExecuteFileProcessor == convertType;
                bool fclFileIn = convertType == ProcessorType.FclFileProcessor;
                bool fmiFileIn = convertType == ProcessorType.FmiFileProcessor;
                bool csvFileIn = convertType == ProcessorType.CsvFileProcessor;
                isPrintDriverProc = convertType == ProcessorType.CftIppPrinterProcessor || convertType == ProcessorType.CftPrinterProcessor;
                convertOnly = convertType == ProcessorType.EmailFileProcessor;
                transmitOnly = convertType == ProcessorType.XeroxSmbProcessor;
                

                // Only the FCL, FMI, CSV and two printer processor types use parse mappings. For
                // any other type the grid and its buttons are hidden and the "processor type only"
                // hint is shown.
                bool showParams = fclFileIn ||
                                  fmiFileIn ||
                                  isPrintDriverProc ||
                                  csvFileIn;


                lblParseParamMappingsDescription.Visible = !showParams;
                lblParseParamMappingsDescription.Enabled = !showParams;

                pnlParseParamButtons.Enabled = showParams;
                pnlParseParamButtons.Visible = showParams;
                dgvParseParameterMappings.Enabled = showParams;
                dgvParseParameterMappings.Visible = showParams;
            }
            if (cmbPrireniaUserSource.SelectedItem != null)
            {
                LoginConfigSource userSource = (LoginConfigSource)cmbPrireniaUserSource.SelectedItem;
                // The user mapped-field box is only editable when the user source is MapToLogin.
                cmbPrireniaUserMapField.Enabled = userSource == LoginConfigSource.MapToLogin;
            }
            if (cmbProductSource.SelectedItem != null)
            {
                ProductConfigSource productSource = (ProductConfigSource)cmbProductSource.SelectedItem;
                // Likewise, the product mapped field only applies when the source is MapToFaxLine.
                cmbProductMapField.Enabled = productSource == ProductConfigSource.MapToFaxLine;
            }


            // The execute processor uses the execution string and the drop and temp folders.
            // Source mappings and the success and failure folders are disabled for it.
            txtExecutionString.Enabled = execute;

            pnlSourceMappings.Enabled = !execute;
            pnlSuccessDir.Enabled = !execute;
            pnlFailureDir.Enabled = !execute;

            // The file pattern is locked for the Xerox SMB and printer types. The printer types
            // also overwrite it with "*.ini" on every call, replacing any loaded pattern.
            txtFilePattern.Enabled = !(transmitOnly || isPrintDriverProc);
            if (isPrintDriverProc) txtFilePattern.Text = "*.ini";

            // The "use From address" option is shown only for the email processor type.
            chkUseEmailFromAddrForFeedback.Visible = convertOnly;


            // Each purge interval box is editable only while its own Purge Enabled box is checked.
            txtDropFolderPurgeInterval.Enabled = chkDropFolderPurgeEnabled.Checked;
            txtTempFolderPurgeInterval.Enabled = chkTempFolderPurgeEnabled.Checked;
            txtSuccessFolderPurgeInterval.Enabled = chkSuccessFolderPurgeEnabled.Checked;
            txtFailureFolderPurgeInterval.Enabled = chkFailureFolderPurgeEnabled.Checked;

            lblOutboundActions.Visible = chkGetFaxResults.Checked;
        }

        /// <summary>
        /// Field validation shows its message box first. The mapping check only runs, and shows its
        /// own box, when the fields pass.
        /// </summary>
        public bool ValidateForm()
        {
            return _validator.ValidateWithMessageBox("Complete all required fields", "Missing Required Fields") && ValidateParamMapping(true);
        }

        /// <summary>
        /// Same checks as ValidateForm, but with no dialogs; it returns only the combined result.
        /// </summary>
        public bool ValidateFormsWithoutMessageBox()
        {
            return _validator.Validate() && ValidateParamMapping(false);
        }

        private bool ValidateParamMapping(bool showMessagebox)
        {
            // The Add and Delete buttons are never toggled themselves. Their Enabled reads false
            // while pnlParseParamButtons is disabled, so required mappings are checked only for
            // processor types that show the mapping panel. For other types this returns true.
            if (btnParseParameterAdd.Enabled || btnDeleteParseParameterMapping.Enabled)
            {
                // A mapping counts as present when its PrireniaParameter equals the enum member's
                // name, so the string form of ParseParameterMappings must match what is stored.
                // This query is deferred and runs again on every Count() and the foreach below.
                var missingMappings = RequiredParseParameterMappings.Where(x => !_parseParameters.Any(p => p.PrireniaParameter == x.ToString()));
                if (missingMappings.Count() == 0)
                {
                    return true;
                }
                else if (showMessagebox)
                {
                    string sError = "Some required Parse Parameter Mappings are missing: ";
                    // For a single missing entry the text is singular. Without TermNumber, for
                    // example, the box reads "A required Parse Parameter Mapping is missing:"
                    // followed by "- TermNumber", under the title "Missing Required Field".
                    if (missingMappings.Count() == 1)
                    {
                        sError = "A required Parse Parameter Mapping is missing: ";
                    }
                    foreach (var m in missingMappings)
                    {
                        sError += "\n  - " + m.ToString();
                    }
                    MessageBox.Show(sError, "Missing Required Field" + (missingMappings.Count() == 1 ? "" : "s"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return false;
            }
            return true;
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves DialogResult at the Cancel set in the constructor.
            Close();
        }

        /// <summary>
        /// Turns a day count into seconds. For example, "14" becomes 1209600. When parsing fails
        /// and defaultNotThrow is true, TryParse has left days at 0, so 0 is returned. When it is
        /// false, an exception is raised for btnSave_Click to report.
        /// </summary>
        private int ParseDaysToSeconds(string text, bool defaultNotThrow)
        {
            if (int.TryParse(text, out int days))
            {
                return (int)Math.Floor(TimeSpan.FromDays(days).TotalSeconds);
            }
            else if(defaultNotThrow) { return days; }

            throw new Exception("Invalid number of days for purge interval.");
        }

        private void SavePurge(DropFolderConfig config)
        {
            var purge = config.DropPath;
            var value = txtDropFolderPurgeInterval.Text;
            // The flag is written first and then drives the parse. Invalid text only throws for a
            // folder whose purge is active; an inactive folder stores 0 seconds instead.
            var active = config.DropPath.PurgeActive = chkDropFolderPurgeEnabled.Checked;
            purge.PurgeFileAgeSecs = ParseDaysToSeconds(value, !active);

            purge = config.FailedPath;
            value = txtFailureFolderPurgeInterval.Text;
            active = config.FailedPath.PurgeActive = chkFailureFolderPurgeEnabled.Checked;
            purge.PurgeFileAgeSecs = ParseDaysToSeconds(value, !active);

            purge = config.SuccessPath;
            value = txtSuccessFolderPurgeInterval.Text;
            active = config.SuccessPath.PurgeActive = chkSuccessFolderPurgeEnabled.Checked;
            purge.PurgeFileAgeSecs = ParseDaysToSeconds(value, !active);

            purge = config.TempPath;
            value = txtTempFolderPurgeInterval.Text;
            active = config.TempPath.PurgeActive = chkTempFolderPurgeEnabled.Checked;
            purge.PurgeFileAgeSecs = ParseDaysToSeconds(value, !active);
        }

        /// <summary>
        /// ValidateForm gates the save. Any exception after that, including a purge-interval parse
        /// error, is caught and shown as a message, and the form stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateForm())
                {
                    return;
                }
                // A new object is built rather than the loaded one being reused, so every stored
                // field comes from the controls. Only the Id carries over.
                DropFolderConfig df = new DropFolderConfig
                {
                    Id = _id
                };
                // Purge values are set first, so an invalid active interval stops the save before
                // the database is touched.
                SavePurge(df);
                df.Description = txtDescription.Text;
                df.DropPath.FullPath = txtDropFolderPath.Text;
                df.ExecuteString = txtExecutionString.Text;
                df.FailedPath.FullPath = txtFailureFolderPath.Text;
                df.FaxConfig = _config ?? new FaxConfigOutbound();
                df.FilePattern = txtFilePattern.Text;
                df.SuccessPath.FullPath = txtSuccessFolderPath.Text;
                df.TempPath.FullPath = txtTempFolderPath.Text;
                df.Enabled = chkEnabled.Checked;

                df.GetResult = chkGetFaxResults.Checked;

                // These unboxing casts read the current selection of every combo box, including
                // ones that are disabled or hidden for the chosen processor type.
                df.CoversheetParamSourceType = (CoversheetDataConfigSource)cmbCoversheetDataSource.SelectedItem;
                df.CoversheetSourceType = (CoversheetConfigSource)cmbCoversheetSource.SelectedItem;
                df.FaxParamSourceType = (FaxParamSource)cmbFaxParametersSource.SelectedItem;
                df.ProcessorType = (ProcessorType)cmbProcessorType.SelectedItem;
                df.ProductConfigMapField = (WfProductConfigMapField)cmbProductMapField.SelectedItem;
                df.ProductSourceType = (ProductConfigSource)cmbProductSource.SelectedItem;
                df.LoginConfigMapField = (WfLoginConfigMapField)cmbPrireniaUserMapField.SelectedItem;
                df.WfUserSourceType = (LoginConfigSource)cmbPrireniaUserSource.SelectedItem;
                df.FeedbackEmailSourceType = (FeedbackEmailSource)cmbFeedbackEmailSource.SelectedItem;
                df.UseEmailFromAddrForFeedback = chkUseEmailFromAddrForFeedback.Checked;

                // Insert or update is chosen by whether a row with this Id already exists.
                if (DalController.DropFolderConfigGetById(df.Id) == null) DalController.DropFolderConfigInsert(df);
                else DalController.DropFolderConfigUpdate(df);

                // The grid edits are merged against the stored mappings, matching on
                // PrireniaParameter. Rows whose ParseParameter changed are updated, new rows are
                // inserted, and stored rows missing from the list are deleted. These calls run
                // after the config row is written, so a failure here leaves the config saved with
                // only some of the mappings applied.
                List<ParseParameterMapping> existingMappings = DalController.ParseParameterMappingGetByDropFolderConfigId(df.Id);
                foreach (ParseParameterMapping ppm in _parseParameters)
                {
                    bool found = false;
                    foreach (ParseParameterMapping ppm2 in existingMappings)
                    {
                        if (ppm2.PrireniaParameter == ppm.PrireniaParameter)
                        {
                            found = true;
                            // Only the mapping's ParseParameter is compared. The grid's own object
                            // is what gets written.
                            if (ppm2.ParseParameter != ppm.ParseParameter) DalController.ParseParameterMappingUpdate(ppm);
                        }
                    }
                    if (!found) DalController.ParseParameterMappingInsert(ppm);
                }
                foreach (ParseParameterMapping ppm in existingMappings)
                {
                    bool found = false;
                    foreach (ParseParameterMapping ppm2 in _parseParameters)
                    {
                        if (ppm.PrireniaParameter == ppm2.PrireniaParameter) found = true;
                    }
                    if (!found) DalController.ParseParameterMappingDelete(ppm);
                }
                // Runs after all the writes, and replaces AppConfig.DalConfig with the result of
                // SetAppConfigCaching.
                AppConfig.DalConfig = CacheProcessController.SetAppConfigCaching();
                // Sets OK before the message and Close, so the caller sees a successful save.
                DialogResult = DialogResult.OK;
                MessageBox.Show("Drop Folder Configuration successfully saved. Changes to this configuration requires a service restart on all nodes.");
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving Drop Folder configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Removes every mapping whose PrireniaParameter equals the selected row's CftParameter
        /// cell, then rebuilds the grid. Any exception on the way, such as a null cell value, falls
        /// through to the error message below, as does having no row selected.
        /// </summary>
        private void btnDeleteParseParameterMapping_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvParseParameterMappings.SelectedRows.Count > 0)
                {
                    DataGridViewCell cell = dgvParseParameterMappings.SelectedRows[0].Cells["CftParameter"];
                    if (cell != null)
                    {
                        object val = cell.Value;
                        // The grid is detached before the list is changed and rebound by
                        // LoadParseParameters.
                        dgvParseParameterMappings.DataSource = null;

                        string value = val.ToString();

                        // Walks backward so that RemoveAt does not shift entries that are still to
                        // be checked.
                        for (int i = _parseParameters.Count - 1; i >= 0; i--)
                        {
                            if (_parseParameters[i].PrireniaParameter == value)
                            {
                                _parseParameters.RemoveAt(i);
                            }
                        }

                        LoadParseParameters();
                        return;
                    }
                }
            }
            catch { }
            MessageBox.Show("Deleting an item requires a valid item to be selected", "User Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Wraps each mapping in a view and binds a new sortable list. This list is separate from
        /// _parseParameters, so the grid's sorting does not reorder the mappings. The view type
        /// must expose a DropFolderConfigId column for the next line.
        /// </summary>
        private void LoadParseParameters()
        {
            List<ParseParameterMappingView> mappingViews = new List<ParseParameterMappingView>();
            foreach (ParseParameterMapping ppm in _parseParameters)
            {
                mappingViews.Add(new ParseParameterMappingView(ppm));
            }
            dgvParseParameterMappings.DataSource = new SortableBindingList<ParseParameterMappingView>(mappingViews);
            dgvParseParameterMappings.Columns["DropFolderConfigId"].Visible = false;
        }

        private void btnParseParameterAdd_Click(object sender, EventArgs e)
        {
            frmParseParameterMappingAdd addForm = new frmParseParameterMappingAdd();
            // A cancelled dialog, or one that returns no mapping, leaves the list unchanged.
            if (addForm.ShowDialog() == DialogResult.OK && addForm.ParameterMappingAdded != null)
            {
                bool found = false;
                foreach (ParseParameterMapping o in _parseParameters)
                {
                    // Each parameter may have at most one mapping. The save merge relies on this,
                    // because it matches rows by PrireniaParameter alone.
                    if (o.PrireniaParameter == addForm.ParameterMappingAdded.PrireniaParameter) found = true;
                }
                if (found)
                {
                    MessageBox.Show("Cannot add the Parse Parameter Mapping as the parameter selected already has a mapping.");
                }
                else
                {
                    // New mappings take this form's _id so they are written under the
                    // configuration being saved.
                    addForm.ParameterMappingAdded.DropFolderConfigId = _id;
                    _parseParameters.Add(addForm.ParameterMappingAdded);
                    LoadParseParameters();
                }
            }
        }

        private void FolderBrowseClick(object sender, EventArgs e)
        {
            if(_folderBrowseButtonNameToTextBoxMap == null)
            {
                _folderBrowseButtonNameToTextBoxMap = new Dictionary<string, TextBox>
                {
                    { btnDropFolderBrowse.Name, txtDropFolderPath},
                    { btnTempFolderBrowse.Name, txtTempFolderPath},
                    { btnSuccessFolderBrowse.Name, txtSuccessFolderPath},
                    { btnFailureFolderBrowse.Name, txtFailureFolderPath}
                };
            }

            // Buttons not in the map are ignored. The path box is validated again right after the
            // dialog fills it.
            if(_folderBrowseButtonNameToTextBoxMap.TryGetValue(((Button)sender).Name, out TextBox txt))
            {
                FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    txt.Text = folderBrowserDialog1.SelectedPath;
                    _validator.Validate(txt);
                }
            }
        }

        /// <summary>
        /// Validation of the name box runs even when the lookup is cancelled, so its required-field
        /// state shows either way.
        /// </summary>
        private void btnFaxConfigLookup_Click(object sender, EventArgs e)
        {
            frmFaxConfigOutboundLookup frm = new frmFaxConfigOutboundLookup();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _config = frm.SelectedFaxConfigOutbound;
                txtFaxConfigName.Text = _config.Description ?? "";
            }
            _validator.Validate(txtFaxConfigName);
        }

        /// <summary>
        /// Replaces all current mappings with the defaults for the selected processor type. Each
        /// key's enum name becomes the PrireniaParameter and the value becomes the ParseParameter.
        /// </summary>
        private void btnParseParameterDefault_Click(object sender, EventArgs e)
        {
            dgvParseParameterMappings.DataSource = null;
            // The list is cleared first, so for any processor type without a default set the grid
            // ends up empty.
            _parseParameters.Clear();
            if ((ProcessorType)cmbProcessorType.SelectedItem == ProcessorType.FclFileProcessor) 
                _parseParameters = DefaultFclParseParameterMappings
                    .Select(map => new ParseParameterMapping(map.Key.ToString(), map.Value))
                    .ToList();
            if ((ProcessorType)cmbProcessorType.SelectedItem == ProcessorType.FmiFileProcessor)
                _parseParameters = DefaultFmiParseParameterMappings
                    .Select(map => new ParseParameterMapping(map.Key.ToString(), map.Value))
                    .ToList();
            if ((ProcessorType)cmbProcessorType.SelectedItem == ProcessorType.CftPrinterProcessor || (ProcessorType)cmbProcessorType.SelectedItem == ProcessorType.CftIppPrinterProcessor)
                _parseParameters = DefaultCftPrinterParameterMappings
                    .Select(map => new ParseParameterMapping(map.Key.ToString(), map.Value))
                    .ToList();
            if ((ProcessorType)cmbProcessorType.SelectedItem == ProcessorType.CsvFileProcessor)
                _parseParameters = DefaultCsvParseParameterMappings
                    .Select(map => new ParseParameterMapping(map.Key.ToString(), map.Value))
                    .ToList();
            // Default mappings carry no owner until stamped with _id here, which lets save insert
            // them under this configuration.
            _parseParameters.ForEach(map => map.DropFolderConfigId = _id);
            LoadParseParameters();
        }
    }
}
