/*
 * Loads saved settings into the form's controls when it opens and checks the application settings
 * before they are accepted. The constructor registers one Validator per settings area, each keyed
 * by a constant. The Load handler initialises AppConfig, fills every tab through a fixed sequence
 * of loaders, and only then starts the service-check timer. HandleConfigTest runs a chain of
 * checks and stops at the first that fails: required fields, API reachability, admin credentials,
 * archiver, then module licences. The API and credential checks swap a Config built from the text
 * boxes into the shared AppConfig.DalConfig and put the previous one back in finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using System.Security.Cryptography;
using SELVILOR.SDK.Common;
using Config = CloudFaxToolkit.Common.DAL.Config;
using System.Threading;
using System.DirectoryServices.AccountManagement;
using static CloudFaxToolkit.Common.Controllers.LicenseChecker;
using SELVILOR.SDK.Models;
using System.Security.Policy;
using static CloudFaxToolkit.Common.Controllers.DalController;
using SuperCommon;

namespace CloudFaxToolkit.Gui
{
    public partial class frmCFT : Form
    {
        private System.Windows.Forms.Label labelTempInboundFiles;
        private System.Windows.Forms.Label labelInboundRoutingPerms;
        private System.Windows.Forms.Label labelRecommendedPurge;
        private System.Windows.Forms.Label labelNonMappedDestination;
        private System.Windows.Forms.TabControl tabConfigs;
        private System.Windows.Forms.TabPage tabConfigApplication;
        private System.Windows.Forms.Panel pnlConfigSave;
        private System.Windows.Forms.Button btnConfigRefresh;
        private System.Windows.Forms.Button btnConfigSave;
        private System.Windows.Forms.Panel pnlModules;
        private System.Windows.Forms.CheckBox chkConfigHaEnable;
        private System.Windows.Forms.CheckBox chkConfigAdEmailSenderSyncEnable;
        private System.Windows.Forms.CheckBox chkConfigAdUserSyncEnable;
        private System.Windows.Forms.CheckBox chkConfigOutboundResultsEnable;
        private System.Windows.Forms.CheckBox chkConfigInboundEnable;
        private System.Windows.Forms.CheckBox chkConfigDropFolderEnable;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel pnlApiAdminCred;
        private System.Windows.Forms.Button btnConfigApiTest;
        private System.Windows.Forms.TextBox txtConfigApiUrl;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtConfigApiUser;
        private System.Windows.Forms.TextBox txtConfigApiPassword;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage tabConfigInbound;
        private System.Windows.Forms.TabControl tabControl5;
        private System.Windows.Forms.TabPage tabInboundGeneralConfig;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Button btnInboundConfigRefresh;
        private System.Windows.Forms.Button btnInboundConfigSave;
        private System.Windows.Forms.Panel pnlInboundConfigApiCredentials;
        private System.Windows.Forms.Button btnConfigInboundApiTest;
        private System.Windows.Forms.Label lblInboundConfigCredentials;
        private System.Windows.Forms.Label lblInboundConfigUser;
        private System.Windows.Forms.TextBox txtInboundWfApiUser;
        private System.Windows.Forms.TextBox txtInboundWfApiPassword;
        private System.Windows.Forms.Label lblInboundConfigPassword;
        private System.Windows.Forms.Panel pnlInboundConfigTempDirectory;
        private System.Windows.Forms.Label lblInboundConfigTempDirectory;
        private System.Windows.Forms.Button btnBrowseInboundTempPath;
        private System.Windows.Forms.CheckBox chkInboundTempPurgeActive;
        private System.Windows.Forms.Label lblInboundConfigPurgeInterval;
        private System.Windows.Forms.TextBox txtInboundTempFullPath;
        private System.Windows.Forms.Label lblInboundConfigTempPath;
        private System.Windows.Forms.Panel pnlInboundConfigUnrouted;
        private System.Windows.Forms.Label lblInboundConfigUnroutedHeader;
        private System.Windows.Forms.Button btnBrowseInboundUnroutedPath;
        private System.Windows.Forms.Label lblInboundConfigUnroutedPath;
        private System.Windows.Forms.TextBox txtInboundUnroutedFullPath;
        private System.Windows.Forms.TabPage tabInboundActionConfigs;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Button btnInboundActionConfigAdd;
        private System.Windows.Forms.Button btnInboundActionConfigRefresh;
        private System.Windows.Forms.Button btnInboundActionConfigEdit;
        private System.Windows.Forms.DataGridView dgvConfigInboundActionConfigs;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox chkInboundActionsConfigFilterDisabled;
        private System.Windows.Forms.Button btnInboundActionConfigsFilter;
        private System.Windows.Forms.TextBox txtConfigInboundActionConfigFaxNumberFilter;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabConfigEmail;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Button btnConfigInboundSmtpSave;
        private System.Windows.Forms.Button btnConfigInboundSmtpRefresh;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.TextBox txtInboundEmailBody;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtInboundEmailFrom;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtInboundEmailSubject;
        private System.Windows.Forms.CheckBox chkInboundEmailUseHtml;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbConfigInboundSmtpAuthType;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox chkConfigInboundSmtpUseSsl;
        private System.Windows.Forms.TextBox txtConfigInboundSmtpPassword;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtConfigInboundSmtpUser;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtConfigInboundSmtpPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtConfigInboundSmtpServer;
        private System.Windows.Forms.TabPage tabOutbound;
        private System.Windows.Forms.TabControl tabControl4;
        private System.Windows.Forms.TabPage tabOutboundFaxConfig;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Button btnConfigFaxConfigOutboundEdit;
        private System.Windows.Forms.Button btnConfigFaxConfigOutboundAdd;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button btnConfigFaxConfigOutboundFilter;
        private System.Windows.Forms.TextBox txtConfigFaxConfigOutboundDescFilter;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.DataGridView dgvConfigFaxConfigurations;
        private System.Windows.Forms.TabPage tabDropFolderConfig;
        private System.Windows.Forms.CheckBox chkConfigDropFolderHideDisabled;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Button btnDropFolderConfigAdd;
        private System.Windows.Forms.Button btnDropFolderConfigEdit;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.DataGridView dgvConfigDropFolderConfigs;
        private System.Windows.Forms.TabPage tabFaxConfigMapping;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Button btnFaxConfigMappingAdd;
        private System.Windows.Forms.Button btnFaxConfigMappingDelete;
        private System.Windows.Forms.Button btnFaxConfigMappingUpdate;
        private System.Windows.Forms.DataGridView dgvFaxConfigMappings;
        private System.Windows.Forms.TabPage tabDeviceCinfug;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Button btnConfigDeviceAdd;
        private System.Windows.Forms.Button btnConfigDeviceDelete;
        private System.Windows.Forms.Button btnConfigDeviceEdit;
        private System.Windows.Forms.DataGridView dgvDeviceConfigs;
        private System.Windows.Forms.TabPage tabAdSyncs;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Button btnConfigureAdUserSync;
        private System.Windows.Forms.Button btnConfigureAdEmailSenderSync;
        private System.Windows.Forms.CheckBox chkConfigOutboundSync;
        private System.Windows.Forms.ComboBox cmbConfigApiEncoding;
        private System.Windows.Forms.Label label3655;
        private System.Windows.Forms.DateTimePicker dtpInboundStart;
        private System.Windows.Forms.CheckBox chkInboundSetSyncDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkConfigAlertEnable;
        private System.Windows.Forms.Label lblConfigModulesDesc;
        private System.Windows.Forms.NumericUpDown numInboundTempPurgeAgeDays;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1234;
        private System.Windows.Forms.Button btnFaxConfigMappingFilter;
        private System.Windows.Forms.RadioButton radFaxNumber;
        private System.Windows.Forms.TextBox txtFaxConfigMappingFilter;
        private System.Windows.Forms.RadioButton radMappingValue;
        private System.Windows.Forms.Panel panel2asdf;
        private System.Windows.Forms.Button btnFilterDevice;
        private System.Windows.Forms.TextBox txtFilterDevice;
        private System.Windows.Forms.Label label1asdf;
        private System.Windows.Forms.Button btnInboundActionConfigDisable;
        private System.Windows.Forms.Label lblInboundActionConfigTitle;
        private System.Windows.Forms.Label lblInboundActionConfigDescriptiveText;
        private System.Windows.Forms.Panel pnlServiceCheck;
        private System.Windows.Forms.Button cmdServiceStart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.Button cmdServiceStop;
        private System.Windows.Forms.Button cmdServiceRestart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Started at the end of frmCFT_Load, once all configuration tabs have been filled, so its
        /// ticks never run against empty controls.
        /// </summary>
        private System.Windows.Forms.Timer timer_bkWorkerCheck;
        private System.ComponentModel.BackgroundWorker bkWorker_CheckService;
        private System.Windows.Forms.Label lbl_WorkerStatus;
        private System.Windows.Forms.Label lblRestartRequired;
        private System.Windows.Forms.TabPage tabRfConnect;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NumericUpDown nudRfConnectPurgeInterval;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnRfConnectAttachmentPathBrowse;
        private System.Windows.Forms.CheckBox chkRfConnectPurgeEnabled;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRfConnectAttachmentPath;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkRfConnectCreateActions;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbRfConnectApplicationName;
        private System.Windows.Forms.TextBox txtRfConnectApplicationSource;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnRfConnectRefresh;
        private System.Windows.Forms.Button btnRfConnectSave;
        private System.Windows.Forms.Panel pnlVersionCheck;
        private System.Windows.Forms.Label lblAppUpgradeVersion;
        private System.Windows.Forms.Button btnVersionUpgrade;
        private System.Windows.Forms.Label lblDbVersion;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.Label label3666;
        private System.Windows.Forms.Label lblDbUpgradeVersion;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtRfServerGuid;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Panel plnEntities;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button cmdRfConnectSendingUser;
        private System.Windows.Forms.Button cmdRfConnectSendingProduct;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtRfConnectSendingUser;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtRfConnectSendingProduct;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button cmdSelectRfServerTransportUser;
        private System.Windows.Forms.TextBox txtRfServerTransportUser;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtInstanceName;
        private System.Windows.Forms.TabPage tabConfigOutbound;
        private System.Windows.Forms.TabControl tabControlOutbound;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Button btnOutboundConfigRefresh;
        private System.Windows.Forms.Button btnOutboundConfigSave;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.NumericUpDown numOutboundTempPurgeAgeDays;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnBrowseOutboundTempPath;
        private System.Windows.Forms.CheckBox chkOutboundTempPurgeActive;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtOutboundTempFullPath;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Button btnOutboundActionConfigDisable;
        private System.Windows.Forms.Button btnOutboundActionConfigAdd;
        private System.Windows.Forms.Button btnOutboundActionConfigRefresh;
        private System.Windows.Forms.Button btnOutboundActionConfigEdit;
        private System.Windows.Forms.DataGridView dgvConfigOutboundActionConfigs;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.CheckBox chkOutboundActionHideDisabled;
        private System.Windows.Forms.Label lblOutboundActionSource;
        private System.Windows.Forms.ComboBox cmbOutboundActionType;
        private System.Windows.Forms.Button btnOutboundActionClearFilter;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtOutboundActionSourceDescription;
        private System.Windows.Forms.Button btnOutboundActionSelectSource;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox chkOutboundSyncSetSyncDate;
        private System.Windows.Forms.Button btnOutboundSyncApiTest;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtOutboundSyncUser;
        private System.Windows.Forms.DateTimePicker dtpOutboundSyncStart;
        private System.Windows.Forms.TextBox txtOutboundSyncPassword;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Button btnOutboundSyncRefresh;
        private System.Windows.Forms.Button btnOutboundSyncSave;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label lblDbPurgeSqlCnn;
        private System.Windows.Forms.TextBox txtArchiveConnectionString;
        private System.Windows.Forms.Label lblDbPurgeRetention;
        private System.Windows.Forms.CheckBox chkPurgeEnabled;
        private System.Windows.Forms.NumericUpDown nudRetentionDays;
        private System.Windows.Forms.CheckBox chkArchiveEnabled;
        private System.Windows.Forms.Button btnTestArchive;
        private System.Windows.Forms.TextBox txtPurgeTimeToRun;
        private System.Windows.Forms.Label lblDbPurgeTimeToRunMinutes;
        private System.Windows.Forms.Label lblDbPurgeTimeToRun;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblDbPurgeRunEndMinutes;
        private System.Windows.Forms.TextBox txtPurgeTimeToRunEnd;
        private System.Windows.Forms.Button btnArchiveConnectionStringBuild;
        private System.Windows.Forms.TabPage tabDiagnostics;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Button btnCreateDiagnosticsFile;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.NumericUpDown nudDiagnosticsDays;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.LinkLabel lnkSupportEmail;
        private System.Windows.Forms.TabPage tabApplications;
        private System.Windows.Forms.TabControl tbcApplications;
        private System.Windows.Forms.TabPage tabPrintDriverClient;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.NumericUpDown numPrintDriverPurgeAgeDays;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button btnPrintDriverAttachmentBrowse;
        private System.Windows.Forms.CheckBox chkPrintDriverPurgeEnabled;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtPrintDriverAttachmentPath;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Button btnPrintDriverConfigRefresh;
        private System.Windows.Forms.Button btnPrintDriverConfigSave;
        private System.Windows.Forms.Panel panel31;
        private System.Windows.Forms.Label lblOutboundActions;
        private System.Windows.Forms.CheckBox chkPrintDriverGetFaxResults;
        private System.Windows.Forms.CheckBox chkPrintDriverEnabled;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Maps each settings area's validator constant to the controls that must be filled for it.
        /// Entries are added only in the constructor. HandleConfigTest indexes VALIDATOR_CONFIG
        /// directly, so a missing key would throw KeyNotFoundException instead of returning false.
        /// </summary>
        private readonly Dictionary<string, Validator> _validators = new Dictionary<string, Validator>();
        /// <summary>
        /// Whole-hour UTC offset, taken once when the form is built. Convert.ToInt32 rounds
        /// half-hour offsets to the nearest even number: +5.5 becomes 6, +4.5 becomes 4 and -3.5
        /// becomes -4. A daylight-saving change while the form is open is not picked up.
        /// </summary>
        private int timeZoneOffset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);
        /// <summary>
        /// Starts as Guid.Empty until an outbound action id is stored here.
        /// </summary>
        private Guid selectedOutboundActionId = Guid.Empty;

        public frmCFT()
        {
            // Must come first, because the validators below capture the control fields and those
            // are null until the designer code creates them.
            InitializeComponent();

            // Any exception from the branding lookup is swallowed, so the form keeps its designer
            // icon and still opens. It also keeps its icon when ApplicationIcon is null.
            try
            {
                if (BrandingController.ApplicationIcon != null)
                {
                    this.Icon = BrandingController.ApplicationIcon;
                }
            }
            catch { }

            // Each Validator holds only the controls that must be filled for that area.
            // HandleConfigTest checks the general API settings (URL, user, password and encoding)
            // through this entry before it tries any network call.
            _validators[VALIDATOR_CONFIG] = new Validator(new Control[] {
                txtConfigApiPassword,
                txtConfigApiUser,
                txtConfigApiUrl,
                cmbConfigApiEncoding
            });

            // Inbound requires both folder paths and the inbound API user and password.
            _validators[VALIDATOR_INBOUND_CONFIG] = new Validator(new Control[] {
                txtInboundTempFullPath,
                txtInboundUnroutedFullPath,
                txtInboundWfApiUser,
                txtInboundWfApiPassword
            });

            // The SMTP validator covers a checkbox and a combo box as well as text boxes, so the
            // Validator must accept any kind of control, not just text input.
            _validators[VALIDATOR_SMTP_SETTINGS] = new Validator(new Control[] {
                txtConfigInboundSmtpServer,
                txtConfigInboundSmtpPort,
                chkConfigInboundSmtpUseSsl,
                cmbConfigInboundSmtpAuthType
            });

            // Outbound sync needs only its own API user and password.
            _validators[VALIDATOR_OUTBOUND_SYNC_SETTINGS] = new Validator(new Control[]
            {
                txtOutboundSyncUser,
                txtOutboundSyncPassword
            });

            // Outbound configuration requires only the temp folder path.
            _validators[VALIDATOR_OUTBOUND_CONFIG] = new Validator(new Control[] {
                txtOutboundTempFullPath
            });
        }

        private void frmCFT_Load(object sender, EventArgs e)
        {
            // Runs before any DalController read in this handler, so configuration reads happen in
            // the ConfigGui application mode.
            AppConfig.Init(ApplicationType.ConfigGui);

            var dalConfig = DalController.ConfigGet();
            loadConfiguration();
            // The timer starts after loadConfiguration returns. Because that call runs on the UI
            // thread, the first service check waits until every tab is filled and any warning box
            // from checkOutboundConfig has been closed.
            timer_bkWorkerCheck.Start();
        }

        /// <summary>
        /// Calls every tab loader in a fixed order. The outbound action filter must have a value
        /// before the action list loads, and the outbound warning comes after all tabs are filled.
        /// </summary>
        private void loadConfiguration()
        {
            // Picks the first action type before setOutboundActionFilterControls and
            // loadOutboundActionConfig read the filter. If the combo box has no items, this throws
            // ArgumentOutOfRangeException.
            cmbOutboundActionType.SelectedIndex = 0;
            loadRfConnectConfig();
            loadConfig();
            loadInboundConfig();
            loadOutboundConfig();
            loadInboundActionConfig();
            setOutboundActionFilterControls();
            loadOutboundActionConfig();
            loadOutboundFaxConfigs();
            loadDropFolderConfigs();
            loadFaxConfigMappings();
            loadDeviceConfigs();
            loadSmtpClientConfig();
            loadInboundEmailConfig();
            loadOutboundSyncConfig();
            loadVersion();
            // Runs after the outbound tabs are filled, so the warning appears over a form that
            // already shows the saved actions.
            checkOutboundConfig();
            loadPrintDriverConfig();
        }

        /// <summary>
        /// Shows a warning only when no outbound configuration row exists but at least one outbound
        /// action does. For example, three saved actions and a null configuration trigger the box.
        /// Saving is not blocked; the user must save the outbound tab themselves.
        /// </summary>
        private void checkOutboundConfig()
        {
            var cfg = DalController.OutboundConfigGet();
            // The action count is fetched only when the configuration is null, because && stops at
            // the first false operand.
            if (cfg == null && DalController.OutboundActionConfigGetAll().Count > 0)
            {
                MessageBox.Show("Warning: Outbound configuration does not exist but outbound actions have been configured. You must go to the outbound tab and save a configuration or the service will not start.", "Outbound configuration not found.");
            }
        }

        /// <summary>
        /// Copies the stored general Config into the application tab, then enables module
        /// checkboxes and loads the archive settings. Any exception shows one message box. Controls
        /// filled before the failure keep their new values, and the rest keep what they had.
        /// </summary>
        private void loadConfig()
        {
            try
            {
                // When nothing is stored, a default Config is used, so the assignments below still
                // run and leave the controls at that type's defaults.
                Config c = DalController.ConfigGet() ?? new Config();
                // The database name stands in for an unset instance name. Only if that is also
                // null are the title and the instance text box left unchanged.
                if (c.InstanceName == null) c.InstanceName = DalController.GetDbName();
                if (c.InstanceName != null)
                {
                    // Appends to the current title, so the instance name shows after whatever
                    // caption the form already has.
                    this.Text = this.Text + " - " + c.InstanceName;
                    txtInstanceName.Text = c.InstanceName;
                }
                txtConfigApiUser.Text = c.WfApiUser;
                txtConfigApiPassword.Text = c.WfApiPassword;
                // Selects by matching the stored encoding string against the combo box items.
                // HandleApplicationApiCheck later reads the combo's Text, not its selected item.
                cmbConfigApiEncoding.SelectedItem = c.WfAPIEncoding;
                txtConfigApiUrl.Text = c.WfApiEndpointUrl;

                chkConfigAdEmailSenderSyncEnable.Checked = c.AllowedSenderSyncModuleEnabled;
                chkConfigAdUserSyncEnable.Checked = c.UserSyncModuleEnabled;
                chkConfigDropFolderEnable.Checked = c.DropFoldersEnabled;
                chkConfigHaEnable.Checked = c.HighAvailabilityModeEnabled;
                chkConfigInboundEnable.Checked = c.InboundEnabled;
                chkConfigOutboundResultsEnable.Checked = c.CheckOutboundResultsEnabled;
                chkConfigOutboundSync.Checked = c.SyncOutboundFaxesEnabled;
                chkPurgeEnabled.Checked = c.DbPurgeEnabled;

                // Must follow the checkbox assignments above. It only changes Enabled, so it never
                // alters the Checked values just loaded from the database.
                updateModuleChecks();
                // Archive settings are loaded inside the same try, so a failure there also
                // produces the "Error loading configuration" message.
                loadArchiveConfig();

                //Branding Info
                lnkSupportEmail.Text = BrandingController.BrandInfo.SupportEmail;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Enables a module's checkbox once that module has a saved configuration record. It only
        /// sets Enabled to true and never back to false. A checkbox whose configuration is missing
        /// keeps whatever Enabled state it already had. Drop folders and outbound results both
        /// depend on the outbound configuration. The alert and high-availability checkboxes are not
        /// touched here.
        /// </summary>
        private void updateModuleChecks()
        {
            if (AllowedSenderSyncModuleConfigGet() != null) chkConfigAdEmailSenderSyncEnable.Enabled = true;
            if (UserSyncModuleConfigGet() != null) chkConfigAdUserSyncEnable.Enabled = true;
            if (OutboundConfigGet() != null)
            {
                chkConfigDropFolderEnable.Enabled = true;
                chkConfigOutboundResultsEnable.Enabled = true;
            }
            if (InboundConfigGet() != null) chkConfigInboundEnable.Enabled = true;
            if (OutboundSyncConfigGet() != null) chkConfigOutboundSync.Enabled = true;
        }

        /// <summary>
        /// Tests whether the API can be reached with the URL, user, password and encoding currently
        /// typed in, without saving them. It builds a temporary Config, swaps it into the shared
        /// AppConfig.DalConfig, runs the init and check steps, and restores the previous value in
        /// finally. The restore happens on the success return too. Both steps must return true. The
        /// check step runs only if init succeeded. A false result or any exception leads to the
        /// same error box and a false return.
        /// </summary>
        private bool HandleApplicationApiCheck()
        {
            //Fill in the appconfig
            var oldAppConfig = AppConfig.DalConfig;
            try
            {
                var testConfig = new Config();
                testConfig.WfApiUser = txtConfigApiUser.Text;
                testConfig.WfApiPassword = txtConfigApiPassword.Text;
                testConfig.WfAPIEncoding = cmbConfigApiEncoding.Text;
                testConfig.WfApiEndpointUrl = txtConfigApiUrl.Text;
                // Step3 and Step4 read their settings from AppConfig.DalConfig rather than from
                // parameters, so the test values must be placed there before the calls.
                AppConfig.DalConfig = testConfig;

                if (AppConfig.Step3_InitApi() && AppConfig.Step4_CheckApi()) return true;
            }
            catch { }
            finally { AppConfig.DalConfig = oldAppConfig; }

            MessageBox.Show("Failed to connect to the Api", "Connection Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Checks that the typed credentials authenticate and hold at least read-only admin rights
        /// for the application ACL. The test Config is installed first. The nested
        /// HandleApplicationApiCheck saves that test Config as its "old" value and restores it, so
        /// the test Config is still in place when Step5 and Step6 run. This method's finally then
        /// puts back the original Config.
        /// </summary>
        private bool HandleApplicationCredentialsCheck()
        {
            //Fill in the appconfig
            var oldAppConfig = AppConfig.DalConfig;
            try
            {
                var testConfig = new Config();
                testConfig.WfApiUser = txtConfigApiUser.Text;
                testConfig.WfApiPassword = txtConfigApiPassword.Text;
                testConfig.WfAPIEncoding = cmbConfigApiEncoding.Text;
                testConfig.WfApiEndpointUrl = txtConfigApiUrl.Text;
                AppConfig.DalConfig = testConfig;

                // If the API is unreachable, the nested call has already shown its own error box,
                // so this method returns false without a second message.
                if (!HandleApplicationApiCheck())
                {
                    return false;
                }

                // Step6 runs only if authentication in Step5 succeeded. For example, a valid login
                // with a role below READ_ONLY_ADMIN passes Step5, fails Step6, and reaches the
                // "test failed" message.
                if (AppConfig.Step5_CheckApiAuth() && AppConfig.Step6_CheckApiUserRoleLevel(SELVILOR.SDK.Models.ACLType.APPLICATION, SELVILOR.SDK.Models.UserRoleLevel.READ_ONLY_ADMIN))
                {
                    return true;
                }

                MessageBox.Show("Api admin credentials test failed.");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error checking Api Admin Credentials: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { AppConfig.DalConfig = oldAppConfig; }

            return false;
        }

        /// <summary>
        /// Compares the module checkboxes the user ticked against the modules licensed to the typed
        /// API account. Every checked but unlicensed module is listed in one warning, and its
        /// checkbox is unticked as a side effect. The user sees the corrected state after closing
        /// the box, and the method returns false. Any exception from the licence lookup is reported
        /// and also returns false.
        /// </summary>
        private bool HandleApplicationLicenseCheck()
        {
            try
            {
                // The licensed-module lookup uses the general API credentials from the application
                // tab, not the inbound or outbound sync credentials.
                var moduleCheckTask = GetLicensedModules(txtConfigApiUser.Text, txtConfigApiPassword.Text);
                var checkedModules = GetCheckedModules();
                var unlicensedCheckedModules = new Dictionary<Module, CheckBox>();
                foreach (var kvp in checkedModules)
                {
                    if (!moduleCheckTask.Contains(kvp.Key))
                    {
                        unlicensedCheckedModules.Add(kvp.Key, kvp.Value);
                    }
                }
                // The text is built from each checkbox's caption. For example, with the inbound
                // and drop folder modules unlicensed, the message ends with "modules: " followed
                // by two lines, each with an indent, a dash and one checkbox caption. With a
                // single module it says "module" instead.
                if (unlicensedCheckedModules.Count > 0)
                {
                    string caption = "Unauthorized Access";
                    string message =
                        $"Credentials are valid, but the account is not licensed to use module{(unlicensedCheckedModules.Count == 1 ? "" : "s")}: ";
                    foreach (var kvp in unlicensedCheckedModules)
                    {
                        message = message + $"\n  - {kvp.Value.Text}";
                        // Unticking happens while the loop reads from unlicensedCheckedModules,
                        // not from the checkboxes, so changing Checked here does not affect the
                        // iteration.
                        kvp.Value.Checked = false;
                    }
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error checking module licenses: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Maps a licence module to its checkbox on the application tab. Any module without a case
        /// returns null, and GetCheckedModules skips it, so such a module can never be reported as
        /// unlicensed.
        /// </summary>
        private CheckBox GetModuleCheckbox(Module module)
        {
            switch (module)
            {
                case Module.AdAllowedSenderSync:
                    return chkConfigAdEmailSenderSyncEnable;
                case Module.AdUserSync:
                    return chkConfigAdUserSyncEnable;
                case Module.Alert:
                    return chkConfigAlertEnable;
                case Module.DropFolder:
                    return chkConfigDropFolderEnable;
                case Module.HighAvailability:
                    return chkConfigHaEnable;
                case Module.Inbound:
                    return chkConfigInboundEnable;
                case Module.OutboundResult:
                    return chkConfigOutboundResultsEnable;
                case Module.OutboundResultSync:
                    return chkConfigOutboundSync;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the set of ticked modules in the order GetAllModules returns them. Modules with
        /// no checkbox or an unticked one are left out. Because Dictionary.Add is used, each module
        /// must appear only once in GetAllModules, or an ArgumentException is thrown.
        /// </summary>
        private Dictionary<Module, CheckBox> GetCheckedModules()
        {
            var ret = new Dictionary<Module, CheckBox>();
            foreach (var module in LicenseChecker.GetAllModules())
            {
                var chk = GetModuleCheckbox(module);
                if (chk != null && chk.Checked)
                {
                    ret.Add(module, chk);
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs the checks for the application tab in order and stops at the first failure. Each
        /// failing step shows its own message. Field validation comes first, so empty required
        /// fields never reach the network. The reachability check runs here and again inside the
        /// credential check, so the API is contacted twice when everything passes. The archiver is
        /// checked before licences.
        /// </summary>
        private bool HandleConfigTest()
        {
            if (!_validators[VALIDATOR_CONFIG].ValidateWithMessageBox("Complete all required fields", "Missing Required Fields"))
                return false;
            if (!HandleApplicationApiCheck())
                return false;
            if (!HandleApplicationCredentialsCheck())
                return false;
            if (!HandleArchiverCheck())
                return false;
            // The licence check comes last because it is the only step that changes the form,
            // unticking unlicensed module checkboxes. It therefore runs only after the API,
            // credentials and archiver have all passed.
            return HandleApplicationLicenseCheck();
        }
    }
}
