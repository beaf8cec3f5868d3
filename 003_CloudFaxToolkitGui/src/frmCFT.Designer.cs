using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Collections.Generic;
using Path = System.IO.Path;

namespace CloudFaxToolkit.Gui
{
    public partial class frmCFT : System.Windows.Forms.Form
    {
        #region General Methods and Form Functions

        private delegate void SetControlPropertyValue_Delegate(Control oControl, string propName, object propValue);
        private delegate void SetControlProperty_Delegate(Control cControl, string propName, Boolean propValue);

        /// <summary>
        /// Thread-safe reflective property setter. Off the UI thread it re-invokes itself through
        /// Invoke and blocks until the UI thread has run it.
        /// </summary>
        private void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            if (oControl.InvokeRequired)
            {
                SetControlPropertyValue_Delegate mDele = new SetControlPropertyValue_Delegate(SetControlPropertyValue);
                oControl.Invoke(mDele, new object[] { oControl, propName, propValue });
            }
            else
            {
                // A name with no matching public property sets nothing and raises no error. A
                // value of the wrong type makes SetValue throw.
                Type t = oControl.GetType();
                PropertyInfo[] props = t.GetProperties();
                foreach (PropertyInfo p in props)
                {
                    if (p.Name == propName)
                    {
                        p.SetValue(oControl, propValue, null);
                    }
                }
            }
        }

        /// <summary>
        /// Same as SetControlPropertyValue but typed to Boolean, for toggles such as Visible and
        /// Enabled.
        /// </summary>
        private void SetControlProperty(Control cControl, string propName, Boolean propValue)
        {
            // thread-safely sets the property value for a given control

            if (cControl.InvokeRequired)                                                // the controll needs to be updated cross-thread, it HAS TO BE CALLED BY THE UI THREAD!!
            {
                SetControlProperty_Delegate d = new SetControlProperty_Delegate(SetControlProperty);                    // delegate method for the thread-agile-ness........         
                cControl.Invoke(d, new object[] { cControl, propName, propValue });
            }
            else
            {
                Type t = cControl.GetType();
                PropertyInfo[] props = t.GetProperties();
                foreach (PropertyInfo p in props)
                {
                    if (p.Name == propName)
                    {
                        p.SetValue(cControl, propValue, null);
                    }
                }
            }
        }

        private void LogMessage(string category, string message)
        {
            // Any failure while writing the log is swallowed, so logging never throws back into
            // the caller.
            try
            {
                WriteToLogFile(category, message);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only one level of InnerException is logged, and only if its message is non-empty. Deeper
        /// inner exceptions are dropped.
        /// </summary>
        private void LogException(Exception ex, string Category)
        {
            string strExceptionMessage = ex.Message;
            strExceptionMessage += "          " + ex.StackTrace + "\r\n";

            if (ex.InnerException != null)
            {
                Exception InternalException = ex.InnerException;
                if (InternalException.Message.Length > 0)
                {
                    strExceptionMessage += "          " + InternalException.Message;
                    strExceptionMessage += "          " + InternalException.StackTrace + "\r\n";
                }
            }

            LogMessage(Category, strExceptionMessage);
        }

        /// <summary>
        /// The log goes under "logs" in the current working directory, not the exe folder, so its
        /// location moves with the launch directory. One file per category per day, e.g.
        /// Service-2024-01-31.Log.
        /// </summary>
        private void WriteToLogFile(string sLogFileName, string strLogContents)
        {
            try
            {
                // "hh" with "tt" is a 12-hour clock, so the AM/PM marker is needed to order
                // entries.
                string sDateTimeFormat = "MM/dd/yyyy hh:mm:ss tt";

                string strFullPath = Directory.GetCurrentDirectory();
                string logpath = Path.Combine(strFullPath, "logs", sLogFileName + DateTime.Now.ToString("-yyyy-MM-dd") + ".Log");

                bool exists = System.IO.Directory.Exists(Path.Combine(strFullPath, "logs"));

                if (!exists)
                {
                    System.IO.Directory.CreateDirectory(Path.Combine(strFullPath, "logs"));
                }

                using (System.IO.StreamWriter sw = System.IO.File.AppendText(logpath))
                {
                    sw.WriteLine("[" + DateTime.Now.ToString(sDateTimeFormat) + "]  " + strLogContents);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCFT));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabConfigs = new System.Windows.Forms.TabControl();
            this.tabConfigApplication = new System.Windows.Forms.TabPage();
            this.panel20 = new System.Windows.Forms.Panel();
            this.btnArchiveConnectionStringBuild = new System.Windows.Forms.Button();
            this.lblDbPurgeRunEndMinutes = new System.Windows.Forms.Label();
            this.txtPurgeTimeToRunEnd = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtPurgeTimeToRun = new System.Windows.Forms.TextBox();
            this.lblDbPurgeTimeToRunMinutes = new System.Windows.Forms.Label();
            this.lblDbPurgeTimeToRun = new System.Windows.Forms.Label();
            this.btnTestArchive = new System.Windows.Forms.Button();
            this.chkArchiveEnabled = new System.Windows.Forms.CheckBox();
            this.chkPurgeEnabled = new System.Windows.Forms.CheckBox();
            this.nudRetentionDays = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.lblDbPurgeSqlCnn = new System.Windows.Forms.Label();
            this.txtArchiveConnectionString = new System.Windows.Forms.TextBox();
            this.lblDbPurgeRetention = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.txtInstanceName = new System.Windows.Forms.TextBox();
            this.pnlVersionCheck = new System.Windows.Forms.Panel();
            this.lblDbUpgradeVersion = new System.Windows.Forms.Label();
            this.lblAppUpgradeVersion = new System.Windows.Forms.Label();
            this.btnVersionUpgrade = new System.Windows.Forms.Button();
            this.lblDbVersion = new System.Windows.Forms.Label();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.label3666 = new System.Windows.Forms.Label();
            this.pnlServiceCheck = new System.Windows.Forms.Panel();
            this.lblRestartRequired = new System.Windows.Forms.Label();
            this.lbl_WorkerStatus = new System.Windows.Forms.Label();
            this.cmdServiceStart = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblService = new System.Windows.Forms.Label();
            this.cmdServiceStop = new System.Windows.Forms.Button();
            this.cmdServiceRestart = new System.Windows.Forms.Button();
            this.pnlConfigSave = new System.Windows.Forms.Panel();
            this.btnConfigRefresh = new System.Windows.Forms.Button();
            this.btnConfigApiTest = new System.Windows.Forms.Button();
            this.btnConfigSave = new System.Windows.Forms.Button();
            this.pnlModules = new System.Windows.Forms.Panel();
            this.lblConfigModulesDesc = new System.Windows.Forms.Label();
            this.chkConfigAlertEnable = new System.Windows.Forms.CheckBox();
            this.chkConfigOutboundSync = new System.Windows.Forms.CheckBox();
            this.chkConfigHaEnable = new System.Windows.Forms.CheckBox();
            this.chkConfigAdEmailSenderSyncEnable = new System.Windows.Forms.CheckBox();
            this.chkConfigAdUserSyncEnable = new System.Windows.Forms.CheckBox();
            this.chkConfigOutboundResultsEnable = new System.Windows.Forms.CheckBox();
            this.chkConfigInboundEnable = new System.Windows.Forms.CheckBox();
            this.chkConfigDropFolderEnable = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.pnlApiAdminCred = new System.Windows.Forms.Panel();
            this.cmbConfigApiEncoding = new System.Windows.Forms.ComboBox();
            this.txtConfigApiUrl = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtConfigApiUser = new System.Windows.Forms.TextBox();
            this.txtConfigApiPassword = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tabConfigInbound = new System.Windows.Forms.TabPage();
            this.tabControl5 = new System.Windows.Forms.TabControl();
            this.tabInboundGeneralConfig = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpInboundStart = new System.Windows.Forms.DateTimePicker();
            this.label3655 = new System.Windows.Forms.Label();
            this.chkInboundSetSyncDate = new System.Windows.Forms.CheckBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.btnInboundConfigRefresh = new System.Windows.Forms.Button();
            this.btnInboundConfigSave = new System.Windows.Forms.Button();
            this.pnlInboundConfigApiCredentials = new System.Windows.Forms.Panel();
            this.labelInboundRoutingPerms = new System.Windows.Forms.Label();
            this.btnConfigInboundApiTest = new System.Windows.Forms.Button();
            this.lblInboundConfigCredentials = new System.Windows.Forms.Label();
            this.lblInboundConfigUser = new System.Windows.Forms.Label();
            this.txtInboundWfApiUser = new System.Windows.Forms.TextBox();
            this.txtInboundWfApiPassword = new System.Windows.Forms.TextBox();
            this.lblInboundConfigPassword = new System.Windows.Forms.Label();
            this.pnlInboundConfigTempDirectory = new System.Windows.Forms.Panel();
            this.numInboundTempPurgeAgeDays = new System.Windows.Forms.NumericUpDown();
            this.labelTempInboundFiles = new System.Windows.Forms.Label();
            this.labelRecommendedPurge = new System.Windows.Forms.Label();
            this.lblInboundConfigTempDirectory = new System.Windows.Forms.Label();
            this.btnBrowseInboundTempPath = new System.Windows.Forms.Button();
            this.chkInboundTempPurgeActive = new System.Windows.Forms.CheckBox();
            this.lblInboundConfigPurgeInterval = new System.Windows.Forms.Label();
            this.txtInboundTempFullPath = new System.Windows.Forms.TextBox();
            this.lblInboundConfigTempPath = new System.Windows.Forms.Label();
            this.pnlInboundConfigUnrouted = new System.Windows.Forms.Panel();
            this.labelNonMappedDestination = new System.Windows.Forms.Label();
            this.lblInboundConfigUnroutedHeader = new System.Windows.Forms.Label();
            this.btnBrowseInboundUnroutedPath = new System.Windows.Forms.Button();
            this.lblInboundConfigUnroutedPath = new System.Windows.Forms.Label();
            this.txtInboundUnroutedFullPath = new System.Windows.Forms.TextBox();
            this.tabInboundActionConfigs = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblInboundActionConfigDescriptiveText = new System.Windows.Forms.Label();
            this.lblInboundActionConfigTitle = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.btnInboundActionConfigDisable = new System.Windows.Forms.Button();
            this.btnInboundActionConfigAdd = new System.Windows.Forms.Button();
            this.btnInboundActionConfigRefresh = new System.Windows.Forms.Button();
            this.btnInboundActionConfigEdit = new System.Windows.Forms.Button();
            this.dgvConfigInboundActionConfigs = new System.Windows.Forms.DataGridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.chkInboundActionsConfigFilterDisabled = new System.Windows.Forms.CheckBox();
            this.btnInboundActionConfigsFilter = new System.Windows.Forms.Button();
            this.txtConfigInboundActionConfigFaxNumberFilter = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tabConfigEmail = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.btnConfigInboundSmtpSave = new System.Windows.Forms.Button();
            this.btnConfigInboundSmtpRefresh = new System.Windows.Forms.Button();
            this.panel16 = new System.Windows.Forms.Panel();
            this.txtInboundEmailBody = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtInboundEmailFrom = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtInboundEmailSubject = new System.Windows.Forms.TextBox();
            this.chkInboundEmailUseHtml = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbConfigInboundSmtpAuthType = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.chkConfigInboundSmtpUseSsl = new System.Windows.Forms.CheckBox();
            this.txtConfigInboundSmtpPassword = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtConfigInboundSmtpUser = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtConfigInboundSmtpPort = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtConfigInboundSmtpServer = new System.Windows.Forms.TextBox();
            this.tabConfigOutbound = new System.Windows.Forms.TabPage();
            this.tabControlOutbound = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel13 = new System.Windows.Forms.Panel();
            this.btnOutboundConfigRefresh = new System.Windows.Forms.Button();
            this.btnOutboundConfigSave = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.numOutboundTempPurgeAgeDays = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.btnBrowseOutboundTempPath = new System.Windows.Forms.Button();
            this.chkOutboundTempPurgeActive = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtOutboundTempFullPath = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel18 = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbOutboundActionType = new System.Windows.Forms.ComboBox();
            this.btnOutboundActionClearFilter = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.txtOutboundActionSourceDescription = new System.Windows.Forms.TextBox();
            this.btnOutboundActionSelectSource = new System.Windows.Forms.Button();
            this.chkOutboundActionHideDisabled = new System.Windows.Forms.CheckBox();
            this.lblOutboundActionSource = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.btnOutboundActionConfigDisable = new System.Windows.Forms.Button();
            this.btnOutboundActionConfigAdd = new System.Windows.Forms.Button();
            this.btnOutboundActionConfigRefresh = new System.Windows.Forms.Button();
            this.btnOutboundActionConfigEdit = new System.Windows.Forms.Button();
            this.dgvConfigOutboundActionConfigs = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel29 = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.chkOutboundSyncSetSyncDate = new System.Windows.Forms.CheckBox();
            this.btnOutboundSyncApiTest = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txtOutboundSyncUser = new System.Windows.Forms.TextBox();
            this.dtpOutboundSyncStart = new System.Windows.Forms.DateTimePicker();
            this.txtOutboundSyncPassword = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.panel26 = new System.Windows.Forms.Panel();
            this.btnOutboundSyncRefresh = new System.Windows.Forms.Button();
            this.btnOutboundSyncSave = new System.Windows.Forms.Button();
            this.tabOutbound = new System.Windows.Forms.TabPage();
            this.tabControl4 = new System.Windows.Forms.TabControl();
            this.tabDropFolderConfig = new System.Windows.Forms.TabPage();
            this.chkConfigDropFolderHideDisabled = new System.Windows.Forms.CheckBox();
            this.panel22 = new System.Windows.Forms.Panel();
            this.btnDropFolderConfigAdd = new System.Windows.Forms.Button();
            this.btnDropFolderConfigEdit = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.dgvConfigDropFolderConfigs = new System.Windows.Forms.DataGridView();
            this.tabOutboundFaxConfig = new System.Windows.Forms.TabPage();
            this.panel21 = new System.Windows.Forms.Panel();
            this.btnConfigFaxConfigOutboundEdit = new System.Windows.Forms.Button();
            this.btnConfigFaxConfigOutboundAdd = new System.Windows.Forms.Button();
            this.panel12 = new System.Windows.Forms.Panel();
            this.btnConfigFaxConfigOutboundFilter = new System.Windows.Forms.Button();
            this.txtConfigFaxConfigOutboundDescFilter = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.dgvConfigFaxConfigurations = new System.Windows.Forms.DataGridView();
            this.tabFaxConfigMapping = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1234 = new System.Windows.Forms.GroupBox();
            this.btnFaxConfigMappingFilter = new System.Windows.Forms.Button();
            this.radFaxNumber = new System.Windows.Forms.RadioButton();
            this.txtFaxConfigMappingFilter = new System.Windows.Forms.TextBox();
            this.radMappingValue = new System.Windows.Forms.RadioButton();
            this.panel23 = new System.Windows.Forms.Panel();
            this.btnFaxConfigMappingAdd = new System.Windows.Forms.Button();
            this.btnFaxConfigMappingDelete = new System.Windows.Forms.Button();
            this.btnFaxConfigMappingUpdate = new System.Windows.Forms.Button();
            this.dgvFaxConfigMappings = new System.Windows.Forms.DataGridView();
            this.tabDeviceCinfug = new System.Windows.Forms.TabPage();
            this.panel2asdf = new System.Windows.Forms.Panel();
            this.btnFilterDevice = new System.Windows.Forms.Button();
            this.txtFilterDevice = new System.Windows.Forms.TextBox();
            this.label1asdf = new System.Windows.Forms.Label();
            this.panel24 = new System.Windows.Forms.Panel();
            this.btnConfigDeviceAdd = new System.Windows.Forms.Button();
            this.btnConfigDeviceDelete = new System.Windows.Forms.Button();
            this.btnConfigDeviceEdit = new System.Windows.Forms.Button();
            this.dgvDeviceConfigs = new System.Windows.Forms.DataGridView();
            this.tabAdSyncs = new System.Windows.Forms.TabPage();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.btnConfigureAdUserSync = new System.Windows.Forms.Button();
            this.btnConfigureAdEmailSenderSync = new System.Windows.Forms.Button();
            this.tabApplications = new System.Windows.Forms.TabPage();
            this.tbcApplications = new System.Windows.Forms.TabControl();
            this.tabPrintDriverClient = new System.Windows.Forms.TabPage();
            this.panel31 = new System.Windows.Forms.Panel();
            this.lblOutboundActions = new System.Windows.Forms.Label();
            this.chkPrintDriverGetFaxResults = new System.Windows.Forms.CheckBox();
            this.chkPrintDriverEnabled = new System.Windows.Forms.CheckBox();
            this.panel30 = new System.Windows.Forms.Panel();
            this.btnPrintDriverConfigRefresh = new System.Windows.Forms.Button();
            this.btnPrintDriverConfigSave = new System.Windows.Forms.Button();
            this.panel28 = new System.Windows.Forms.Panel();
            this.numPrintDriverPurgeAgeDays = new System.Windows.Forms.NumericUpDown();
            this.label58 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.btnPrintDriverAttachmentBrowse = new System.Windows.Forms.Button();
            this.chkPrintDriverPurgeEnabled = new System.Windows.Forms.CheckBox();
            this.label62 = new System.Windows.Forms.Label();
            this.txtPrintDriverAttachmentPath = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.tabRfConnect = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cmdSelectRfServerTransportUser = new System.Windows.Forms.Button();
            this.txtRfServerTransportUser = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtRfServerGuid = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.plnEntities = new System.Windows.Forms.Panel();
            this.label44 = new System.Windows.Forms.Label();
            this.cmdRfConnectSendingUser = new System.Windows.Forms.Button();
            this.txtRfConnectApplicationSource = new System.Windows.Forms.TextBox();
            this.cmdRfConnectSendingProduct = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtRfConnectSendingUser = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtRfConnectSendingProduct = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnRfConnectRefresh = new System.Windows.Forms.Button();
            this.btnRfConnectSave = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label36 = new System.Windows.Forms.Label();
            this.cmbRfConnectApplicationName = new System.Windows.Forms.ComboBox();
            this.chkRfConnectCreateActions = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.nudRfConnectPurgeInterval = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnRfConnectAttachmentPathBrowse = new System.Windows.Forms.Button();
            this.chkRfConnectPurgeEnabled = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRfConnectAttachmentPath = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tabDiagnostics = new System.Windows.Forms.TabPage();
            this.panel27 = new System.Windows.Forms.Panel();
            this.lnkSupportEmail = new System.Windows.Forms.LinkLabel();
            this.label57 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.nudDiagnosticsDays = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.btnCreateDiagnosticsFile = new System.Windows.Forms.Button();
            this.label59 = new System.Windows.Forms.Label();
            this.timer_bkWorkerCheck = new System.Windows.Forms.Timer(this.components);
            this.bkWorker_CheckService = new System.ComponentModel.BackgroundWorker();
            this.tabConfigs.SuspendLayout();
            this.tabConfigApplication.SuspendLayout();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetentionDays)).BeginInit();
            this.pnlVersionCheck.SuspendLayout();
            this.pnlServiceCheck.SuspendLayout();
            this.pnlConfigSave.SuspendLayout();
            this.pnlModules.SuspendLayout();
            this.pnlApiAdminCred.SuspendLayout();
            this.tabConfigInbound.SuspendLayout();
            this.tabControl5.SuspendLayout();
            this.tabInboundGeneralConfig.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel15.SuspendLayout();
            this.pnlInboundConfigApiCredentials.SuspendLayout();
            this.pnlInboundConfigTempDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInboundTempPurgeAgeDays)).BeginInit();
            this.pnlInboundConfigUnrouted.SuspendLayout();
            this.tabInboundActionConfigs.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigInboundActionConfigs)).BeginInit();
            this.panel5.SuspendLayout();
            this.tabConfigEmail.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tabConfigOutbound.SuspendLayout();
            this.tabControlOutbound.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOutboundTempPurgeAgeDays)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigOutboundActionConfigs)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.panel29.SuspendLayout();
            this.panel26.SuspendLayout();
            this.tabOutbound.SuspendLayout();
            this.tabControl4.SuspendLayout();
            this.tabDropFolderConfig.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigDropFolderConfigs)).BeginInit();
            this.tabOutboundFaxConfig.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigFaxConfigurations)).BeginInit();
            this.tabFaxConfigMapping.SuspendLayout();
            this.groupBox1234.SuspendLayout();
            this.panel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaxConfigMappings)).BeginInit();
            this.tabDeviceCinfug.SuspendLayout();
            this.panel2asdf.SuspendLayout();
            this.panel24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceConfigs)).BeginInit();
            this.tabAdSyncs.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel25.SuspendLayout();
            this.tabApplications.SuspendLayout();
            this.tbcApplications.SuspendLayout();
            this.tabPrintDriverClient.SuspendLayout();
            this.panel31.SuspendLayout();
            this.panel30.SuspendLayout();
            this.panel28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintDriverPurgeAgeDays)).BeginInit();
            this.tabRfConnect.SuspendLayout();
            this.panel6.SuspendLayout();
            this.plnEntities.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRfConnectPurgeInterval)).BeginInit();
            this.tabDiagnostics.SuspendLayout();
            this.panel27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagnosticsDays)).BeginInit();
            this.SuspendLayout();
            // 
            // tabConfigs
            // 
            this.tabConfigs.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabConfigs.Controls.Add(this.tabConfigApplication);
            this.tabConfigs.Controls.Add(this.tabConfigInbound);
            this.tabConfigs.Controls.Add(this.tabConfigOutbound);
            this.tabConfigs.Controls.Add(this.tabOutbound);
            this.tabConfigs.Controls.Add(this.tabAdSyncs);
            this.tabConfigs.Controls.Add(this.tabApplications);
            this.tabConfigs.Controls.Add(this.tabRfConnect);
            this.tabConfigs.Controls.Add(this.tabDiagnostics);
            this.tabConfigs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConfigs.Location = new System.Drawing.Point(0, 0);
            this.tabConfigs.Name = "tabConfigs";
            this.tabConfigs.Padding = new System.Drawing.Point(10, 6);
            this.tabConfigs.SelectedIndex = 0;
            this.tabConfigs.Size = new System.Drawing.Size(1230, 586);
            this.tabConfigs.TabIndex = 17;
            this.tabConfigs.SelectedIndexChanged += new System.EventHandler(this.tabConfigs_SelectedIndexChanged);
            // 
            // tabConfigApplication
            // 
            this.tabConfigApplication.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabConfigApplication.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabConfigApplication.Controls.Add(this.panel20);
            this.tabConfigApplication.Controls.Add(this.label48);
            this.tabConfigApplication.Controls.Add(this.txtInstanceName);
            this.tabConfigApplication.Controls.Add(this.pnlVersionCheck);
            this.tabConfigApplication.Controls.Add(this.pnlServiceCheck);
            this.tabConfigApplication.Controls.Add(this.pnlConfigSave);
            this.tabConfigApplication.Controls.Add(this.pnlModules);
            this.tabConfigApplication.Controls.Add(this.pnlApiAdminCred);
            this.tabConfigApplication.Location = new System.Drawing.Point(4, 31);
            this.tabConfigApplication.Name = "tabConfigApplication";
            this.tabConfigApplication.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfigApplication.Size = new System.Drawing.Size(1222, 551);
            this.tabConfigApplication.TabIndex = 1;
            this.tabConfigApplication.Text = "General";
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.Color.White;
            this.panel20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel20.Controls.Add(this.btnArchiveConnectionStringBuild);
            this.panel20.Controls.Add(this.lblDbPurgeRunEndMinutes);
            this.panel20.Controls.Add(this.txtPurgeTimeToRunEnd);
            this.panel20.Controls.Add(this.label34);
            this.panel20.Controls.Add(this.txtPurgeTimeToRun);
            this.panel20.Controls.Add(this.lblDbPurgeTimeToRunMinutes);
            this.panel20.Controls.Add(this.lblDbPurgeTimeToRun);
            this.panel20.Controls.Add(this.btnTestArchive);
            this.panel20.Controls.Add(this.chkArchiveEnabled);
            this.panel20.Controls.Add(this.chkPurgeEnabled);
            this.panel20.Controls.Add(this.nudRetentionDays);
            this.panel20.Controls.Add(this.label38);
            this.panel20.Controls.Add(this.lblDbPurgeSqlCnn);
            this.panel20.Controls.Add(this.txtArchiveConnectionString);
            this.panel20.Controls.Add(this.lblDbPurgeRetention);
            this.panel20.Location = new System.Drawing.Point(336, 4);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(521, 131);
            this.panel20.TabIndex = 21;
            // 
            // btnArchiveConnectionStringBuild
            // 
            this.btnArchiveConnectionStringBuild.BackColor = System.Drawing.Color.LightGray;
            this.btnArchiveConnectionStringBuild.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnArchiveConnectionStringBuild.Location = new System.Drawing.Point(392, 87);
            this.btnArchiveConnectionStringBuild.Name = "btnArchiveConnectionStringBuild";
            this.btnArchiveConnectionStringBuild.Size = new System.Drawing.Size(38, 23);
            this.btnArchiveConnectionStringBuild.TabIndex = 28;
            this.btnArchiveConnectionStringBuild.Text = "...";
            this.btnArchiveConnectionStringBuild.UseVisualStyleBackColor = false;
            this.btnArchiveConnectionStringBuild.Click += new System.EventHandler(this.btnArchiveConnectionStringBuild_Click);
            // 
            // lblDbPurgeRunEndMinutes
            // 
            this.lblDbPurgeRunEndMinutes.AutoSize = true;
            this.lblDbPurgeRunEndMinutes.Location = new System.Drawing.Point(488, 54);
            this.lblDbPurgeRunEndMinutes.Name = "lblDbPurgeRunEndMinutes";
            this.lblDbPurgeRunEndMinutes.Size = new System.Drawing.Size(22, 13);
            this.lblDbPurgeRunEndMinutes.TabIndex = 27;
            this.lblDbPurgeRunEndMinutes.Text = ":00";
            // 
            // txtPurgeTimeToRunEnd
            // 
            this.txtPurgeTimeToRunEnd.Location = new System.Drawing.Point(467, 51);
            this.txtPurgeTimeToRunEnd.Name = "txtPurgeTimeToRunEnd";
            this.txtPurgeTimeToRunEnd.Size = new System.Drawing.Size(20, 20);
            this.txtPurgeTimeToRunEnd.TabIndex = 26;
            this.txtPurgeTimeToRunEnd.Text = "02";
            this.txtPurgeTimeToRunEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Location = new System.Drawing.Point(3, 22);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(441, 25);
            this.label34.TabIndex = 25;
            this.label34.Text = "Configure database purging and optional archiving. ";
            // 
            // txtPurgeTimeToRun
            // 
            this.txtPurgeTimeToRun.Location = new System.Drawing.Point(413, 51);
            this.txtPurgeTimeToRun.Name = "txtPurgeTimeToRun";
            this.txtPurgeTimeToRun.Size = new System.Drawing.Size(20, 20);
            this.txtPurgeTimeToRun.TabIndex = 19;
            this.txtPurgeTimeToRun.Text = "02";
            this.txtPurgeTimeToRun.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDbPurgeTimeToRunMinutes
            // 
            this.lblDbPurgeTimeToRunMinutes.AutoSize = true;
            this.lblDbPurgeTimeToRunMinutes.Location = new System.Drawing.Point(432, 54);
            this.lblDbPurgeTimeToRunMinutes.Name = "lblDbPurgeTimeToRunMinutes";
            this.lblDbPurgeTimeToRunMinutes.Size = new System.Drawing.Size(40, 13);
            this.lblDbPurgeTimeToRunMinutes.TabIndex = 18;
            this.lblDbPurgeTimeToRunMinutes.Text = ":00  to ";
            // 
            // lblDbPurgeTimeToRun
            // 
            this.lblDbPurgeTimeToRun.AutoSize = true;
            this.lblDbPurgeTimeToRun.Location = new System.Drawing.Point(309, 54);
            this.lblDbPurgeTimeToRun.Name = "lblDbPurgeTimeToRun";
            this.lblDbPurgeTimeToRun.Size = new System.Drawing.Size(105, 13);
            this.lblDbPurgeTimeToRun.TabIndex = 17;
            this.lblDbPurgeTimeToRun.Text = "Time To Run (24 hr):";
            // 
            // btnTestArchive
            // 
            this.btnTestArchive.Location = new System.Drawing.Point(437, 84);
            this.btnTestArchive.Name = "btnTestArchive";
            this.btnTestArchive.Size = new System.Drawing.Size(75, 29);
            this.btnTestArchive.TabIndex = 16;
            this.btnTestArchive.Text = "Test";
            this.btnTestArchive.UseVisualStyleBackColor = true;
            this.btnTestArchive.Click += new System.EventHandler(this.btnTestArchive_Click);
            // 
            // chkArchiveEnabled
            // 
            this.chkArchiveEnabled.AutoSize = true;
            this.chkArchiveEnabled.Location = new System.Drawing.Point(6, 88);
            this.chkArchiveEnabled.Name = "chkArchiveEnabled";
            this.chkArchiveEnabled.Size = new System.Drawing.Size(62, 17);
            this.chkArchiveEnabled.TabIndex = 14;
            this.chkArchiveEnabled.Text = "Archive";
            this.chkArchiveEnabled.UseVisualStyleBackColor = true;
            this.chkArchiveEnabled.CheckedChanged += new System.EventHandler(this.chkArchiveEnabled_CheckedChanged);
            // 
            // chkPurgeEnabled
            // 
            this.chkPurgeEnabled.AutoSize = true;
            this.chkPurgeEnabled.Location = new System.Drawing.Point(5, 53);
            this.chkPurgeEnabled.Name = "chkPurgeEnabled";
            this.chkPurgeEnabled.Size = new System.Drawing.Size(108, 17);
            this.chkPurgeEnabled.TabIndex = 13;
            this.chkPurgeEnabled.Text = "Enable DB Purge";
            this.chkPurgeEnabled.UseVisualStyleBackColor = true;
            this.chkPurgeEnabled.CheckedChanged += new System.EventHandler(this.chkPurgeEnabled_CheckedChanged);
            // 
            // nudRetentionDays
            // 
            this.nudRetentionDays.Location = new System.Drawing.Point(218, 52);
            this.nudRetentionDays.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudRetentionDays.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudRetentionDays.Name = "nudRetentionDays";
            this.nudRetentionDays.Size = new System.Drawing.Size(71, 20);
            this.nudRetentionDays.TabIndex = 12;
            this.nudRetentionDays.Value = new decimal(new int[] { 365, 0, 0, 0 });
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(3, 3);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(147, 13);
            this.label38.TabIndex = 1;
            this.label38.Text = "Database Purge/Archive";
            // 
            // lblDbPurgeSqlCnn
            // 
            this.lblDbPurgeSqlCnn.AutoSize = true;
            this.lblDbPurgeSqlCnn.Location = new System.Drawing.Point(72, 89);
            this.lblDbPurgeSqlCnn.Name = "lblDbPurgeSqlCnn";
            this.lblDbPurgeSqlCnn.Size = new System.Drawing.Size(94, 13);
            this.lblDbPurgeSqlCnn.TabIndex = 6;
            this.lblDbPurgeSqlCnn.Text = "Connection String:";
            // 
            // txtArchiveConnectionString
            // 
            this.txtArchiveConnectionString.Location = new System.Drawing.Point(167, 86);
            this.txtArchiveConnectionString.Multiline = true;
            this.txtArchiveConnectionString.Name = "txtArchiveConnectionString";
            this.txtArchiveConnectionString.Size = new System.Drawing.Size(219, 35);
            this.txtArchiveConnectionString.TabIndex = 0;
            // 
            // lblDbPurgeRetention
            // 
            this.lblDbPurgeRetention.AutoSize = true;
            this.lblDbPurgeRetention.Location = new System.Drawing.Point(125, 54);
            this.lblDbPurgeRetention.Name = "lblDbPurgeRetention";
            this.lblDbPurgeRetention.Size = new System.Drawing.Size(87, 13);
            this.lblDbPurgeRetention.TabIndex = 7;
            this.lblDbPurgeRetention.Text = "Retention (days):";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(6, 7);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(96, 13);
            this.label48.TabIndex = 20;
            this.label48.Text = "Instance Name:";
            // 
            // txtInstanceName
            // 
            this.txtInstanceName.Location = new System.Drawing.Point(108, 4);
            this.txtInstanceName.Name = "txtInstanceName";
            this.txtInstanceName.Size = new System.Drawing.Size(222, 20);
            this.txtInstanceName.TabIndex = 19;
            // 
            // pnlVersionCheck
            // 
            this.pnlVersionCheck.BackColor = System.Drawing.Color.White;
            this.pnlVersionCheck.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlVersionCheck.Controls.Add(this.lblDbUpgradeVersion);
            this.pnlVersionCheck.Controls.Add(this.lblAppUpgradeVersion);
            this.pnlVersionCheck.Controls.Add(this.btnVersionUpgrade);
            this.pnlVersionCheck.Controls.Add(this.lblDbVersion);
            this.pnlVersionCheck.Controls.Add(this.lblAppVersion);
            this.pnlVersionCheck.Controls.Add(this.label3666);
            this.pnlVersionCheck.Location = new System.Drawing.Point(6, 33);
            this.pnlVersionCheck.Name = "pnlVersionCheck";
            this.pnlVersionCheck.Size = new System.Drawing.Size(325, 100);
            this.pnlVersionCheck.TabIndex = 18;
            // 
            // lblDbUpgradeVersion
            // 
            this.lblDbUpgradeVersion.AutoSize = true;
            this.lblDbUpgradeVersion.Location = new System.Drawing.Point(179, 36);
            this.lblDbUpgradeVersion.Name = "lblDbUpgradeVersion";
            this.lblDbUpgradeVersion.Size = new System.Drawing.Size(143, 13);
            this.lblDbUpgradeVersion.TabIndex = 27;
            this.lblDbUpgradeVersion.Text = "Upgrade Version: 2088.8888";
            // 
            // lblAppUpgradeVersion
            // 
            this.lblAppUpgradeVersion.AutoSize = true;
            this.lblAppUpgradeVersion.Location = new System.Drawing.Point(25, 36);
            this.lblAppUpgradeVersion.Name = "lblAppUpgradeVersion";
            this.lblAppUpgradeVersion.Size = new System.Drawing.Size(143, 13);
            this.lblAppUpgradeVersion.TabIndex = 28;
            this.lblAppUpgradeVersion.Text = "Upgrade Version: 2088.8888";
            // 
            // btnVersionUpgrade
            // 
            this.btnVersionUpgrade.Location = new System.Drawing.Point(90, 52);
            this.btnVersionUpgrade.Name = "btnVersionUpgrade";
            this.btnVersionUpgrade.Size = new System.Drawing.Size(148, 29);
            this.btnVersionUpgrade.TabIndex = 27;
            this.btnVersionUpgrade.Text = "Upgrade Available";
            this.btnVersionUpgrade.UseVisualStyleBackColor = true;
            this.btnVersionUpgrade.Visible = false;
            this.btnVersionUpgrade.Click += new System.EventHandler(this.btnVersionUpgrade_Click);
            // 
            // lblDbVersion
            // 
            this.lblDbVersion.AutoSize = true;
            this.lblDbVersion.Location = new System.Drawing.Point(174, 19);
            this.lblDbVersion.Name = "lblDbVersion";
            this.lblDbVersion.Size = new System.Drawing.Size(148, 13);
            this.lblDbVersion.TabIndex = 26;
            this.lblDbVersion.Text = "Database Version: 2088.8888";
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.AutoSize = true;
            this.lblAppVersion.Location = new System.Drawing.Point(14, 19);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new System.Drawing.Size(154, 13);
            this.lblAppVersion.TabIndex = 12;
            this.lblAppVersion.Text = "Application Version: 2088.8888";
            // 
            // label3666
            // 
            this.label3666.AutoSize = true;
            this.label3666.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3666.Location = new System.Drawing.Point(3, 5);
            this.label3666.Name = "label3666";
            this.label3666.Size = new System.Drawing.Size(116, 13);
            this.label3666.TabIndex = 25;
            this.label3666.Text = "Version Information";
            // 
            // pnlServiceCheck
            // 
            this.pnlServiceCheck.BackColor = System.Drawing.Color.White;
            this.pnlServiceCheck.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlServiceCheck.Controls.Add(this.lblRestartRequired);
            this.pnlServiceCheck.Controls.Add(this.lbl_WorkerStatus);
            this.pnlServiceCheck.Controls.Add(this.cmdServiceStart);
            this.pnlServiceCheck.Controls.Add(this.label5);
            this.pnlServiceCheck.Controls.Add(this.lblService);
            this.pnlServiceCheck.Controls.Add(this.cmdServiceStop);
            this.pnlServiceCheck.Controls.Add(this.cmdServiceRestart);
            this.pnlServiceCheck.Location = new System.Drawing.Point(6, 336);
            this.pnlServiceCheck.Name = "pnlServiceCheck";
            this.pnlServiceCheck.Size = new System.Drawing.Size(325, 115);
            this.pnlServiceCheck.TabIndex = 12;
            // 
            // lblRestartRequired
            // 
            this.lblRestartRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRestartRequired.ForeColor = System.Drawing.Color.Red;
            this.lblRestartRequired.Location = new System.Drawing.Point(10, 60);
            this.lblRestartRequired.Name = "lblRestartRequired";
            this.lblRestartRequired.Size = new System.Drawing.Size(287, 13);
            this.lblRestartRequired.TabIndex = 20;
            this.lblRestartRequired.Text = "Service Restart Required*";
            this.lblRestartRequired.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblRestartRequired.Visible = false;
            // 
            // lbl_WorkerStatus
            // 
            this.lbl_WorkerStatus.AutoSize = true;
            this.lbl_WorkerStatus.Location = new System.Drawing.Point(7, 40);
            this.lbl_WorkerStatus.Name = "lbl_WorkerStatus";
            this.lbl_WorkerStatus.Size = new System.Drawing.Size(100, 13);
            this.lbl_WorkerStatus.TabIndex = 19;
            this.lbl_WorkerStatus.Text = "Checking Service...";
            // 
            // cmdServiceStart
            // 
            this.cmdServiceStart.Location = new System.Drawing.Point(16, 76);
            this.cmdServiceStart.Name = "cmdServiceStart";
            this.cmdServiceStart.Size = new System.Drawing.Size(85, 32);
            this.cmdServiceStart.TabIndex = 3;
            this.cmdServiceStart.Text = "Start Service";
            this.cmdServiceStart.UseVisualStyleBackColor = true;
            this.cmdServiceStart.Click += new System.EventHandler(this.cmdServiceStart_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "CloudFax Toolkit Local Service Check";
            // 
            // lblService
            // 
            this.lblService.AutoSize = true;
            this.lblService.Location = new System.Drawing.Point(3, 23);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(102, 13);
            this.lblService.TabIndex = 18;
            this.lblService.Text = "CFT Service Status:";
            // 
            // cmdServiceStop
            // 
            this.cmdServiceStop.Location = new System.Drawing.Point(107, 76);
            this.cmdServiceStop.Name = "cmdServiceStop";
            this.cmdServiceStop.Size = new System.Drawing.Size(85, 32);
            this.cmdServiceStop.TabIndex = 2;
            this.cmdServiceStop.Text = "Stop Service";
            this.cmdServiceStop.UseVisualStyleBackColor = true;
            this.cmdServiceStop.Click += new System.EventHandler(this.cmdServiceStop_Click);
            // 
            // cmdServiceRestart
            // 
            this.cmdServiceRestart.Location = new System.Drawing.Point(198, 76);
            this.cmdServiceRestart.Name = "cmdServiceRestart";
            this.cmdServiceRestart.Size = new System.Drawing.Size(99, 32);
            this.cmdServiceRestart.TabIndex = 1;
            this.cmdServiceRestart.Text = "Restart Service";
            this.cmdServiceRestart.UseVisualStyleBackColor = true;
            this.cmdServiceRestart.Click += new System.EventHandler(this.cmdServiceRestart_Click);
            // 
            // pnlConfigSave
            // 
            this.pnlConfigSave.BackColor = System.Drawing.Color.White;
            this.pnlConfigSave.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlConfigSave.Controls.Add(this.btnConfigRefresh);
            this.pnlConfigSave.Controls.Add(this.btnConfigApiTest);
            this.pnlConfigSave.Controls.Add(this.btnConfigSave);
            this.pnlConfigSave.Location = new System.Drawing.Point(334, 408);
            this.pnlConfigSave.Name = "pnlConfigSave";
            this.pnlConfigSave.Size = new System.Drawing.Size(523, 43);
            this.pnlConfigSave.TabIndex = 17;
            // 
            // btnConfigRefresh
            // 
            this.btnConfigRefresh.Location = new System.Drawing.Point(214, 5);
            this.btnConfigRefresh.Name = "btnConfigRefresh";
            this.btnConfigRefresh.Size = new System.Drawing.Size(75, 29);
            this.btnConfigRefresh.TabIndex = 16;
            this.btnConfigRefresh.Text = "Refresh";
            this.btnConfigRefresh.UseVisualStyleBackColor = true;
            this.btnConfigRefresh.Click += new System.EventHandler(this.btnConfigRefresh_Click);
            // 
            // btnConfigApiTest
            // 
            this.btnConfigApiTest.Location = new System.Drawing.Point(133, 5);
            this.btnConfigApiTest.Name = "btnConfigApiTest";
            this.btnConfigApiTest.Size = new System.Drawing.Size(75, 29);
            this.btnConfigApiTest.TabIndex = 15;
            this.btnConfigApiTest.Text = "Test";
            this.btnConfigApiTest.UseVisualStyleBackColor = true;
            this.btnConfigApiTest.Click += new System.EventHandler(this.btnConfigApiTest_Click);
            // 
            // btnConfigSave
            // 
            this.btnConfigSave.Location = new System.Drawing.Point(295, 5);
            this.btnConfigSave.Name = "btnConfigSave";
            this.btnConfigSave.Size = new System.Drawing.Size(75, 29);
            this.btnConfigSave.TabIndex = 17;
            this.btnConfigSave.Text = "Save";
            this.btnConfigSave.UseVisualStyleBackColor = true;
            this.btnConfigSave.Click += new System.EventHandler(this.btnConfigSave_Click);
            // 
            // pnlModules
            // 
            this.pnlModules.BackColor = System.Drawing.Color.White;
            this.pnlModules.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlModules.Controls.Add(this.lblConfigModulesDesc);
            this.pnlModules.Controls.Add(this.chkConfigAlertEnable);
            this.pnlModules.Controls.Add(this.chkConfigOutboundSync);
            this.pnlModules.Controls.Add(this.chkConfigHaEnable);
            this.pnlModules.Controls.Add(this.chkConfigAdEmailSenderSyncEnable);
            this.pnlModules.Controls.Add(this.chkConfigAdUserSyncEnable);
            this.pnlModules.Controls.Add(this.chkConfigOutboundResultsEnable);
            this.pnlModules.Controls.Add(this.chkConfigInboundEnable);
            this.pnlModules.Controls.Add(this.chkConfigDropFolderEnable);
            this.pnlModules.Controls.Add(this.label19);
            this.pnlModules.Location = new System.Drawing.Point(334, 139);
            this.pnlModules.Name = "pnlModules";
            this.pnlModules.Size = new System.Drawing.Size(523, 263);
            this.pnlModules.TabIndex = 13;
            // 
            // lblConfigModulesDesc
            // 
            this.lblConfigModulesDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblConfigModulesDesc.Location = new System.Drawing.Point(4, 26);
            this.lblConfigModulesDesc.Name = "lblConfigModulesDesc";
            this.lblConfigModulesDesc.Size = new System.Drawing.Size(441, 27);
            this.lblConfigModulesDesc.TabIndex = 24;
            this.lblConfigModulesDesc.Text = "Enable/Disable desired features. A module must be configured before it can be turned on.";
            // 
            // chkConfigAlertEnable
            // 
            this.chkConfigAlertEnable.AutoSize = true;
            this.chkConfigAlertEnable.Enabled = false;
            this.chkConfigAlertEnable.Location = new System.Drawing.Point(7, 224);
            this.chkConfigAlertEnable.Name = "chkConfigAlertEnable";
            this.chkConfigAlertEnable.Size = new System.Drawing.Size(47, 17);
            this.chkConfigAlertEnable.TabIndex = 14;
            this.chkConfigAlertEnable.Text = "Alert";
            this.chkConfigAlertEnable.UseVisualStyleBackColor = true;
            this.chkConfigAlertEnable.Visible = false;
            // 
            // chkConfigOutboundSync
            // 
            this.chkConfigOutboundSync.AutoSize = true;
            this.chkConfigOutboundSync.Enabled = false;
            this.chkConfigOutboundSync.Location = new System.Drawing.Point(7, 130);
            this.chkConfigOutboundSync.Name = "chkConfigOutboundSync";
            this.chkConfigOutboundSync.Size = new System.Drawing.Size(168, 17);
            this.chkConfigOutboundSync.TabIndex = 10;
            this.chkConfigOutboundSync.Text = "Outbound Results Cloud Sync";
            this.chkConfigOutboundSync.UseVisualStyleBackColor = true;
            // 
            // chkConfigHaEnable
            // 
            this.chkConfigHaEnable.AutoSize = true;
            this.chkConfigHaEnable.Enabled = false;
            this.chkConfigHaEnable.Location = new System.Drawing.Point(7, 201);
            this.chkConfigHaEnable.Name = "chkConfigHaEnable";
            this.chkConfigHaEnable.Size = new System.Drawing.Size(187, 17);
            this.chkConfigHaEnable.TabIndex = 13;
            this.chkConfigHaEnable.Text = "High Availability Mode (multi-node)";
            this.chkConfigHaEnable.UseVisualStyleBackColor = true;
            this.chkConfigHaEnable.Visible = false;
            // 
            // chkConfigAdEmailSenderSyncEnable
            // 
            this.chkConfigAdEmailSenderSyncEnable.AutoSize = true;
            this.chkConfigAdEmailSenderSyncEnable.Enabled = false;
            this.chkConfigAdEmailSenderSyncEnable.Location = new System.Drawing.Point(7, 176);
            this.chkConfigAdEmailSenderSyncEnable.Name = "chkConfigAdEmailSenderSyncEnable";
            this.chkConfigAdEmailSenderSyncEnable.Size = new System.Drawing.Size(133, 17);
            this.chkConfigAdEmailSenderSyncEnable.TabIndex = 12;
            this.chkConfigAdEmailSenderSyncEnable.Text = "AD Email Sender Sync";
            this.chkConfigAdEmailSenderSyncEnable.UseVisualStyleBackColor = true;
            // 
            // chkConfigAdUserSyncEnable
            // 
            this.chkConfigAdUserSyncEnable.AutoSize = true;
            this.chkConfigAdUserSyncEnable.Enabled = false;
            this.chkConfigAdUserSyncEnable.Location = new System.Drawing.Point(7, 153);
            this.chkConfigAdUserSyncEnable.Name = "chkConfigAdUserSyncEnable";
            this.chkConfigAdUserSyncEnable.Size = new System.Drawing.Size(93, 17);
            this.chkConfigAdUserSyncEnable.TabIndex = 11;
            this.chkConfigAdUserSyncEnable.Text = "AD User Sync";
            this.chkConfigAdUserSyncEnable.UseVisualStyleBackColor = true;
            // 
            // chkConfigOutboundResultsEnable
            // 
            this.chkConfigOutboundResultsEnable.AutoSize = true;
            this.chkConfigOutboundResultsEnable.Enabled = false;
            this.chkConfigOutboundResultsEnable.Location = new System.Drawing.Point(7, 107);
            this.chkConfigOutboundResultsEnable.Name = "chkConfigOutboundResultsEnable";
            this.chkConfigOutboundResultsEnable.Size = new System.Drawing.Size(111, 17);
            this.chkConfigOutboundResultsEnable.TabIndex = 9;
            this.chkConfigOutboundResultsEnable.Text = "Outbound Results";
            this.chkConfigOutboundResultsEnable.UseVisualStyleBackColor = true;
            // 
            // chkConfigInboundEnable
            // 
            this.chkConfigInboundEnable.AutoSize = true;
            this.chkConfigInboundEnable.Enabled = false;
            this.chkConfigInboundEnable.Location = new System.Drawing.Point(7, 62);
            this.chkConfigInboundEnable.Name = "chkConfigInboundEnable";
            this.chkConfigInboundEnable.Size = new System.Drawing.Size(65, 17);
            this.chkConfigInboundEnable.TabIndex = 7;
            this.chkConfigInboundEnable.Text = "Inbound";
            this.chkConfigInboundEnable.UseVisualStyleBackColor = true;
            // 
            // chkConfigDropFolderEnable
            // 
            this.chkConfigDropFolderEnable.AutoSize = true;
            this.chkConfigDropFolderEnable.Enabled = false;
            this.chkConfigDropFolderEnable.Location = new System.Drawing.Point(7, 84);
            this.chkConfigDropFolderEnable.Name = "chkConfigDropFolderEnable";
            this.chkConfigDropFolderEnable.Size = new System.Drawing.Size(81, 17);
            this.chkConfigDropFolderEnable.TabIndex = 8;
            this.chkConfigDropFolderEnable.Text = "Drop Folder";
            this.chkConfigDropFolderEnable.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(4, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 13);
            this.label19.TabIndex = 12;
            this.label19.Text = "Modules";
            // 
            // pnlApiAdminCred
            // 
            this.pnlApiAdminCred.BackColor = System.Drawing.Color.White;
            this.pnlApiAdminCred.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApiAdminCred.Controls.Add(this.cmbConfigApiEncoding);
            this.pnlApiAdminCred.Controls.Add(this.txtConfigApiUrl);
            this.pnlApiAdminCred.Controls.Add(this.label16);
            this.pnlApiAdminCred.Controls.Add(this.label15);
            this.pnlApiAdminCred.Controls.Add(this.label12);
            this.pnlApiAdminCred.Controls.Add(this.label13);
            this.pnlApiAdminCred.Controls.Add(this.txtConfigApiUser);
            this.pnlApiAdminCred.Controls.Add(this.txtConfigApiPassword);
            this.pnlApiAdminCred.Controls.Add(this.label14);
            this.pnlApiAdminCred.Location = new System.Drawing.Point(6, 139);
            this.pnlApiAdminCred.Name = "pnlApiAdminCred";
            this.pnlApiAdminCred.Size = new System.Drawing.Size(325, 191);
            this.pnlApiAdminCred.TabIndex = 1;
            // 
            // cmbConfigApiEncoding
            // 
            this.cmbConfigApiEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConfigApiEncoding.FormattingEnabled = true;
            this.cmbConfigApiEncoding.Items.AddRange(new object[] {
            "json",
            "xml"});
            this.cmbConfigApiEncoding.Location = new System.Drawing.Point(72, 99);
            this.cmbConfigApiEncoding.Name = "cmbConfigApiEncoding";
            this.cmbConfigApiEncoding.Size = new System.Drawing.Size(121, 21);
            this.cmbConfigApiEncoding.TabIndex = 2;
            // 
            // txtConfigApiUrl
            // 
            this.txtConfigApiUrl.Location = new System.Drawing.Point(72, 130);
            this.txtConfigApiUrl.Name = "txtConfigApiUrl";
            this.txtConfigApiUrl.Size = new System.Drawing.Size(225, 20);
            this.txtConfigApiUrl.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(35, 133);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(32, 13);
            this.label16.TabIndex = 11;
            this.label16.Text = "URL:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 102);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(55, 13);
            this.label15.TabIndex = 9;
            this.label15.Text = "Encoding:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(3, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(132, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "API Admin Credentials";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(35, 40);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "User:";
            // 
            // txtConfigApiUser
            // 
            this.txtConfigApiUser.Location = new System.Drawing.Point(73, 37);
            this.txtConfigApiUser.Name = "txtConfigApiUser";
            this.txtConfigApiUser.Size = new System.Drawing.Size(165, 20);
            this.txtConfigApiUser.TabIndex = 0;
            // 
            // txtConfigApiPassword
            // 
            this.txtConfigApiPassword.Location = new System.Drawing.Point(73, 68);
            this.txtConfigApiPassword.Name = "txtConfigApiPassword";
            this.txtConfigApiPassword.PasswordChar = '*';
            this.txtConfigApiPassword.Size = new System.Drawing.Size(165, 20);
            this.txtConfigApiPassword.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 71);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 13);
            this.label14.TabIndex = 7;
            this.label14.Text = "Password:";
            // 
            // tabConfigInbound
            // 
            this.tabConfigInbound.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabConfigInbound.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabConfigInbound.Controls.Add(this.tabControl5);
            this.tabConfigInbound.Location = new System.Drawing.Point(4, 31);
            this.tabConfigInbound.Name = "tabConfigInbound";
            this.tabConfigInbound.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfigInbound.Size = new System.Drawing.Size(1222, 551);
            this.tabConfigInbound.TabIndex = 0;
            this.tabConfigInbound.Text = "Inbound";
            // 
            // tabControl5
            // 
            this.tabControl5.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl5.Controls.Add(this.tabInboundGeneralConfig);
            this.tabControl5.Controls.Add(this.tabInboundActionConfigs);
            this.tabControl5.Controls.Add(this.tabConfigEmail);
            this.tabControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl5.Location = new System.Drawing.Point(3, 3);
            this.tabControl5.Name = "tabControl5";
            this.tabControl5.Padding = new System.Drawing.Point(10, 6);
            this.tabControl5.SelectedIndex = 0;
            this.tabControl5.Size = new System.Drawing.Size(1212, 541);
            this.tabControl5.TabIndex = 12;
            // 
            // tabInboundGeneralConfig
            // 
            this.tabInboundGeneralConfig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabInboundGeneralConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabInboundGeneralConfig.Controls.Add(this.panel1);
            this.tabInboundGeneralConfig.Controls.Add(this.panel15);
            this.tabInboundGeneralConfig.Controls.Add(this.pnlInboundConfigApiCredentials);
            this.tabInboundGeneralConfig.Controls.Add(this.pnlInboundConfigTempDirectory);
            this.tabInboundGeneralConfig.Controls.Add(this.pnlInboundConfigUnrouted);
            this.tabInboundGeneralConfig.Location = new System.Drawing.Point(4, 31);
            this.tabInboundGeneralConfig.Name = "tabInboundGeneralConfig";
            this.tabInboundGeneralConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabInboundGeneralConfig.Size = new System.Drawing.Size(1204, 506);
            this.tabInboundGeneralConfig.TabIndex = 0;
            this.tabInboundGeneralConfig.Text = "General Settings";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpInboundStart);
            this.panel1.Controls.Add(this.label3655);
            this.panel1.Controls.Add(this.chkInboundSetSyncDate);
            this.panel1.Location = new System.Drawing.Point(19, 429);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(498, 106);
            this.panel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.label1.Location = new System.Drawing.Point(4, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(466, 30);
            this.label1.TabIndex = 20;
            this.label1.Text = "If this is enabled, inbound faxes will be downloaded for all faxes recieved after this date.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Fax Downloading";
            // 
            // dtpInboundStart
            // 
            this.dtpInboundStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
            this.dtpInboundStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInboundStart.Location = new System.Drawing.Point(270, 53);
            this.dtpInboundStart.Name = "dtpInboundStart";
            this.dtpInboundStart.Size = new System.Drawing.Size(157, 20);
            this.dtpInboundStart.TabIndex = 10;
            // 
            // label3655
            // 
            this.label3655.AutoSize = true;
            this.label3655.Location = new System.Drawing.Point(267, 37);
            this.label3655.Name = "label3655";
            this.label3655.Size = new System.Drawing.Size(157, 13);
            this.label3655.TabIndex = 19;
            this.label3655.Text = "Download faxes received after: ";
            // 
            // chkInboundSetSyncDate
            // 
            this.chkInboundSetSyncDate.AutoSize = true;
            this.chkInboundSetSyncDate.Location = new System.Drawing.Point(31, 53);
            this.chkInboundSetSyncDate.Name = "chkInboundSetSyncDate";
            this.chkInboundSetSyncDate.Size = new System.Drawing.Size(144, 17);
            this.chkInboundSetSyncDate.TabIndex = 9;
            this.chkInboundSetSyncDate.Text = "Set Download After Date";
            this.chkInboundSetSyncDate.UseVisualStyleBackColor = true;
            this.chkInboundSetSyncDate.CheckedChanged += new System.EventHandler(this.chkSetSyncDate_CheckedChanged);
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.White;
            this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel15.Controls.Add(this.btnInboundConfigRefresh);
            this.panel15.Controls.Add(this.btnInboundConfigSave);
            this.panel15.Location = new System.Drawing.Point(349, 541);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(168, 39);
            this.panel15.TabIndex = 4;
            // 
            // btnInboundConfigRefresh
            // 
            this.btnInboundConfigRefresh.BackColor = System.Drawing.Color.LightGray;
            this.btnInboundConfigRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInboundConfigRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnInboundConfigRefresh.Name = "btnInboundConfigRefresh";
            this.btnInboundConfigRefresh.Size = new System.Drawing.Size(75, 28);
            this.btnInboundConfigRefresh.TabIndex = 11;
            this.btnInboundConfigRefresh.Text = "Refresh";
            this.btnInboundConfigRefresh.UseVisualStyleBackColor = false;
            this.btnInboundConfigRefresh.Click += new System.EventHandler(this.btnInboundConfigRefresh_Click);
            // 
            // btnInboundConfigSave
            // 
            this.btnInboundConfigSave.BackColor = System.Drawing.Color.LightGray;
            this.btnInboundConfigSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInboundConfigSave.Location = new System.Drawing.Point(84, 3);
            this.btnInboundConfigSave.Name = "btnInboundConfigSave";
            this.btnInboundConfigSave.Size = new System.Drawing.Size(75, 28);
            this.btnInboundConfigSave.TabIndex = 12;
            this.btnInboundConfigSave.Text = "Save";
            this.btnInboundConfigSave.UseVisualStyleBackColor = false;
            this.btnInboundConfigSave.Click += new System.EventHandler(this.btnInboundConfigSave_Click);
            // 
            // pnlInboundConfigApiCredentials
            // 
            this.pnlInboundConfigApiCredentials.BackColor = System.Drawing.Color.White;
            this.pnlInboundConfigApiCredentials.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlInboundConfigApiCredentials.Controls.Add(this.labelInboundRoutingPerms);
            this.pnlInboundConfigApiCredentials.Controls.Add(this.btnConfigInboundApiTest);
            this.pnlInboundConfigApiCredentials.Controls.Add(this.lblInboundConfigCredentials);
            this.pnlInboundConfigApiCredentials.Controls.Add(this.lblInboundConfigUser);
            this.pnlInboundConfigApiCredentials.Controls.Add(this.txtInboundWfApiUser);
            this.pnlInboundConfigApiCredentials.Controls.Add(this.txtInboundWfApiPassword);
            this.pnlInboundConfigApiCredentials.Controls.Add(this.lblInboundConfigPassword);
            this.pnlInboundConfigApiCredentials.Location = new System.Drawing.Point(19, 15);
            this.pnlInboundConfigApiCredentials.Name = "pnlInboundConfigApiCredentials";
            this.pnlInboundConfigApiCredentials.Size = new System.Drawing.Size(498, 145);
            this.pnlInboundConfigApiCredentials.TabIndex = 0;
            // 
            // labelInboundRoutingPerms
            // 
            this.labelInboundRoutingPerms.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.labelInboundRoutingPerms.Location = new System.Drawing.Point(4, 26);
            this.labelInboundRoutingPerms.Name = "labelInboundRoutingPerms";
            this.labelInboundRoutingPerms.Size = new System.Drawing.Size(449, 42);
            this.labelInboundRoutingPerms.TabIndex = 19;
            this.labelInboundRoutingPerms.Text = "This account should only have permissions to fax lines that are routing inbound faxes. It should not have access to fax lines that do not have inbound routing options";
            // 
            // btnConfigInboundApiTest
            // 
            this.btnConfigInboundApiTest.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigInboundApiTest.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigInboundApiTest.ForeColor = System.Drawing.Color.Black;
            this.btnConfigInboundApiTest.Location = new System.Drawing.Point(308, 75);
            this.btnConfigInboundApiTest.Name = "btnConfigInboundApiTest";
            this.btnConfigInboundApiTest.Size = new System.Drawing.Size(75, 36);
            this.btnConfigInboundApiTest.TabIndex = 2;
            this.btnConfigInboundApiTest.Text = "Test";
            this.btnConfigInboundApiTest.UseVisualStyleBackColor = false;
            this.btnConfigInboundApiTest.Click += new System.EventHandler(this.btnConfigInboundApiTest_Click);
            // 
            // lblInboundConfigCredentials
            // 
            this.lblInboundConfigCredentials.AutoSize = true;
            this.lblInboundConfigCredentials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInboundConfigCredentials.Location = new System.Drawing.Point(4, 11);
            this.lblInboundConfigCredentials.Name = "lblInboundConfigCredentials";
            this.lblInboundConfigCredentials.Size = new System.Drawing.Size(94, 13);
            this.lblInboundConfigCredentials.TabIndex = 1;
            this.lblInboundConfigCredentials.Text = "API Credentials";
            // 
            // lblInboundConfigUser
            // 
            this.lblInboundConfigUser.AutoSize = true;
            this.lblInboundConfigUser.Location = new System.Drawing.Point(28, 74);
            this.lblInboundConfigUser.Name = "lblInboundConfigUser";
            this.lblInboundConfigUser.Size = new System.Drawing.Size(32, 13);
            this.lblInboundConfigUser.TabIndex = 6;
            this.lblInboundConfigUser.Text = "User:";
            // 
            // txtInboundWfApiUser
            // 
            this.txtInboundWfApiUser.Location = new System.Drawing.Point(66, 71);
            this.txtInboundWfApiUser.Name = "txtInboundWfApiUser";
            this.txtInboundWfApiUser.Size = new System.Drawing.Size(215, 20);
            this.txtInboundWfApiUser.TabIndex = 0;
            // 
            // txtInboundWfApiPassword
            // 
            this.txtInboundWfApiPassword.Location = new System.Drawing.Point(66, 97);
            this.txtInboundWfApiPassword.Name = "txtInboundWfApiPassword";
            this.txtInboundWfApiPassword.PasswordChar = '*';
            this.txtInboundWfApiPassword.Size = new System.Drawing.Size(215, 20);
            this.txtInboundWfApiPassword.TabIndex = 1;
            // 
            // lblInboundConfigPassword
            // 
            this.lblInboundConfigPassword.AutoSize = true;
            this.lblInboundConfigPassword.Location = new System.Drawing.Point(4, 100);
            this.lblInboundConfigPassword.Name = "lblInboundConfigPassword";
            this.lblInboundConfigPassword.Size = new System.Drawing.Size(56, 13);
            this.lblInboundConfigPassword.TabIndex = 7;
            this.lblInboundConfigPassword.Text = "Password:";
            // 
            // pnlInboundConfigTempDirectory
            // 
            this.pnlInboundConfigTempDirectory.BackColor = System.Drawing.Color.White;
            this.pnlInboundConfigTempDirectory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlInboundConfigTempDirectory.Controls.Add(this.numInboundTempPurgeAgeDays);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.labelTempInboundFiles);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.labelRecommendedPurge);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.lblInboundConfigTempDirectory);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.btnBrowseInboundTempPath);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.chkInboundTempPurgeActive);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.lblInboundConfigPurgeInterval);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.txtInboundTempFullPath);
            this.pnlInboundConfigTempDirectory.Controls.Add(this.lblInboundConfigTempPath);
            this.pnlInboundConfigTempDirectory.Location = new System.Drawing.Point(19, 166);
            this.pnlInboundConfigTempDirectory.Name = "pnlInboundConfigTempDirectory";
            this.pnlInboundConfigTempDirectory.Size = new System.Drawing.Size(498, 145);
            this.pnlInboundConfigTempDirectory.TabIndex = 1;
            // 
            // numInboundTempPurgeAgeDays
            // 
            this.numInboundTempPurgeAgeDays.Location = new System.Drawing.Point(283, 97);
            this.numInboundTempPurgeAgeDays.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numInboundTempPurgeAgeDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInboundTempPurgeAgeDays.Name = "numInboundTempPurgeAgeDays";
            this.numInboundTempPurgeAgeDays.Size = new System.Drawing.Size(100, 20);
            this.numInboundTempPurgeAgeDays.TabIndex = 6;
            this.numInboundTempPurgeAgeDays.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // labelTempInboundFiles
            // 
            this.labelTempInboundFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.labelTempInboundFiles.Location = new System.Drawing.Point(4, 27);
            this.labelTempInboundFiles.Name = "labelTempInboundFiles";
            this.labelTempInboundFiles.Size = new System.Drawing.Size(469, 30);
            this.labelTempInboundFiles.TabIndex = 15;
            this.labelTempInboundFiles.Text = "This is where we will download temporary files needed to deliver inbound faxes to their destination.";
            // 
            // labelRecommendedPurge
            // 
            this.labelRecommendedPurge.AutoSize = true;
            this.labelRecommendedPurge.BackColor = System.Drawing.Color.Transparent;
            this.labelRecommendedPurge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Italic);
            this.labelRecommendedPurge.Location = new System.Drawing.Point(49, 112);
            this.labelRecommendedPurge.Name = "labelRecommendedPurge";
            this.labelRecommendedPurge.Size = new System.Drawing.Size(68, 12);
            this.labelRecommendedPurge.TabIndex = 16;
            this.labelRecommendedPurge.Text = "Recommended";
            // 
            // lblInboundConfigTempDirectory
            // 
            this.lblInboundConfigTempDirectory.AutoSize = true;
            this.lblInboundConfigTempDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInboundConfigTempDirectory.Location = new System.Drawing.Point(4, 11);
            this.lblInboundConfigTempDirectory.Name = "lblInboundConfigTempDirectory";
            this.lblInboundConfigTempDirectory.Size = new System.Drawing.Size(93, 13);
            this.lblInboundConfigTempDirectory.TabIndex = 8;
            this.lblInboundConfigTempDirectory.Text = "Temp Directory";
            // 
            // btnBrowseInboundTempPath
            // 
            this.btnBrowseInboundTempPath.BackColor = System.Drawing.Color.LightGray;
            this.btnBrowseInboundTempPath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBrowseInboundTempPath.Location = new System.Drawing.Point(389, 58);
            this.btnBrowseInboundTempPath.Name = "btnBrowseInboundTempPath";
            this.btnBrowseInboundTempPath.Size = new System.Drawing.Size(38, 23);
            this.btnBrowseInboundTempPath.TabIndex = 4;
            this.btnBrowseInboundTempPath.Text = "...";
            this.btnBrowseInboundTempPath.UseVisualStyleBackColor = false;
            this.btnBrowseInboundTempPath.Click += new System.EventHandler(this.btnBrowseInboundTempPath_Click);
            // 
            // chkInboundTempPurgeActive
            // 
            this.chkInboundTempPurgeActive.AutoSize = true;
            this.chkInboundTempPurgeActive.Checked = true;
            this.chkInboundTempPurgeActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInboundTempPurgeActive.Location = new System.Drawing.Point(31, 98);
            this.chkInboundTempPurgeActive.Name = "chkInboundTempPurgeActive";
            this.chkInboundTempPurgeActive.Size = new System.Drawing.Size(96, 17);
            this.chkInboundTempPurgeActive.TabIndex = 5;
            this.chkInboundTempPurgeActive.Text = "Purge Enabled";
            this.chkInboundTempPurgeActive.UseVisualStyleBackColor = true;
            // 
            // lblInboundConfigPurgeInterval
            // 
            this.lblInboundConfigPurgeInterval.AutoSize = true;
            this.lblInboundConfigPurgeInterval.Location = new System.Drawing.Point(170, 99);
            this.lblInboundConfigPurgeInterval.Name = "lblInboundConfigPurgeInterval";
            this.lblInboundConfigPurgeInterval.Size = new System.Drawing.Size(107, 13);
            this.lblInboundConfigPurgeInterval.TabIndex = 10;
            this.lblInboundConfigPurgeInterval.Text = "Purge Interval (days):";
            // 
            // txtInboundTempFullPath
            // 
            this.txtInboundTempFullPath.Location = new System.Drawing.Point(66, 60);
            this.txtInboundTempFullPath.Name = "txtInboundTempFullPath";
            this.txtInboundTempFullPath.Size = new System.Drawing.Size(317, 20);
            this.txtInboundTempFullPath.TabIndex = 3;
            // 
            // lblInboundConfigTempPath
            // 
            this.lblInboundConfigTempPath.AutoSize = true;
            this.lblInboundConfigTempPath.Location = new System.Drawing.Point(28, 63);
            this.lblInboundConfigTempPath.Name = "lblInboundConfigTempPath";
            this.lblInboundConfigTempPath.Size = new System.Drawing.Size(32, 13);
            this.lblInboundConfigTempPath.TabIndex = 8;
            this.lblInboundConfigTempPath.Text = "Path:";
            // 
            // pnlInboundConfigUnrouted
            // 
            this.pnlInboundConfigUnrouted.BackColor = System.Drawing.Color.White;
            this.pnlInboundConfigUnrouted.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlInboundConfigUnrouted.Controls.Add(this.labelNonMappedDestination);
            this.pnlInboundConfigUnrouted.Controls.Add(this.lblInboundConfigUnroutedHeader);
            this.pnlInboundConfigUnrouted.Controls.Add(this.btnBrowseInboundUnroutedPath);
            this.pnlInboundConfigUnrouted.Controls.Add(this.lblInboundConfigUnroutedPath);
            this.pnlInboundConfigUnrouted.Controls.Add(this.txtInboundUnroutedFullPath);
            this.pnlInboundConfigUnrouted.Location = new System.Drawing.Point(19, 317);
            this.pnlInboundConfigUnrouted.Name = "pnlInboundConfigUnrouted";
            this.pnlInboundConfigUnrouted.Size = new System.Drawing.Size(498, 106);
            this.pnlInboundConfigUnrouted.TabIndex = 2;
            // 
            // labelNonMappedDestination
            // 
            this.labelNonMappedDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.labelNonMappedDestination.Location = new System.Drawing.Point(4, 22);
            this.labelNonMappedDestination.Name = "labelNonMappedDestination";
            this.labelNonMappedDestination.Size = new System.Drawing.Size(466, 30);
            this.labelNonMappedDestination.TabIndex = 16;
            this.labelNonMappedDestination.Text = "This is where inbound faxes that are not explicitly mapped to an action will be downloaded.";
            // 
            // lblInboundConfigUnroutedHeader
            // 
            this.lblInboundConfigUnroutedHeader.AutoSize = true;
            this.lblInboundConfigUnroutedHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInboundConfigUnroutedHeader.Location = new System.Drawing.Point(4, 8);
            this.lblInboundConfigUnroutedHeader.Name = "lblInboundConfigUnroutedHeader";
            this.lblInboundConfigUnroutedHeader.Size = new System.Drawing.Size(153, 13);
            this.lblInboundConfigUnroutedHeader.TabIndex = 15;
            this.lblInboundConfigUnroutedHeader.Text = "Default Inbound File Root";
            // 
            // btnBrowseInboundUnroutedPath
            // 
            this.btnBrowseInboundUnroutedPath.BackColor = System.Drawing.Color.LightGray;
            this.btnBrowseInboundUnroutedPath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBrowseInboundUnroutedPath.Location = new System.Drawing.Point(389, 53);
            this.btnBrowseInboundUnroutedPath.Name = "btnBrowseInboundUnroutedPath";
            this.btnBrowseInboundUnroutedPath.Size = new System.Drawing.Size(38, 23);
            this.btnBrowseInboundUnroutedPath.TabIndex = 8;
            this.btnBrowseInboundUnroutedPath.Text = "...";
            this.btnBrowseInboundUnroutedPath.UseVisualStyleBackColor = false;
            this.btnBrowseInboundUnroutedPath.Click += new System.EventHandler(this.btnBrowseInboundUnroutedPath_Click);
            // 
            // lblInboundConfigUnroutedPath
            // 
            this.lblInboundConfigUnroutedPath.AutoSize = true;
            this.lblInboundConfigUnroutedPath.Location = new System.Drawing.Point(28, 58);
            this.lblInboundConfigUnroutedPath.Name = "lblInboundConfigUnroutedPath";
            this.lblInboundConfigUnroutedPath.Size = new System.Drawing.Size(32, 13);
            this.lblInboundConfigUnroutedPath.TabIndex = 11;
            this.lblInboundConfigUnroutedPath.Text = "Path:";
            // 
            // txtInboundUnroutedFullPath
            // 
            this.txtInboundUnroutedFullPath.Location = new System.Drawing.Point(66, 55);
            this.txtInboundUnroutedFullPath.Name = "txtInboundUnroutedFullPath";
            this.txtInboundUnroutedFullPath.Size = new System.Drawing.Size(317, 20);
            this.txtInboundUnroutedFullPath.TabIndex = 7;
            // 
            // tabInboundActionConfigs
            // 
            this.tabInboundActionConfigs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabInboundActionConfigs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabInboundActionConfigs.Controls.Add(this.panel4);
            this.tabInboundActionConfigs.Location = new System.Drawing.Point(4, 31);
            this.tabInboundActionConfigs.Name = "tabInboundActionConfigs";
            this.tabInboundActionConfigs.Padding = new System.Windows.Forms.Padding(3);
            this.tabInboundActionConfigs.Size = new System.Drawing.Size(1204, 506);
            this.tabInboundActionConfigs.TabIndex = 1;
            this.tabInboundActionConfigs.Text = "Actions";
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.lblInboundActionConfigDescriptiveText);
            this.panel4.Controls.Add(this.lblInboundActionConfigTitle);
            this.panel4.Controls.Add(this.panel17);
            this.panel4.Controls.Add(this.dgvConfigInboundActionConfigs);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1194, 496);
            this.panel4.TabIndex = 11;
            // 
            // lblInboundActionConfigDescriptiveText
            // 
            this.lblInboundActionConfigDescriptiveText.Location = new System.Drawing.Point(18, 24);
            this.lblInboundActionConfigDescriptiveText.Name = "lblInboundActionConfigDescriptiveText";
            this.lblInboundActionConfigDescriptiveText.Size = new System.Drawing.Size(660, 30);
            this.lblInboundActionConfigDescriptiveText.TabIndex = 16;
            this.lblInboundActionConfigDescriptiveText.Text = "Create, modify, or delete inbound actions. Some examples of possible inbound actions are auto-printing faxes, routing files to a directory, or emailing the fax to a configured recipient.";
            // 
            // lblInboundActionConfigTitle
            // 
            this.lblInboundActionConfigTitle.AutoSize = true;
            this.lblInboundActionConfigTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInboundActionConfigTitle.Location = new System.Drawing.Point(18, 8);
            this.lblInboundActionConfigTitle.Name = "lblInboundActionConfigTitle";
            this.lblInboundActionConfigTitle.Size = new System.Drawing.Size(123, 13);
            this.lblInboundActionConfigTitle.TabIndex = 15;
            this.lblInboundActionConfigTitle.Text = "Inbound Fax Actions";
            // 
            // panel17
            // 
            this.panel17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel17.Controls.Add(this.btnInboundActionConfigDisable);
            this.panel17.Controls.Add(this.btnInboundActionConfigAdd);
            this.panel17.Controls.Add(this.btnInboundActionConfigRefresh);
            this.panel17.Controls.Add(this.btnInboundActionConfigEdit);
            this.panel17.Location = new System.Drawing.Point(12, 444);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(336, 45);
            this.panel17.TabIndex = 14;
            // 
            // btnInboundActionConfigDisable
            // 
            this.btnInboundActionConfigDisable.BackColor = System.Drawing.Color.LightGray;
            this.btnInboundActionConfigDisable.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInboundActionConfigDisable.Location = new System.Drawing.Point(169, 4);
            this.btnInboundActionConfigDisable.Name = "btnInboundActionConfigDisable";
            this.btnInboundActionConfigDisable.Size = new System.Drawing.Size(75, 32);
            this.btnInboundActionConfigDisable.TabIndex = 15;
            this.btnInboundActionConfigDisable.Text = "Disable Row";
            this.btnInboundActionConfigDisable.UseVisualStyleBackColor = false;
            this.btnInboundActionConfigDisable.Click += new System.EventHandler(this.btnInboundActionConfigDisable_Click);
            // 
            // btnInboundActionConfigAdd
            // 
            this.btnInboundActionConfigAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnInboundActionConfigAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInboundActionConfigAdd.Location = new System.Drawing.Point(7, 4);
            this.btnInboundActionConfigAdd.Name = "btnInboundActionConfigAdd";
            this.btnInboundActionConfigAdd.Size = new System.Drawing.Size(75, 32);
            this.btnInboundActionConfigAdd.TabIndex = 12;
            this.btnInboundActionConfigAdd.Text = "Add";
            this.btnInboundActionConfigAdd.UseVisualStyleBackColor = false;
            this.btnInboundActionConfigAdd.Click += new System.EventHandler(this.btnInboundActionConfigAdd_Click);
            // 
            // btnInboundActionConfigRefresh
            // 
            this.btnInboundActionConfigRefresh.BackColor = System.Drawing.Color.LightGray;
            this.btnInboundActionConfigRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInboundActionConfigRefresh.Location = new System.Drawing.Point(250, 4);
            this.btnInboundActionConfigRefresh.Name = "btnInboundActionConfigRefresh";
            this.btnInboundActionConfigRefresh.Size = new System.Drawing.Size(75, 32);
            this.btnInboundActionConfigRefresh.TabIndex = 14;
            this.btnInboundActionConfigRefresh.Text = "Refresh";
            this.btnInboundActionConfigRefresh.UseVisualStyleBackColor = false;
            this.btnInboundActionConfigRefresh.Click += new System.EventHandler(this.btnInboundActionConfigRefresh_Click);
            // 
            // btnInboundActionConfigEdit
            // 
            this.btnInboundActionConfigEdit.BackColor = System.Drawing.Color.LightGray;
            this.btnInboundActionConfigEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInboundActionConfigEdit.Location = new System.Drawing.Point(88, 4);
            this.btnInboundActionConfigEdit.Name = "btnInboundActionConfigEdit";
            this.btnInboundActionConfigEdit.Size = new System.Drawing.Size(75, 32);
            this.btnInboundActionConfigEdit.TabIndex = 13;
            this.btnInboundActionConfigEdit.Text = "Edit Row";
            this.btnInboundActionConfigEdit.UseVisualStyleBackColor = false;
            this.btnInboundActionConfigEdit.Click += new System.EventHandler(this.btnInboundActionConfigEdit_Click);
            // 
            // dgvConfigInboundActionConfigs
            // 
            this.dgvConfigInboundActionConfigs.AllowUserToAddRows = false;
            this.dgvConfigInboundActionConfigs.AllowUserToDeleteRows = false;
            this.dgvConfigInboundActionConfigs.AllowUserToOrderColumns = true;
            this.dgvConfigInboundActionConfigs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConfigInboundActionConfigs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConfigInboundActionConfigs.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvConfigInboundActionConfigs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConfigInboundActionConfigs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvConfigInboundActionConfigs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfigInboundActionConfigs.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvConfigInboundActionConfigs.Location = new System.Drawing.Point(12, 57);
            this.dgvConfigInboundActionConfigs.MultiSelect = false;
            this.dgvConfigInboundActionConfigs.Name = "dgvConfigInboundActionConfigs";
            this.dgvConfigInboundActionConfigs.ReadOnly = true;
            this.dgvConfigInboundActionConfigs.RowHeadersWidth = 82;
            this.dgvConfigInboundActionConfigs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfigInboundActionConfigs.Size = new System.Drawing.Size(1171, 381);
            this.dgvConfigInboundActionConfigs.TabIndex = 11;
            this.dgvConfigInboundActionConfigs.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvConfigInboundActionConfigs_DataBindingComplete);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.chkInboundActionsConfigFilterDisabled);
            this.panel5.Controls.Add(this.btnInboundActionConfigsFilter);
            this.panel5.Controls.Add(this.txtConfigInboundActionConfigFaxNumberFilter);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Location = new System.Drawing.Point(764, 8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(419, 38);
            this.panel5.TabIndex = 10;
            // 
            // chkInboundActionsConfigFilterDisabled
            // 
            this.chkInboundActionsConfigFilterDisabled.AutoSize = true;
            this.chkInboundActionsConfigFilterDisabled.Checked = true;
            this.chkInboundActionsConfigFilterDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInboundActionsConfigFilterDisabled.Location = new System.Drawing.Point(315, 8);
            this.chkInboundActionsConfigFilterDisabled.Name = "chkInboundActionsConfigFilterDisabled";
            this.chkInboundActionsConfigFilterDisabled.Size = new System.Drawing.Size(92, 17);
            this.chkInboundActionsConfigFilterDisabled.TabIndex = 12;
            this.chkInboundActionsConfigFilterDisabled.Text = "Hide Disabled";
            this.chkInboundActionsConfigFilterDisabled.UseVisualStyleBackColor = true;
            this.chkInboundActionsConfigFilterDisabled.CheckedChanged += new System.EventHandler(this.chkInboundActionsConfigFilterDisabled_CheckedChanged);
            // 
            // btnInboundActionConfigsFilter
            // 
            this.btnInboundActionConfigsFilter.BackColor = System.Drawing.Color.LightGray;
            this.btnInboundActionConfigsFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInboundActionConfigsFilter.Location = new System.Drawing.Point(207, 4);
            this.btnInboundActionConfigsFilter.Name = "btnInboundActionConfigsFilter";
            this.btnInboundActionConfigsFilter.Size = new System.Drawing.Size(75, 23);
            this.btnInboundActionConfigsFilter.TabIndex = 11;
            this.btnInboundActionConfigsFilter.Text = "Filter";
            this.btnInboundActionConfigsFilter.UseVisualStyleBackColor = false;
            this.btnInboundActionConfigsFilter.Click += new System.EventHandler(this.btnInboundActionConfigsFilter_Click);
            // 
            // txtConfigInboundActionConfigFaxNumberFilter
            // 
            this.txtConfigInboundActionConfigFaxNumberFilter.Location = new System.Drawing.Point(76, 6);
            this.txtConfigInboundActionConfigFaxNumberFilter.Name = "txtConfigInboundActionConfigFaxNumberFilter";
            this.txtConfigInboundActionConfigFaxNumberFilter.Size = new System.Drawing.Size(127, 20);
            this.txtConfigInboundActionConfigFaxNumberFilter.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Fax Number:";
            // 
            // tabConfigEmail
            // 
            this.tabConfigEmail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabConfigEmail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabConfigEmail.Controls.Add(this.label3);
            this.tabConfigEmail.Controls.Add(this.panel19);
            this.tabConfigEmail.Controls.Add(this.panel16);
            this.tabConfigEmail.Controls.Add(this.panel9);
            this.tabConfigEmail.Location = new System.Drawing.Point(4, 31);
            this.tabConfigEmail.Name = "tabConfigEmail";
            this.tabConfigEmail.Size = new System.Drawing.Size(1204, 506);
            this.tabConfigEmail.TabIndex = 2;
            this.tabConfigEmail.Text = "Email";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(442, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "If using an email action type for inbound faxes, configure the SMTP server and Email format. ";
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.White;
            this.panel19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel19.Controls.Add(this.btnConfigInboundSmtpSave);
            this.panel19.Controls.Add(this.btnConfigInboundSmtpRefresh);
            this.panel19.Location = new System.Drawing.Point(852, 336);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(166, 47);
            this.panel19.TabIndex = 1;
            // 
            // btnConfigInboundSmtpSave
            // 
            this.btnConfigInboundSmtpSave.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigInboundSmtpSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigInboundSmtpSave.Location = new System.Drawing.Point(84, 3);
            this.btnConfigInboundSmtpSave.Name = "btnConfigInboundSmtpSave";
            this.btnConfigInboundSmtpSave.Size = new System.Drawing.Size(75, 35);
            this.btnConfigInboundSmtpSave.TabIndex = 2;
            this.btnConfigInboundSmtpSave.Text = "Save";
            this.btnConfigInboundSmtpSave.UseVisualStyleBackColor = false;
            this.btnConfigInboundSmtpSave.Click += new System.EventHandler(this.btnConfigInboundSmtpSave_Click);
            // 
            // btnConfigInboundSmtpRefresh
            // 
            this.btnConfigInboundSmtpRefresh.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigInboundSmtpRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigInboundSmtpRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnConfigInboundSmtpRefresh.Name = "btnConfigInboundSmtpRefresh";
            this.btnConfigInboundSmtpRefresh.Size = new System.Drawing.Size(75, 35);
            this.btnConfigInboundSmtpRefresh.TabIndex = 1;
            this.btnConfigInboundSmtpRefresh.Text = "Refresh";
            this.btnConfigInboundSmtpRefresh.UseVisualStyleBackColor = false;
            this.btnConfigInboundSmtpRefresh.Click += new System.EventHandler(this.btnConfigInboundSmtpRefresh_Click);
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.White;
            this.panel16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel16.Controls.Add(this.txtInboundEmailBody);
            this.panel16.Controls.Add(this.label30);
            this.panel16.Controls.Add(this.label26);
            this.panel16.Controls.Add(this.txtInboundEmailFrom);
            this.panel16.Controls.Add(this.label27);
            this.panel16.Controls.Add(this.txtInboundEmailSubject);
            this.panel16.Controls.Add(this.chkInboundEmailUseHtml);
            this.panel16.Controls.Add(this.label21);
            this.panel16.Location = new System.Drawing.Point(323, 31);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(695, 299);
            this.panel16.TabIndex = 2;
            // 
            // txtInboundEmailBody
            // 
            this.txtInboundEmailBody.Location = new System.Drawing.Point(15, 109);
            this.txtInboundEmailBody.Multiline = true;
            this.txtInboundEmailBody.Name = "txtInboundEmailBody";
            this.txtInboundEmailBody.Size = new System.Drawing.Size(662, 183);
            this.txtInboundEmailBody.TabIndex = 3;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(12, 87);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(34, 13);
            this.label30.TabIndex = 24;
            this.label30.Text = "Body:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(388, 63);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(33, 13);
            this.label26.TabIndex = 23;
            this.label26.Text = "From:";
            // 
            // txtInboundEmailFrom
            // 
            this.txtInboundEmailFrom.Location = new System.Drawing.Point(427, 60);
            this.txtInboundEmailFrom.Name = "txtInboundEmailFrom";
            this.txtInboundEmailFrom.Size = new System.Drawing.Size(250, 20);
            this.txtInboundEmailFrom.TabIndex = 2;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 63);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(46, 13);
            this.label27.TabIndex = 21;
            this.label27.Text = "Subject:";
            // 
            // txtInboundEmailSubject
            // 
            this.txtInboundEmailSubject.Location = new System.Drawing.Point(64, 60);
            this.txtInboundEmailSubject.Name = "txtInboundEmailSubject";
            this.txtInboundEmailSubject.Size = new System.Drawing.Size(298, 20);
            this.txtInboundEmailSubject.TabIndex = 1;
            // 
            // chkInboundEmailUseHtml
            // 
            this.chkInboundEmailUseHtml.AutoSize = true;
            this.chkInboundEmailUseHtml.Location = new System.Drawing.Point(15, 31);
            this.chkInboundEmailUseHtml.Name = "chkInboundEmailUseHtml";
            this.chkInboundEmailUseHtml.Size = new System.Drawing.Size(78, 17);
            this.chkInboundEmailUseHtml.TabIndex = 0;
            this.chkInboundEmailUseHtml.Text = "Use HTML";
            this.chkInboundEmailUseHtml.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(3, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(79, 13);
            this.label21.TabIndex = 9;
            this.label21.Text = "Email Format";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.White;
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel9.Controls.Add(this.label25);
            this.panel9.Controls.Add(this.cmbConfigInboundSmtpAuthType);
            this.panel9.Controls.Add(this.label24);
            this.panel9.Controls.Add(this.chkConfigInboundSmtpUseSsl);
            this.panel9.Controls.Add(this.txtConfigInboundSmtpPassword);
            this.panel9.Controls.Add(this.label23);
            this.panel9.Controls.Add(this.txtConfigInboundSmtpUser);
            this.panel9.Controls.Add(this.label22);
            this.panel9.Controls.Add(this.txtConfigInboundSmtpPort);
            this.panel9.Controls.Add(this.label9);
            this.panel9.Controls.Add(this.label18);
            this.panel9.Controls.Add(this.txtConfigInboundSmtpServer);
            this.panel9.Location = new System.Drawing.Point(15, 31);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(302, 299);
            this.panel9.TabIndex = 0;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 112);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(59, 13);
            this.label25.TabIndex = 16;
            this.label25.Text = "Auth Type:";
            // 
            // cmbConfigInboundSmtpAuthType
            // 
            this.cmbConfigInboundSmtpAuthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConfigInboundSmtpAuthType.FormattingEnabled = true;
            this.cmbConfigInboundSmtpAuthType.ItemHeight = 13;
            this.cmbConfigInboundSmtpAuthType.Location = new System.Drawing.Point(71, 109);
            this.cmbConfigInboundSmtpAuthType.Name = "cmbConfigInboundSmtpAuthType";
            this.cmbConfigInboundSmtpAuthType.Size = new System.Drawing.Size(214, 21);
            this.cmbConfigInboundSmtpAuthType.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(9, 179);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(56, 13);
            this.label24.TabIndex = 15;
            this.label24.Text = "Password:";
            // 
            // chkConfigInboundSmtpUseSsl
            // 
            this.chkConfigInboundSmtpUseSsl.AutoSize = true;
            this.chkConfigInboundSmtpUseSsl.Location = new System.Drawing.Point(71, 86);
            this.chkConfigInboundSmtpUseSsl.Name = "chkConfigInboundSmtpUseSsl";
            this.chkConfigInboundSmtpUseSsl.Size = new System.Drawing.Size(68, 17);
            this.chkConfigInboundSmtpUseSsl.TabIndex = 2;
            this.chkConfigInboundSmtpUseSsl.Text = "Use SSL";
            this.chkConfigInboundSmtpUseSsl.UseVisualStyleBackColor = true;
            // 
            // txtConfigInboundSmtpPassword
            // 
            this.txtConfigInboundSmtpPassword.Location = new System.Drawing.Point(71, 176);
            this.txtConfigInboundSmtpPassword.Name = "txtConfigInboundSmtpPassword";
            this.txtConfigInboundSmtpPassword.PasswordChar = '*';
            this.txtConfigInboundSmtpPassword.Size = new System.Drawing.Size(214, 20);
            this.txtConfigInboundSmtpPassword.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(33, 145);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(32, 13);
            this.label23.TabIndex = 13;
            this.label23.Text = "User:";
            // 
            // txtConfigInboundSmtpUser
            // 
            this.txtConfigInboundSmtpUser.Location = new System.Drawing.Point(71, 142);
            this.txtConfigInboundSmtpUser.Name = "txtConfigInboundSmtpUser";
            this.txtConfigInboundSmtpUser.Size = new System.Drawing.Size(214, 20);
            this.txtConfigInboundSmtpUser.TabIndex = 4;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(33, 63);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(29, 13);
            this.label22.TabIndex = 11;
            this.label22.Text = "Port:";
            // 
            // txtConfigInboundSmtpPort
            // 
            this.txtConfigInboundSmtpPort.Location = new System.Drawing.Point(71, 60);
            this.txtConfigInboundSmtpPort.Name = "txtConfigInboundSmtpPort";
            this.txtConfigInboundSmtpPort.Size = new System.Drawing.Size(77, 20);
            this.txtConfigInboundSmtpPort.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "SMTP Settings";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(24, 33);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 13);
            this.label18.TabIndex = 9;
            this.label18.Text = "Server:";
            // 
            // txtConfigInboundSmtpServer
            // 
            this.txtConfigInboundSmtpServer.Location = new System.Drawing.Point(71, 30);
            this.txtConfigInboundSmtpServer.Name = "txtConfigInboundSmtpServer";
            this.txtConfigInboundSmtpServer.Size = new System.Drawing.Size(214, 20);
            this.txtConfigInboundSmtpServer.TabIndex = 0;
            // 
            // tabConfigOutbound
            // 
            this.tabConfigOutbound.Controls.Add(this.tabControlOutbound);
            this.tabConfigOutbound.Location = new System.Drawing.Point(4, 31);
            this.tabConfigOutbound.Name = "tabConfigOutbound";
            this.tabConfigOutbound.Size = new System.Drawing.Size(1222, 551);
            this.tabConfigOutbound.TabIndex = 6;
            this.tabConfigOutbound.Text = "Outbound";
            this.tabConfigOutbound.UseVisualStyleBackColor = true;
            // 
            // tabControlOutbound
            // 
            this.tabControlOutbound.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlOutbound.Controls.Add(this.tabPage1);
            this.tabControlOutbound.Controls.Add(this.tabPage2);
            this.tabControlOutbound.Controls.Add(this.tabPage3);
            this.tabControlOutbound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlOutbound.Location = new System.Drawing.Point(0, 0);
            this.tabControlOutbound.Name = "tabControlOutbound";
            this.tabControlOutbound.Padding = new System.Drawing.Point(10, 6);
            this.tabControlOutbound.SelectedIndex = 0;
            this.tabControlOutbound.Size = new System.Drawing.Size(1222, 551);
            this.tabControlOutbound.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel13);
            this.tabPage1.Controls.Add(this.panel8);
            this.tabPage1.Location = new System.Drawing.Point(4, 31);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1214, 516);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.White;
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel13.Controls.Add(this.btnOutboundConfigRefresh);
            this.panel13.Controls.Add(this.btnOutboundConfigSave);
            this.panel13.Location = new System.Drawing.Point(0, 151);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(168, 39);
            this.panel13.TabIndex = 5;
            // 
            // btnOutboundConfigRefresh
            // 
            this.btnOutboundConfigRefresh.BackColor = System.Drawing.Color.LightGray;
            this.btnOutboundConfigRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutboundConfigRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnOutboundConfigRefresh.Name = "btnOutboundConfigRefresh";
            this.btnOutboundConfigRefresh.Size = new System.Drawing.Size(75, 28);
            this.btnOutboundConfigRefresh.TabIndex = 11;
            this.btnOutboundConfigRefresh.Text = "Refresh";
            this.btnOutboundConfigRefresh.UseVisualStyleBackColor = false;
            this.btnOutboundConfigRefresh.Click += new System.EventHandler(this.btnOutboundConfigRefresh_Click);
            // 
            // btnOutboundConfigSave
            // 
            this.btnOutboundConfigSave.BackColor = System.Drawing.Color.LightGray;
            this.btnOutboundConfigSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutboundConfigSave.Location = new System.Drawing.Point(84, 3);
            this.btnOutboundConfigSave.Name = "btnOutboundConfigSave";
            this.btnOutboundConfigSave.Size = new System.Drawing.Size(75, 28);
            this.btnOutboundConfigSave.TabIndex = 12;
            this.btnOutboundConfigSave.Text = "Save";
            this.btnOutboundConfigSave.UseVisualStyleBackColor = false;
            this.btnOutboundConfigSave.Click += new System.EventHandler(this.btnOutboundConfigSave_Click);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.White;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel8.Controls.Add(this.numOutboundTempPurgeAgeDays);
            this.panel8.Controls.Add(this.label49);
            this.panel8.Controls.Add(this.label50);
            this.panel8.Controls.Add(this.label51);
            this.panel8.Controls.Add(this.btnBrowseOutboundTempPath);
            this.panel8.Controls.Add(this.chkOutboundTempPurgeActive);
            this.panel8.Controls.Add(this.label52);
            this.panel8.Controls.Add(this.txtOutboundTempFullPath);
            this.panel8.Controls.Add(this.label53);
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(498, 145);
            this.panel8.TabIndex = 2;
            // 
            // numOutboundTempPurgeAgeDays
            // 
            this.numOutboundTempPurgeAgeDays.Location = new System.Drawing.Point(283, 97);
            this.numOutboundTempPurgeAgeDays.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numOutboundTempPurgeAgeDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numOutboundTempPurgeAgeDays.Name = "numOutboundTempPurgeAgeDays";
            this.numOutboundTempPurgeAgeDays.Size = new System.Drawing.Size(100, 20);
            this.numOutboundTempPurgeAgeDays.TabIndex = 6;
            this.numOutboundTempPurgeAgeDays.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // label49
            // 
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.label49.Location = new System.Drawing.Point(4, 27);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(469, 30);
            this.label49.TabIndex = 15;
            this.label49.Text = "This is where we will download temporary files needed to process outbound faxes.";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Italic);
            this.label50.Location = new System.Drawing.Point(49, 112);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(68, 12);
            this.label50.TabIndex = 16;
            this.label50.Text = "Recommended";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(4, 11);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(93, 13);
            this.label51.TabIndex = 8;
            this.label51.Text = "Temp Directory";
            // 
            // btnBrowseOutboundTempPath
            // 
            this.btnBrowseOutboundTempPath.BackColor = System.Drawing.Color.LightGray;
            this.btnBrowseOutboundTempPath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBrowseOutboundTempPath.Location = new System.Drawing.Point(389, 58);
            this.btnBrowseOutboundTempPath.Name = "btnBrowseOutboundTempPath";
            this.btnBrowseOutboundTempPath.Size = new System.Drawing.Size(38, 23);
            this.btnBrowseOutboundTempPath.TabIndex = 4;
            this.btnBrowseOutboundTempPath.Text = "...";
            this.btnBrowseOutboundTempPath.UseVisualStyleBackColor = false;
            this.btnBrowseOutboundTempPath.Click += new System.EventHandler(this.btnBrowseOutboundTempPath_Click);
            // 
            // chkOutboundTempPurgeActive
            // 
            this.chkOutboundTempPurgeActive.AutoSize = true;
            this.chkOutboundTempPurgeActive.Checked = true;
            this.chkOutboundTempPurgeActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOutboundTempPurgeActive.Location = new System.Drawing.Point(31, 98);
            this.chkOutboundTempPurgeActive.Name = "chkOutboundTempPurgeActive";
            this.chkOutboundTempPurgeActive.Size = new System.Drawing.Size(96, 17);
            this.chkOutboundTempPurgeActive.TabIndex = 5;
            this.chkOutboundTempPurgeActive.Text = "Purge Enabled";
            this.chkOutboundTempPurgeActive.UseVisualStyleBackColor = true;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(170, 99);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(107, 13);
            this.label52.TabIndex = 10;
            this.label52.Text = "Purge Interval (days):";
            // 
            // txtOutboundTempFullPath
            // 
            this.txtOutboundTempFullPath.Location = new System.Drawing.Point(66, 60);
            this.txtOutboundTempFullPath.Name = "txtOutboundTempFullPath";
            this.txtOutboundTempFullPath.Size = new System.Drawing.Size(317, 20);
            this.txtOutboundTempFullPath.TabIndex = 3;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(28, 63);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(32, 13);
            this.label53.TabIndex = 8;
            this.label53.Text = "Path:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel18);
            this.tabPage2.Controls.Add(this.label54);
            this.tabPage2.Controls.Add(this.label55);
            this.tabPage2.Controls.Add(this.panel14);
            this.tabPage2.Controls.Add(this.dgvConfigOutboundActionConfigs);
            this.tabPage2.Location = new System.Drawing.Point(4, 31);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1214, 516);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Actions";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.Color.White;
            this.panel18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel18.Controls.Add(this.label32);
            this.panel18.Controls.Add(this.cmbOutboundActionType);
            this.panel18.Controls.Add(this.btnOutboundActionClearFilter);
            this.panel18.Controls.Add(this.label33);
            this.panel18.Controls.Add(this.txtOutboundActionSourceDescription);
            this.panel18.Controls.Add(this.btnOutboundActionSelectSource);
            this.panel18.Controls.Add(this.chkOutboundActionHideDisabled);
            this.panel18.Controls.Add(this.lblOutboundActionSource);
            this.panel18.Location = new System.Drawing.Point(6, 58);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(729, 38);
            this.panel18.TabIndex = 21;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(3, 11);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(29, 13);
            this.label32.TabIndex = 18;
            this.label32.Text = "Filter";
            // 
            // cmbOutboundActionType
            // 
            this.cmbOutboundActionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutboundActionType.FormattingEnabled = true;
            this.cmbOutboundActionType.Items.AddRange(new object[] {
            "All",
            "FaxLine",
            "DropFolder",
            "Sync"});
            this.cmbOutboundActionType.Location = new System.Drawing.Point(96, 8);
            this.cmbOutboundActionType.Name = "cmbOutboundActionType";
            this.cmbOutboundActionType.Size = new System.Drawing.Size(101, 21);
            this.cmbOutboundActionType.TabIndex = 17;
            this.cmbOutboundActionType.SelectedIndexChanged += new System.EventHandler(this.cmbOutboundActionType_SelectedIndexChanged);
            // 
            // btnOutboundActionClearFilter
            // 
            this.btnOutboundActionClearFilter.Location = new System.Drawing.Point(534, 6);
            this.btnOutboundActionClearFilter.Name = "btnOutboundActionClearFilter";
            this.btnOutboundActionClearFilter.Size = new System.Drawing.Size(48, 23);
            this.btnOutboundActionClearFilter.TabIndex = 16;
            this.btnOutboundActionClearFilter.Text = "Clear";
            this.btnOutboundActionClearFilter.UseVisualStyleBackColor = true;
            this.btnOutboundActionClearFilter.Click += new System.EventHandler(this.btnOutboundActionClearFilter_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(56, 11);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(34, 13);
            this.label33.TabIndex = 15;
            this.label33.Text = "Type:";
            // 
            // txtOutboundActionSourceDescription
            // 
            this.txtOutboundActionSourceDescription.Location = new System.Drawing.Point(290, 8);
            this.txtOutboundActionSourceDescription.Name = "txtOutboundActionSourceDescription";
            this.txtOutboundActionSourceDescription.ReadOnly = true;
            this.txtOutboundActionSourceDescription.Size = new System.Drawing.Size(170, 20);
            this.txtOutboundActionSourceDescription.TabIndex = 13;
            // 
            // btnOutboundActionSelectSource
            // 
            this.btnOutboundActionSelectSource.Location = new System.Drawing.Point(466, 6);
            this.btnOutboundActionSelectSource.Name = "btnOutboundActionSelectSource";
            this.btnOutboundActionSelectSource.Size = new System.Drawing.Size(62, 23);
            this.btnOutboundActionSelectSource.TabIndex = 14;
            this.btnOutboundActionSelectSource.Text = "Select";
            this.btnOutboundActionSelectSource.UseVisualStyleBackColor = true;
            this.btnOutboundActionSelectSource.Click += new System.EventHandler(this.btnOutboundActionSelectSource_Click);
            // 
            // chkOutboundActionHideDisabled
            // 
            this.chkOutboundActionHideDisabled.AutoSize = true;
            this.chkOutboundActionHideDisabled.Checked = true;
            this.chkOutboundActionHideDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOutboundActionHideDisabled.Location = new System.Drawing.Point(617, 8);
            this.chkOutboundActionHideDisabled.Name = "chkOutboundActionHideDisabled";
            this.chkOutboundActionHideDisabled.Size = new System.Drawing.Size(92, 17);
            this.chkOutboundActionHideDisabled.TabIndex = 12;
            this.chkOutboundActionHideDisabled.Text = "Hide Disabled";
            this.chkOutboundActionHideDisabled.UseVisualStyleBackColor = true;
            this.chkOutboundActionHideDisabled.CheckedChanged += new System.EventHandler(this.chkOutboundActionHideDisabled_CheckedChanged);
            // 
            // lblOutboundActionSource
            // 
            this.lblOutboundActionSource.AutoSize = true;
            this.lblOutboundActionSource.Location = new System.Drawing.Point(223, 11);
            this.lblOutboundActionSource.Name = "lblOutboundActionSource";
            this.lblOutboundActionSource.Size = new System.Drawing.Size(50, 13);
            this.lblOutboundActionSource.TabIndex = 9;
            this.lblOutboundActionSource.Text = "Fax Line:";
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(6, 24);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(1160, 30);
            this.label54.TabIndex = 20;
            this.label54.Text = resources.GetString("label54.Text");
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(6, 6);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(132, 13);
            this.label55.TabIndex = 19;
            this.label55.Text = "Outbound Fax Actions";
            // 
            // panel14
            // 
            this.panel14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel14.BackColor = System.Drawing.Color.White;
            this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel14.Controls.Add(this.btnOutboundActionConfigDisable);
            this.panel14.Controls.Add(this.btnOutboundActionConfigAdd);
            this.panel14.Controls.Add(this.btnOutboundActionConfigRefresh);
            this.panel14.Controls.Add(this.btnOutboundActionConfigEdit);
            this.panel14.Location = new System.Drawing.Point(6, 430);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(336, 45);
            this.panel14.TabIndex = 18;
            // 
            // btnOutboundActionConfigDisable
            // 
            this.btnOutboundActionConfigDisable.BackColor = System.Drawing.Color.LightGray;
            this.btnOutboundActionConfigDisable.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutboundActionConfigDisable.Location = new System.Drawing.Point(169, 4);
            this.btnOutboundActionConfigDisable.Name = "btnOutboundActionConfigDisable";
            this.btnOutboundActionConfigDisable.Size = new System.Drawing.Size(75, 32);
            this.btnOutboundActionConfigDisable.TabIndex = 15;
            this.btnOutboundActionConfigDisable.Text = "Disable Row";
            this.btnOutboundActionConfigDisable.UseVisualStyleBackColor = false;
            this.btnOutboundActionConfigDisable.Click += new System.EventHandler(this.btnOutboundActionConfigDisable_Click);
            // 
            // btnOutboundActionConfigAdd
            // 
            this.btnOutboundActionConfigAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnOutboundActionConfigAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutboundActionConfigAdd.Location = new System.Drawing.Point(7, 4);
            this.btnOutboundActionConfigAdd.Name = "btnOutboundActionConfigAdd";
            this.btnOutboundActionConfigAdd.Size = new System.Drawing.Size(75, 32);
            this.btnOutboundActionConfigAdd.TabIndex = 12;
            this.btnOutboundActionConfigAdd.Text = "Add";
            this.btnOutboundActionConfigAdd.UseVisualStyleBackColor = false;
            this.btnOutboundActionConfigAdd.Click += new System.EventHandler(this.btnOutboundActionConfigAdd_Click);
            // 
            // btnOutboundActionConfigRefresh
            // 
            this.btnOutboundActionConfigRefresh.BackColor = System.Drawing.Color.LightGray;
            this.btnOutboundActionConfigRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutboundActionConfigRefresh.Location = new System.Drawing.Point(250, 4);
            this.btnOutboundActionConfigRefresh.Name = "btnOutboundActionConfigRefresh";
            this.btnOutboundActionConfigRefresh.Size = new System.Drawing.Size(75, 32);
            this.btnOutboundActionConfigRefresh.TabIndex = 14;
            this.btnOutboundActionConfigRefresh.Text = "Refresh";
            this.btnOutboundActionConfigRefresh.UseVisualStyleBackColor = false;
            this.btnOutboundActionConfigRefresh.Click += new System.EventHandler(this.btnOutboundActionConfigRefresh_Click);
            // 
            // btnOutboundActionConfigEdit
            // 
            this.btnOutboundActionConfigEdit.BackColor = System.Drawing.Color.LightGray;
            this.btnOutboundActionConfigEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutboundActionConfigEdit.Location = new System.Drawing.Point(88, 4);
            this.btnOutboundActionConfigEdit.Name = "btnOutboundActionConfigEdit";
            this.btnOutboundActionConfigEdit.Size = new System.Drawing.Size(75, 32);
            this.btnOutboundActionConfigEdit.TabIndex = 13;
            this.btnOutboundActionConfigEdit.Text = "Edit Row";
            this.btnOutboundActionConfigEdit.UseVisualStyleBackColor = false;
            this.btnOutboundActionConfigEdit.Click += new System.EventHandler(this.btnOutboundActionConfigEdit_Click);
            // 
            // dgvConfigOutboundActionConfigs
            // 
            this.dgvConfigOutboundActionConfigs.AllowUserToAddRows = false;
            this.dgvConfigOutboundActionConfigs.AllowUserToDeleteRows = false;
            this.dgvConfigOutboundActionConfigs.AllowUserToOrderColumns = true;
            this.dgvConfigOutboundActionConfigs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConfigOutboundActionConfigs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConfigOutboundActionConfigs.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvConfigOutboundActionConfigs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConfigOutboundActionConfigs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvConfigOutboundActionConfigs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfigOutboundActionConfigs.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvConfigOutboundActionConfigs.Location = new System.Drawing.Point(6, 102);
            this.dgvConfigOutboundActionConfigs.MultiSelect = false;
            this.dgvConfigOutboundActionConfigs.Name = "dgvConfigOutboundActionConfigs";
            this.dgvConfigOutboundActionConfigs.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConfigOutboundActionConfigs.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvConfigOutboundActionConfigs.RowHeadersWidth = 82;
            this.dgvConfigOutboundActionConfigs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfigOutboundActionConfigs.Size = new System.Drawing.Size(1202, 321);
            this.dgvConfigOutboundActionConfigs.TabIndex = 17;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel29);
            this.tabPage3.Controls.Add(this.panel26);
            this.tabPage3.Location = new System.Drawing.Point(4, 31);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1214, 516);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Results Sync";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panel29
            // 
            this.panel29.BackColor = System.Drawing.Color.White;
            this.panel29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel29.Controls.Add(this.label31);
            this.panel29.Controls.Add(this.chkOutboundSyncSetSyncDate);
            this.panel29.Controls.Add(this.btnOutboundSyncApiTest);
            this.panel29.Controls.Add(this.label35);
            this.panel29.Controls.Add(this.label39);
            this.panel29.Controls.Add(this.label40);
            this.panel29.Controls.Add(this.txtOutboundSyncUser);
            this.panel29.Controls.Add(this.dtpOutboundSyncStart);
            this.panel29.Controls.Add(this.txtOutboundSyncPassword);
            this.panel29.Controls.Add(this.label41);
            this.panel29.Location = new System.Drawing.Point(3, 3);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(476, 166);
            this.panel29.TabIndex = 11;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(6, 22);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(475, 49);
            this.label31.TabIndex = 42;
            this.label31.Text = resources.GetString("label31.Text");
            // 
            // chkOutboundSyncSetSyncDate
            // 
            this.chkOutboundSyncSetSyncDate.AutoSize = true;
            this.chkOutboundSyncSetSyncDate.Location = new System.Drawing.Point(18, 126);
            this.chkOutboundSyncSetSyncDate.Name = "chkOutboundSyncSetSyncDate";
            this.chkOutboundSyncSetSyncDate.Size = new System.Drawing.Size(144, 17);
            this.chkOutboundSyncSetSyncDate.TabIndex = 3;
            this.chkOutboundSyncSetSyncDate.Text = "Set Download After Date";
            this.chkOutboundSyncSetSyncDate.UseVisualStyleBackColor = true;
            this.chkOutboundSyncSetSyncDate.CheckedChanged += new System.EventHandler(this.chkOutboundSyncSetSyncDate_CheckedChanged);
            // 
            // btnOutboundSyncApiTest
            // 
            this.btnOutboundSyncApiTest.BackColor = System.Drawing.Color.LightGray;
            this.btnOutboundSyncApiTest.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutboundSyncApiTest.ForeColor = System.Drawing.Color.Black;
            this.btnOutboundSyncApiTest.Location = new System.Drawing.Point(313, 80);
            this.btnOutboundSyncApiTest.Name = "btnOutboundSyncApiTest";
            this.btnOutboundSyncApiTest.Size = new System.Drawing.Size(75, 36);
            this.btnOutboundSyncApiTest.TabIndex = 2;
            this.btnOutboundSyncApiTest.Text = "Test";
            this.btnOutboundSyncApiTest.UseVisualStyleBackColor = false;
            this.btnOutboundSyncApiTest.Click += new System.EventHandler(this.btnOutboundSyncApiTest_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(177, 127);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(90, 13);
            this.label35.TabIndex = 41;
            this.label35.Text = "Sync Faxes After:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(126, 13);
            this.label39.TabIndex = 1;
            this.label39.Text = "Sync API Credentials";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(33, 77);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(32, 13);
            this.label40.TabIndex = 6;
            this.label40.Text = "User:";
            // 
            // txtOutboundSyncUser
            // 
            this.txtOutboundSyncUser.Location = new System.Drawing.Point(71, 74);
            this.txtOutboundSyncUser.Name = "txtOutboundSyncUser";
            this.txtOutboundSyncUser.Size = new System.Drawing.Size(215, 20);
            this.txtOutboundSyncUser.TabIndex = 0;
            // 
            // dtpOutboundSyncStart
            // 
            this.dtpOutboundSyncStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
            this.dtpOutboundSyncStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOutboundSyncStart.Location = new System.Drawing.Point(273, 124);
            this.dtpOutboundSyncStart.Name = "dtpOutboundSyncStart";
            this.dtpOutboundSyncStart.Size = new System.Drawing.Size(157, 20);
            this.dtpOutboundSyncStart.TabIndex = 4;
            // 
            // txtOutboundSyncPassword
            // 
            this.txtOutboundSyncPassword.Location = new System.Drawing.Point(71, 100);
            this.txtOutboundSyncPassword.Name = "txtOutboundSyncPassword";
            this.txtOutboundSyncPassword.PasswordChar = '*';
            this.txtOutboundSyncPassword.Size = new System.Drawing.Size(215, 20);
            this.txtOutboundSyncPassword.TabIndex = 1;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(9, 103);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(56, 13);
            this.label41.TabIndex = 7;
            this.label41.Text = "Password:";
            // 
            // panel26
            // 
            this.panel26.BackColor = System.Drawing.Color.White;
            this.panel26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel26.Controls.Add(this.btnOutboundSyncRefresh);
            this.panel26.Controls.Add(this.btnOutboundSyncSave);
            this.panel26.Location = new System.Drawing.Point(4, 175);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(166, 39);
            this.panel26.TabIndex = 10;
            // 
            // btnOutboundSyncRefresh
            // 
            this.btnOutboundSyncRefresh.Location = new System.Drawing.Point(4, 3);
            this.btnOutboundSyncRefresh.Name = "btnOutboundSyncRefresh";
            this.btnOutboundSyncRefresh.Size = new System.Drawing.Size(75, 29);
            this.btnOutboundSyncRefresh.TabIndex = 10;
            this.btnOutboundSyncRefresh.Text = "Refresh";
            this.btnOutboundSyncRefresh.UseVisualStyleBackColor = true;
            this.btnOutboundSyncRefresh.Click += new System.EventHandler(this.btnOutboundConfigRefresh_Click);
            // 
            // btnOutboundSyncSave
            // 
            this.btnOutboundSyncSave.Location = new System.Drawing.Point(85, 3);
            this.btnOutboundSyncSave.Name = "btnOutboundSyncSave";
            this.btnOutboundSyncSave.Size = new System.Drawing.Size(75, 29);
            this.btnOutboundSyncSave.TabIndex = 11;
            this.btnOutboundSyncSave.Text = "Save";
            this.btnOutboundSyncSave.UseVisualStyleBackColor = true;
            this.btnOutboundSyncSave.Click += new System.EventHandler(this.btnOutboundSyncSave_Click);
            // 
            // tabOutbound
            // 
            this.tabOutbound.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabOutbound.Controls.Add(this.tabControl4);
            this.tabOutbound.Location = new System.Drawing.Point(4, 31);
            this.tabOutbound.Name = "tabOutbound";
            this.tabOutbound.Size = new System.Drawing.Size(1222, 551);
            this.tabOutbound.TabIndex = 2;
            this.tabOutbound.Text = "Drop Folders";
            // 
            // tabControl4
            // 
            this.tabControl4.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl4.Controls.Add(this.tabDropFolderConfig);
            this.tabControl4.Controls.Add(this.tabOutboundFaxConfig);
            this.tabControl4.Controls.Add(this.tabFaxConfigMapping);
            this.tabControl4.Controls.Add(this.tabDeviceCinfug);
            this.tabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl4.Location = new System.Drawing.Point(0, 0);
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.Padding = new System.Drawing.Point(10, 6);
            this.tabControl4.SelectedIndex = 0;
            this.tabControl4.Size = new System.Drawing.Size(1222, 551);
            this.tabControl4.TabIndex = 18;
            // 
            // tabDropFolderConfig
            // 
            this.tabDropFolderConfig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDropFolderConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabDropFolderConfig.Controls.Add(this.chkConfigDropFolderHideDisabled);
            this.tabDropFolderConfig.Controls.Add(this.panel22);
            this.tabDropFolderConfig.Controls.Add(this.panel10);
            this.tabDropFolderConfig.Location = new System.Drawing.Point(4, 31);
            this.tabDropFolderConfig.Name = "tabDropFolderConfig";
            this.tabDropFolderConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabDropFolderConfig.Size = new System.Drawing.Size(1214, 516);
            this.tabDropFolderConfig.TabIndex = 1;
            this.tabDropFolderConfig.Text = "Drop Folders";
            // 
            // chkConfigDropFolderHideDisabled
            // 
            this.chkConfigDropFolderHideDisabled.AutoSize = true;
            this.chkConfigDropFolderHideDisabled.Checked = true;
            this.chkConfigDropFolderHideDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConfigDropFolderHideDisabled.Location = new System.Drawing.Point(6, 6);
            this.chkConfigDropFolderHideDisabled.Name = "chkConfigDropFolderHideDisabled";
            this.chkConfigDropFolderHideDisabled.Size = new System.Drawing.Size(92, 17);
            this.chkConfigDropFolderHideDisabled.TabIndex = 2;
            this.chkConfigDropFolderHideDisabled.Text = "Hide Disabled";
            this.chkConfigDropFolderHideDisabled.UseVisualStyleBackColor = true;
            this.chkConfigDropFolderHideDisabled.CheckedChanged += new System.EventHandler(this.chkConfigDropFolderHideDisabled_CheckedChanged);
            // 
            // panel22
            // 
            this.panel22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel22.BackColor = System.Drawing.Color.White;
            this.panel22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel22.Controls.Add(this.btnDropFolderConfigAdd);
            this.panel22.Controls.Add(this.btnDropFolderConfigEdit);
            this.panel22.Location = new System.Drawing.Point(6, 457);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(170, 44);
            this.panel22.TabIndex = 3;
            // 
            // btnDropFolderConfigAdd
            // 
            this.btnDropFolderConfigAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnDropFolderConfigAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDropFolderConfigAdd.Location = new System.Drawing.Point(3, 3);
            this.btnDropFolderConfigAdd.Name = "btnDropFolderConfigAdd";
            this.btnDropFolderConfigAdd.Size = new System.Drawing.Size(75, 32);
            this.btnDropFolderConfigAdd.TabIndex = 0;
            this.btnDropFolderConfigAdd.Text = "Add";
            this.btnDropFolderConfigAdd.UseVisualStyleBackColor = false;
            this.btnDropFolderConfigAdd.Click += new System.EventHandler(this.btnDropFolderConfigAdd_Click);
            // 
            // btnDropFolderConfigEdit
            // 
            this.btnDropFolderConfigEdit.BackColor = System.Drawing.Color.LightGray;
            this.btnDropFolderConfigEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDropFolderConfigEdit.Location = new System.Drawing.Point(84, 3);
            this.btnDropFolderConfigEdit.Name = "btnDropFolderConfigEdit";
            this.btnDropFolderConfigEdit.Size = new System.Drawing.Size(75, 32);
            this.btnDropFolderConfigEdit.TabIndex = 1;
            this.btnDropFolderConfigEdit.Text = "Edit Row";
            this.btnDropFolderConfigEdit.UseVisualStyleBackColor = false;
            this.btnDropFolderConfigEdit.Click += new System.EventHandler(this.btnDropFolderConfigEdit_Click);
            // 
            // panel10
            // 
            this.panel10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel10.Controls.Add(this.dgvConfigDropFolderConfigs);
            this.panel10.Location = new System.Drawing.Point(6, 29);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1198, 422);
            this.panel10.TabIndex = 11;
            // 
            // dgvConfigDropFolderConfigs
            // 
            this.dgvConfigDropFolderConfigs.AllowUserToAddRows = false;
            this.dgvConfigDropFolderConfigs.AllowUserToDeleteRows = false;
            this.dgvConfigDropFolderConfigs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConfigDropFolderConfigs.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvConfigDropFolderConfigs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvConfigDropFolderConfigs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfigDropFolderConfigs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConfigDropFolderConfigs.Location = new System.Drawing.Point(0, 0);
            this.dgvConfigDropFolderConfigs.MultiSelect = false;
            this.dgvConfigDropFolderConfigs.Name = "dgvConfigDropFolderConfigs";
            this.dgvConfigDropFolderConfigs.ReadOnly = true;
            this.dgvConfigDropFolderConfigs.RowHeadersWidth = 82;
            this.dgvConfigDropFolderConfigs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfigDropFolderConfigs.Size = new System.Drawing.Size(1194, 418);
            this.dgvConfigDropFolderConfigs.TabIndex = 2;
            this.dgvConfigDropFolderConfigs.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvConfigDropFolderConfigs_DataBindingComplete);
            // 
            // tabOutboundFaxConfig
            // 
            this.tabOutboundFaxConfig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabOutboundFaxConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabOutboundFaxConfig.Controls.Add(this.panel21);
            this.tabOutboundFaxConfig.Controls.Add(this.panel12);
            this.tabOutboundFaxConfig.Controls.Add(this.panel11);
            this.tabOutboundFaxConfig.Location = new System.Drawing.Point(4, 31);
            this.tabOutboundFaxConfig.Name = "tabOutboundFaxConfig";
            this.tabOutboundFaxConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabOutboundFaxConfig.Size = new System.Drawing.Size(1214, 516);
            this.tabOutboundFaxConfig.TabIndex = 0;
            this.tabOutboundFaxConfig.Text = "Fax Configurations";
            // 
            // panel21
            // 
            this.panel21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel21.BackColor = System.Drawing.Color.White;
            this.panel21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel21.Controls.Add(this.btnConfigFaxConfigOutboundEdit);
            this.panel21.Controls.Add(this.btnConfigFaxConfigOutboundAdd);
            this.panel21.Location = new System.Drawing.Point(6, 455);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(174, 46);
            this.panel21.TabIndex = 8;
            // 
            // btnConfigFaxConfigOutboundEdit
            // 
            this.btnConfigFaxConfigOutboundEdit.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigFaxConfigOutboundEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigFaxConfigOutboundEdit.Location = new System.Drawing.Point(87, 3);
            this.btnConfigFaxConfigOutboundEdit.Name = "btnConfigFaxConfigOutboundEdit";
            this.btnConfigFaxConfigOutboundEdit.Size = new System.Drawing.Size(75, 32);
            this.btnConfigFaxConfigOutboundEdit.TabIndex = 1;
            this.btnConfigFaxConfigOutboundEdit.Text = "Edit Row";
            this.btnConfigFaxConfigOutboundEdit.UseVisualStyleBackColor = false;
            this.btnConfigFaxConfigOutboundEdit.Click += new System.EventHandler(this.btnConfigFaxConfigOutboundEdit_Click);
            // 
            // btnConfigFaxConfigOutboundAdd
            // 
            this.btnConfigFaxConfigOutboundAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigFaxConfigOutboundAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigFaxConfigOutboundAdd.Location = new System.Drawing.Point(6, 3);
            this.btnConfigFaxConfigOutboundAdd.Name = "btnConfigFaxConfigOutboundAdd";
            this.btnConfigFaxConfigOutboundAdd.Size = new System.Drawing.Size(75, 32);
            this.btnConfigFaxConfigOutboundAdd.TabIndex = 0;
            this.btnConfigFaxConfigOutboundAdd.Text = "Add";
            this.btnConfigFaxConfigOutboundAdd.UseVisualStyleBackColor = false;
            this.btnConfigFaxConfigOutboundAdd.Click += new System.EventHandler(this.btnConfigFaxConfigOutboundAdd_Click);
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.White;
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel12.Controls.Add(this.btnConfigFaxConfigOutboundFilter);
            this.panel12.Controls.Add(this.txtConfigFaxConfigOutboundDescFilter);
            this.panel12.Controls.Add(this.label28);
            this.panel12.Location = new System.Drawing.Point(6, 7);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(298, 46);
            this.panel12.TabIndex = 5;
            // 
            // btnConfigFaxConfigOutboundFilter
            // 
            this.btnConfigFaxConfigOutboundFilter.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigFaxConfigOutboundFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigFaxConfigOutboundFilter.Location = new System.Drawing.Point(206, 8);
            this.btnConfigFaxConfigOutboundFilter.Name = "btnConfigFaxConfigOutboundFilter";
            this.btnConfigFaxConfigOutboundFilter.Size = new System.Drawing.Size(75, 23);
            this.btnConfigFaxConfigOutboundFilter.TabIndex = 1;
            this.btnConfigFaxConfigOutboundFilter.Text = "Filter";
            this.btnConfigFaxConfigOutboundFilter.UseVisualStyleBackColor = false;
            this.btnConfigFaxConfigOutboundFilter.Click += new System.EventHandler(this.btnConfigFaxConfigOutboundFilter_Click);
            // 
            // txtConfigFaxConfigOutboundDescFilter
            // 
            this.txtConfigFaxConfigOutboundDescFilter.Location = new System.Drawing.Point(73, 10);
            this.txtConfigFaxConfigOutboundDescFilter.Name = "txtConfigFaxConfigOutboundDescFilter";
            this.txtConfigFaxConfigOutboundDescFilter.Size = new System.Drawing.Size(127, 20);
            this.txtConfigFaxConfigOutboundDescFilter.TabIndex = 0;
            this.txtConfigFaxConfigOutboundDescFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConfigFaxConfigOutboundDescFilter_KeyPress);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3, 13);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(63, 13);
            this.label28.TabIndex = 9;
            this.label28.Text = "Description:";
            // 
            // panel11
            // 
            this.panel11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel11.Controls.Add(this.dgvConfigFaxConfigurations);
            this.panel11.Location = new System.Drawing.Point(6, 59);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1196, 389);
            this.panel11.TabIndex = 17;
            // 
            // dgvConfigFaxConfigurations
            // 
            this.dgvConfigFaxConfigurations.AllowUserToAddRows = false;
            this.dgvConfigFaxConfigurations.AllowUserToDeleteRows = false;
            this.dgvConfigFaxConfigurations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConfigFaxConfigurations.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvConfigFaxConfigurations.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvConfigFaxConfigurations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfigFaxConfigurations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConfigFaxConfigurations.Location = new System.Drawing.Point(0, 0);
            this.dgvConfigFaxConfigurations.MultiSelect = false;
            this.dgvConfigFaxConfigurations.Name = "dgvConfigFaxConfigurations";
            this.dgvConfigFaxConfigurations.ReadOnly = true;
            this.dgvConfigFaxConfigurations.RowHeadersWidth = 82;
            this.dgvConfigFaxConfigurations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfigFaxConfigurations.Size = new System.Drawing.Size(1192, 385);
            this.dgvConfigFaxConfigurations.TabIndex = 7;
            // 
            // tabFaxConfigMapping
            // 
            this.tabFaxConfigMapping.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabFaxConfigMapping.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabFaxConfigMapping.Controls.Add(this.label4);
            this.tabFaxConfigMapping.Controls.Add(this.groupBox1234);
            this.tabFaxConfigMapping.Controls.Add(this.panel23);
            this.tabFaxConfigMapping.Controls.Add(this.dgvFaxConfigMappings);
            this.tabFaxConfigMapping.Location = new System.Drawing.Point(4, 31);
            this.tabFaxConfigMapping.Name = "tabFaxConfigMapping";
            this.tabFaxConfigMapping.Size = new System.Drawing.Size(1214, 516);
            this.tabFaxConfigMapping.TabIndex = 2;
            this.tabFaxConfigMapping.Text = "Fax Configuration Mappings";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(510, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(617, 104);
            this.label4.TabIndex = 10;
            this.label4.Text = resources.GetString("label4.Text");
            // 
            // groupBox1234
            // 
            this.groupBox1234.Controls.Add(this.btnFaxConfigMappingFilter);
            this.groupBox1234.Controls.Add(this.radFaxNumber);
            this.groupBox1234.Controls.Add(this.txtFaxConfigMappingFilter);
            this.groupBox1234.Controls.Add(this.radMappingValue);
            this.groupBox1234.Location = new System.Drawing.Point(8, 3);
            this.groupBox1234.Name = "groupBox1234";
            this.groupBox1234.Size = new System.Drawing.Size(496, 57);
            this.groupBox1234.TabIndex = 9;
            this.groupBox1234.TabStop = false;
            // 
            // btnFaxConfigMappingFilter
            // 
            this.btnFaxConfigMappingFilter.BackColor = System.Drawing.Color.LightGray;
            this.btnFaxConfigMappingFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaxConfigMappingFilter.Location = new System.Drawing.Point(334, 15);
            this.btnFaxConfigMappingFilter.Name = "btnFaxConfigMappingFilter";
            this.btnFaxConfigMappingFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFaxConfigMappingFilter.TabIndex = 1;
            this.btnFaxConfigMappingFilter.Text = "Filter";
            this.btnFaxConfigMappingFilter.UseVisualStyleBackColor = false;
            this.btnFaxConfigMappingFilter.Click += new System.EventHandler(this.btnFaxConfigMappingFilter_Click);
            // 
            // radFaxNumber
            // 
            this.radFaxNumber.AutoSize = true;
            this.radFaxNumber.Location = new System.Drawing.Point(105, 18);
            this.radFaxNumber.Name = "radFaxNumber";
            this.radFaxNumber.Size = new System.Drawing.Size(75, 17);
            this.radFaxNumber.TabIndex = 11;
            this.radFaxNumber.Text = "Fax Config";
            this.radFaxNumber.UseVisualStyleBackColor = true;
            // 
            // txtFaxConfigMappingFilter
            // 
            this.txtFaxConfigMappingFilter.Location = new System.Drawing.Point(190, 17);
            this.txtFaxConfigMappingFilter.Name = "txtFaxConfigMappingFilter";
            this.txtFaxConfigMappingFilter.Size = new System.Drawing.Size(138, 20);
            this.txtFaxConfigMappingFilter.TabIndex = 0;
            this.txtFaxConfigMappingFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFaxConfigMappingFilter_KeyPress);
            // 
            // radMappingValue
            // 
            this.radMappingValue.AutoSize = true;
            this.radMappingValue.Checked = true;
            this.radMappingValue.Location = new System.Drawing.Point(6, 18);
            this.radMappingValue.Name = "radMappingValue";
            this.radMappingValue.Size = new System.Drawing.Size(93, 17);
            this.radMappingValue.TabIndex = 10;
            this.radMappingValue.TabStop = true;
            this.radMappingValue.Text = "MappingValue";
            this.radMappingValue.UseVisualStyleBackColor = true;
            // 
            // panel23
            // 
            this.panel23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel23.BackColor = System.Drawing.Color.White;
            this.panel23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel23.Controls.Add(this.btnFaxConfigMappingAdd);
            this.panel23.Controls.Add(this.btnFaxConfigMappingDelete);
            this.panel23.Controls.Add(this.btnFaxConfigMappingUpdate);
            this.panel23.Location = new System.Drawing.Point(8, 462);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(250, 44);
            this.panel23.TabIndex = 1;
            // 
            // btnFaxConfigMappingAdd
            // 
            this.btnFaxConfigMappingAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnFaxConfigMappingAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaxConfigMappingAdd.Location = new System.Drawing.Point(3, 3);
            this.btnFaxConfigMappingAdd.Name = "btnFaxConfigMappingAdd";
            this.btnFaxConfigMappingAdd.Size = new System.Drawing.Size(75, 32);
            this.btnFaxConfigMappingAdd.TabIndex = 0;
            this.btnFaxConfigMappingAdd.Text = "Add";
            this.btnFaxConfigMappingAdd.UseVisualStyleBackColor = false;
            this.btnFaxConfigMappingAdd.Click += new System.EventHandler(this.btnFaxConfigMappingAdd_Click);
            // 
            // btnFaxConfigMappingDelete
            // 
            this.btnFaxConfigMappingDelete.BackColor = System.Drawing.Color.LightGray;
            this.btnFaxConfigMappingDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaxConfigMappingDelete.Location = new System.Drawing.Point(165, 3);
            this.btnFaxConfigMappingDelete.Name = "btnFaxConfigMappingDelete";
            this.btnFaxConfigMappingDelete.Size = new System.Drawing.Size(75, 32);
            this.btnFaxConfigMappingDelete.TabIndex = 2;
            this.btnFaxConfigMappingDelete.Text = "Delete";
            this.btnFaxConfigMappingDelete.UseVisualStyleBackColor = false;
            this.btnFaxConfigMappingDelete.Click += new System.EventHandler(this.btnFaxConfigMappingDelete_Click);
            // 
            // btnFaxConfigMappingUpdate
            // 
            this.btnFaxConfigMappingUpdate.BackColor = System.Drawing.Color.LightGray;
            this.btnFaxConfigMappingUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaxConfigMappingUpdate.Location = new System.Drawing.Point(84, 3);
            this.btnFaxConfigMappingUpdate.Name = "btnFaxConfigMappingUpdate";
            this.btnFaxConfigMappingUpdate.Size = new System.Drawing.Size(75, 32);
            this.btnFaxConfigMappingUpdate.TabIndex = 1;
            this.btnFaxConfigMappingUpdate.Text = "Edit Row";
            this.btnFaxConfigMappingUpdate.UseVisualStyleBackColor = false;
            this.btnFaxConfigMappingUpdate.Click += new System.EventHandler(this.btnFaxConfigMappingUpdate_Click);
            // 
            // dgvFaxConfigMappings
            // 
            this.dgvFaxConfigMappings.AllowUserToAddRows = false;
            this.dgvFaxConfigMappings.AllowUserToDeleteRows = false;
            this.dgvFaxConfigMappings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvFaxConfigMappings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvFaxConfigMappings.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvFaxConfigMappings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvFaxConfigMappings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFaxConfigMappings.Location = new System.Drawing.Point(8, 66);
            this.dgvFaxConfigMappings.MultiSelect = false;
            this.dgvFaxConfigMappings.Name = "dgvFaxConfigMappings";
            this.dgvFaxConfigMappings.ReadOnly = true;
            this.dgvFaxConfigMappings.RowHeadersWidth = 82;
            this.dgvFaxConfigMappings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFaxConfigMappings.Size = new System.Drawing.Size(496, 390);
            this.dgvFaxConfigMappings.TabIndex = 0;
            // 
            // tabDeviceCinfug
            // 
            this.tabDeviceCinfug.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDeviceCinfug.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabDeviceCinfug.Controls.Add(this.panel2asdf);
            this.tabDeviceCinfug.Controls.Add(this.panel24);
            this.tabDeviceCinfug.Controls.Add(this.dgvDeviceConfigs);
            this.tabDeviceCinfug.Location = new System.Drawing.Point(4, 31);
            this.tabDeviceCinfug.Name = "tabDeviceCinfug";
            this.tabDeviceCinfug.Size = new System.Drawing.Size(1214, 516);
            this.tabDeviceCinfug.TabIndex = 3;
            this.tabDeviceCinfug.Text = "Devices";
            // 
            // panel2asdf
            // 
            this.panel2asdf.BackColor = System.Drawing.Color.White;
            this.panel2asdf.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2asdf.Controls.Add(this.btnFilterDevice);
            this.panel2asdf.Controls.Add(this.txtFilterDevice);
            this.panel2asdf.Controls.Add(this.label1asdf);
            this.panel2asdf.Location = new System.Drawing.Point(8, 3);
            this.panel2asdf.Name = "panel2asdf";
            this.panel2asdf.Size = new System.Drawing.Size(298, 46);
            this.panel2asdf.TabIndex = 7;
            // 
            // btnFilterDevice
            // 
            this.btnFilterDevice.BackColor = System.Drawing.Color.LightGray;
            this.btnFilterDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFilterDevice.Location = new System.Drawing.Point(206, 8);
            this.btnFilterDevice.Name = "btnFilterDevice";
            this.btnFilterDevice.Size = new System.Drawing.Size(75, 23);
            this.btnFilterDevice.TabIndex = 1;
            this.btnFilterDevice.Text = "Filter";
            this.btnFilterDevice.UseVisualStyleBackColor = false;
            this.btnFilterDevice.Click += new System.EventHandler(this.btnFilterDevice_Click);
            // 
            // txtFilterDevice
            // 
            this.txtFilterDevice.Location = new System.Drawing.Point(73, 10);
            this.txtFilterDevice.Name = "txtFilterDevice";
            this.txtFilterDevice.Size = new System.Drawing.Size(127, 20);
            this.txtFilterDevice.TabIndex = 0;
            this.txtFilterDevice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilterDevice_KeyPress);
            // 
            // label1asdf
            // 
            this.label1asdf.AutoSize = true;
            this.label1asdf.Location = new System.Drawing.Point(3, 13);
            this.label1asdf.Name = "label1asdf";
            this.label1asdf.Size = new System.Drawing.Size(60, 13);
            this.label1asdf.TabIndex = 9;
            this.label1asdf.Text = "HostName:";
            // 
            // panel24
            // 
            this.panel24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel24.BackColor = System.Drawing.Color.White;
            this.panel24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel24.Controls.Add(this.btnConfigDeviceAdd);
            this.panel24.Controls.Add(this.btnConfigDeviceDelete);
            this.panel24.Controls.Add(this.btnConfigDeviceEdit);
            this.panel24.Location = new System.Drawing.Point(8, 460);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(249, 44);
            this.panel24.TabIndex = 6;
            // 
            // btnConfigDeviceAdd
            // 
            this.btnConfigDeviceAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigDeviceAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigDeviceAdd.Location = new System.Drawing.Point(3, 3);
            this.btnConfigDeviceAdd.Name = "btnConfigDeviceAdd";
            this.btnConfigDeviceAdd.Size = new System.Drawing.Size(75, 32);
            this.btnConfigDeviceAdd.TabIndex = 0;
            this.btnConfigDeviceAdd.Text = "Add";
            this.btnConfigDeviceAdd.UseVisualStyleBackColor = false;
            this.btnConfigDeviceAdd.Click += new System.EventHandler(this.btnConfigDeviceAdd_Click);
            // 
            // btnConfigDeviceDelete
            // 
            this.btnConfigDeviceDelete.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigDeviceDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigDeviceDelete.Location = new System.Drawing.Point(165, 3);
            this.btnConfigDeviceDelete.Name = "btnConfigDeviceDelete";
            this.btnConfigDeviceDelete.Size = new System.Drawing.Size(75, 32);
            this.btnConfigDeviceDelete.TabIndex = 2;
            this.btnConfigDeviceDelete.Text = "Delete";
            this.btnConfigDeviceDelete.UseVisualStyleBackColor = false;
            this.btnConfigDeviceDelete.Click += new System.EventHandler(this.btnConfigDeviceDelete_Click);
            // 
            // btnConfigDeviceEdit
            // 
            this.btnConfigDeviceEdit.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigDeviceEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigDeviceEdit.Location = new System.Drawing.Point(84, 3);
            this.btnConfigDeviceEdit.Name = "btnConfigDeviceEdit";
            this.btnConfigDeviceEdit.Size = new System.Drawing.Size(75, 32);
            this.btnConfigDeviceEdit.TabIndex = 1;
            this.btnConfigDeviceEdit.Text = "Edit Row";
            this.btnConfigDeviceEdit.UseVisualStyleBackColor = false;
            this.btnConfigDeviceEdit.Click += new System.EventHandler(this.btnConfigDeviceEdit_Click);
            // 
            // dgvDeviceConfigs
            // 
            this.dgvDeviceConfigs.AllowUserToAddRows = false;
            this.dgvDeviceConfigs.AllowUserToDeleteRows = false;
            this.dgvDeviceConfigs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvDeviceConfigs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDeviceConfigs.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvDeviceConfigs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDeviceConfigs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceConfigs.Location = new System.Drawing.Point(8, 55);
            this.dgvDeviceConfigs.MultiSelect = false;
            this.dgvDeviceConfigs.Name = "dgvDeviceConfigs";
            this.dgvDeviceConfigs.ReadOnly = true;
            this.dgvDeviceConfigs.RowHeadersWidth = 82;
            this.dgvDeviceConfigs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeviceConfigs.Size = new System.Drawing.Size(490, 398);
            this.dgvDeviceConfigs.TabIndex = 5;
            // 
            // tabAdSyncs
            // 
            this.tabAdSyncs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabAdSyncs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabAdSyncs.Controls.Add(this.pnlMain);
            this.tabAdSyncs.Location = new System.Drawing.Point(4, 31);
            this.tabAdSyncs.Name = "tabAdSyncs";
            this.tabAdSyncs.Size = new System.Drawing.Size(1222, 551);
            this.tabAdSyncs.TabIndex = 3;
            this.tabAdSyncs.Text = "SSO / User Provision";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel25);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1218, 547);
            this.pnlMain.TabIndex = 7;
            // 
            // panel25
            // 
            this.panel25.BackColor = System.Drawing.Color.White;
            this.panel25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel25.Controls.Add(this.btnConfigureAdUserSync);
            this.panel25.Controls.Add(this.btnConfigureAdEmailSenderSync);
            this.panel25.Location = new System.Drawing.Point(12, 13);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(200, 129);
            this.panel25.TabIndex = 2;
            // 
            // btnConfigureAdUserSync
            // 
            this.btnConfigureAdUserSync.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigureAdUserSync.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigureAdUserSync.Location = new System.Drawing.Point(15, 14);
            this.btnConfigureAdUserSync.Name = "btnConfigureAdUserSync";
            this.btnConfigureAdUserSync.Size = new System.Drawing.Size(162, 40);
            this.btnConfigureAdUserSync.TabIndex = 0;
            this.btnConfigureAdUserSync.Text = "AD User Provision";
            this.btnConfigureAdUserSync.UseVisualStyleBackColor = false;
            this.btnConfigureAdUserSync.Click += new System.EventHandler(this.btnConfigureAdUserSync_Click);
            // 
            // btnConfigureAdEmailSenderSync
            // 
            this.btnConfigureAdEmailSenderSync.BackColor = System.Drawing.Color.LightGray;
            this.btnConfigureAdEmailSenderSync.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnConfigureAdEmailSenderSync.Location = new System.Drawing.Point(15, 69);
            this.btnConfigureAdEmailSenderSync.Name = "btnConfigureAdEmailSenderSync";
            this.btnConfigureAdEmailSenderSync.Size = new System.Drawing.Size(162, 40);
            this.btnConfigureAdEmailSenderSync.TabIndex = 1;
            this.btnConfigureAdEmailSenderSync.Text = "AD Email Sender Provision";
            this.btnConfigureAdEmailSenderSync.UseVisualStyleBackColor = false;
            this.btnConfigureAdEmailSenderSync.Click += new System.EventHandler(this.btnConfigureAdEmailSenderSync_Click);
            // 
            // tabApplications
            // 
            this.tabApplications.Controls.Add(this.tbcApplications);
            this.tabApplications.Location = new System.Drawing.Point(4, 31);
            this.tabApplications.Name = "tabApplications";
            this.tabApplications.Size = new System.Drawing.Size(1222, 551);
            this.tabApplications.TabIndex = 8;
            this.tabApplications.Text = "Applications";
            this.tabApplications.UseVisualStyleBackColor = true;
            // 
            // tbcApplications
            // 
            this.tbcApplications.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbcApplications.Controls.Add(this.tabPrintDriverClient);
            this.tbcApplications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcApplications.Location = new System.Drawing.Point(0, 0);
            this.tbcApplications.Name = "tbcApplications";
            this.tbcApplications.SelectedIndex = 0;
            this.tbcApplications.Size = new System.Drawing.Size(1222, 551);
            this.tbcApplications.TabIndex = 0;
            // 
            // tabPrintDriverClient
            // 
            this.tabPrintDriverClient.Controls.Add(this.panel31);
            this.tabPrintDriverClient.Controls.Add(this.panel30);
            this.tabPrintDriverClient.Controls.Add(this.panel28);
            this.tabPrintDriverClient.Location = new System.Drawing.Point(4, 25);
            this.tabPrintDriverClient.Name = "tabPrintDriverClient";
            this.tabPrintDriverClient.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrintDriverClient.Size = new System.Drawing.Size(1214, 522);
            this.tabPrintDriverClient.TabIndex = 1;
            this.tabPrintDriverClient.Text = "Print Driver Client";
            this.tabPrintDriverClient.UseVisualStyleBackColor = true;
            // 
            // panel31
            // 
            this.panel31.BackColor = System.Drawing.Color.White;
            this.panel31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel31.Controls.Add(this.lblOutboundActions);
            this.panel31.Controls.Add(this.chkPrintDriverGetFaxResults);
            this.panel31.Controls.Add(this.chkPrintDriverEnabled);
            this.panel31.Location = new System.Drawing.Point(3, 3);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(460, 65);
            this.panel31.TabIndex = 12;
            // 
            // lblOutboundActions
            // 
            this.lblOutboundActions.AutoSize = true;
            this.lblOutboundActions.Location = new System.Drawing.Point(101, 31);
            this.lblOutboundActions.Name = "lblOutboundActions";
            this.lblOutboundActions.Size = new System.Drawing.Size(272, 13);
            this.lblOutboundActions.TabIndex = 28;
            this.lblOutboundActions.Text = "* Create Outbound Actions in the Outbound Actions Tab";
            // 
            // chkPrintDriverGetFaxResults
            // 
            this.chkPrintDriverGetFaxResults.AutoSize = true;
            this.chkPrintDriverGetFaxResults.Location = new System.Drawing.Point(3, 30);
            this.chkPrintDriverGetFaxResults.Name = "chkPrintDriverGetFaxResults";
            this.chkPrintDriverGetFaxResults.Size = new System.Drawing.Size(101, 17);
            this.chkPrintDriverGetFaxResults.TabIndex = 5;
            this.chkPrintDriverGetFaxResults.Text = "Get Fax Results";
            this.chkPrintDriverGetFaxResults.UseVisualStyleBackColor = true;
            // 
            // chkPrintDriverEnabled
            // 
            this.chkPrintDriverEnabled.AutoSize = true;
            this.chkPrintDriverEnabled.Location = new System.Drawing.Point(3, 7);
            this.chkPrintDriverEnabled.Name = "chkPrintDriverEnabled";
            this.chkPrintDriverEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkPrintDriverEnabled.TabIndex = 0;
            this.chkPrintDriverEnabled.Text = "Enabled";
            this.chkPrintDriverEnabled.UseVisualStyleBackColor = true;
            // 
            // panel30
            // 
            this.panel30.BackColor = System.Drawing.Color.White;
            this.panel30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel30.Controls.Add(this.btnPrintDriverConfigRefresh);
            this.panel30.Controls.Add(this.btnPrintDriverConfigSave);
            this.panel30.Location = new System.Drawing.Point(3, 211);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(166, 39);
            this.panel30.TabIndex = 11;
            // 
            // btnPrintDriverConfigRefresh
            // 
            this.btnPrintDriverConfigRefresh.Location = new System.Drawing.Point(4, 3);
            this.btnPrintDriverConfigRefresh.Name = "btnPrintDriverConfigRefresh";
            this.btnPrintDriverConfigRefresh.Size = new System.Drawing.Size(75, 29);
            this.btnPrintDriverConfigRefresh.TabIndex = 10;
            this.btnPrintDriverConfigRefresh.Text = "Refresh";
            this.btnPrintDriverConfigRefresh.UseVisualStyleBackColor = true;
            this.btnPrintDriverConfigRefresh.Click += new System.EventHandler(this.btnPrintDriverConfigRefresh_Click);
            // 
            // btnPrintDriverConfigSave
            // 
            this.btnPrintDriverConfigSave.Location = new System.Drawing.Point(85, 3);
            this.btnPrintDriverConfigSave.Name = "btnPrintDriverConfigSave";
            this.btnPrintDriverConfigSave.Size = new System.Drawing.Size(75, 29);
            this.btnPrintDriverConfigSave.TabIndex = 11;
            this.btnPrintDriverConfigSave.Text = "Save";
            this.btnPrintDriverConfigSave.UseVisualStyleBackColor = true;
            this.btnPrintDriverConfigSave.Click += new System.EventHandler(this.btnPrintDriverConfigSave_Click);
            // 
            // panel28
            // 
            this.panel28.BackColor = System.Drawing.Color.White;
            this.panel28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel28.Controls.Add(this.numPrintDriverPurgeAgeDays);
            this.panel28.Controls.Add(this.label58);
            this.panel28.Controls.Add(this.label60);
            this.panel28.Controls.Add(this.label61);
            this.panel28.Controls.Add(this.btnPrintDriverAttachmentBrowse);
            this.panel28.Controls.Add(this.chkPrintDriverPurgeEnabled);
            this.panel28.Controls.Add(this.label62);
            this.panel28.Controls.Add(this.txtPrintDriverAttachmentPath);
            this.panel28.Controls.Add(this.label63);
            this.panel28.Location = new System.Drawing.Point(3, 74);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(460, 131);
            this.panel28.TabIndex = 3;
            // 
            // numPrintDriverPurgeAgeDays
            // 
            this.numPrintDriverPurgeAgeDays.Location = new System.Drawing.Point(282, 90);
            this.numPrintDriverPurgeAgeDays.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numPrintDriverPurgeAgeDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPrintDriverPurgeAgeDays.Name = "numPrintDriverPurgeAgeDays";
            this.numPrintDriverPurgeAgeDays.Size = new System.Drawing.Size(100, 20);
            this.numPrintDriverPurgeAgeDays.TabIndex = 6;
            this.numPrintDriverPurgeAgeDays.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.label58.Location = new System.Drawing.Point(3, 20);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(450, 30);
            this.label58.TabIndex = 15;
            this.label58.Text = "This is where we will download temporary files needed to deliver outbound\r\n faxes to their destination.";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.BackColor = System.Drawing.Color.Transparent;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Italic);
            this.label60.Location = new System.Drawing.Point(48, 105);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(68, 12);
            this.label60.TabIndex = 16;
            this.label60.Text = "Recommended";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(3, 4);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(126, 13);
            this.label61.TabIndex = 8;
            this.label61.Text = "Attachment Directory";
            // 
            // btnPrintDriverAttachmentBrowse
            // 
            this.btnPrintDriverAttachmentBrowse.BackColor = System.Drawing.Color.LightGray;
            this.btnPrintDriverAttachmentBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrintDriverAttachmentBrowse.Location = new System.Drawing.Point(388, 51);
            this.btnPrintDriverAttachmentBrowse.Name = "btnPrintDriverAttachmentBrowse";
            this.btnPrintDriverAttachmentBrowse.Size = new System.Drawing.Size(38, 23);
            this.btnPrintDriverAttachmentBrowse.TabIndex = 4;
            this.btnPrintDriverAttachmentBrowse.Text = "...";
            this.btnPrintDriverAttachmentBrowse.UseVisualStyleBackColor = false;
            this.btnPrintDriverAttachmentBrowse.Click += new System.EventHandler(this.btnPrintDriverAttachmentBrowse_Click);
            // 
            // chkPrintDriverPurgeEnabled
            // 
            this.chkPrintDriverPurgeEnabled.AutoSize = true;
            this.chkPrintDriverPurgeEnabled.Checked = true;
            this.chkPrintDriverPurgeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintDriverPurgeEnabled.Location = new System.Drawing.Point(30, 91);
            this.chkPrintDriverPurgeEnabled.Name = "chkPrintDriverPurgeEnabled";
            this.chkPrintDriverPurgeEnabled.Size = new System.Drawing.Size(96, 17);
            this.chkPrintDriverPurgeEnabled.TabIndex = 5;
            this.chkPrintDriverPurgeEnabled.Text = "Purge Enabled";
            this.chkPrintDriverPurgeEnabled.UseVisualStyleBackColor = true;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(169, 92);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(107, 13);
            this.label62.TabIndex = 10;
            this.label62.Text = "Purge Interval (days):";
            // 
            // txtPrintDriverAttachmentPath
            // 
            this.txtPrintDriverAttachmentPath.Location = new System.Drawing.Point(65, 53);
            this.txtPrintDriverAttachmentPath.Name = "txtPrintDriverAttachmentPath";
            this.txtPrintDriverAttachmentPath.Size = new System.Drawing.Size(317, 20);
            this.txtPrintDriverAttachmentPath.TabIndex = 3;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(27, 56);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(32, 13);
            this.label63.TabIndex = 8;
            this.label63.Text = "Path:";
            // 
            // tabRfConnect
            // 
            this.tabRfConnect.Controls.Add(this.panel6);
            this.tabRfConnect.Controls.Add(this.plnEntities);
            this.tabRfConnect.Controls.Add(this.panel7);
            this.tabRfConnect.Controls.Add(this.panel3);
            this.tabRfConnect.Controls.Add(this.panel2);
            this.tabRfConnect.Location = new System.Drawing.Point(4, 31);
            this.tabRfConnect.Name = "tabRfConnect";
            this.tabRfConnect.Size = new System.Drawing.Size(1222, 551);
            this.tabRfConnect.TabIndex = 5;
            this.tabRfConnect.Text = "RfConnect";
            this.tabRfConnect.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.cmdSelectRfServerTransportUser);
            this.panel6.Controls.Add(this.txtRfServerTransportUser);
            this.panel6.Controls.Add(this.label45);
            this.panel6.Controls.Add(this.label46);
            this.panel6.Controls.Add(this.txtRfServerGuid);
            this.panel6.Controls.Add(this.label47);
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(460, 91);
            this.panel6.TabIndex = 7;
            // 
            // cmdSelectRfServerTransportUser
            // 
            this.cmdSelectRfServerTransportUser.BackColor = System.Drawing.Color.LightGray;
            this.cmdSelectRfServerTransportUser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdSelectRfServerTransportUser.Location = new System.Drawing.Point(303, 26);
            this.cmdSelectRfServerTransportUser.Name = "cmdSelectRfServerTransportUser";
            this.cmdSelectRfServerTransportUser.Size = new System.Drawing.Size(67, 23);
            this.cmdSelectRfServerTransportUser.TabIndex = 9;
            this.cmdSelectRfServerTransportUser.Text = "Select";
            this.cmdSelectRfServerTransportUser.UseVisualStyleBackColor = false;
            this.cmdSelectRfServerTransportUser.Click += new System.EventHandler(this.cmdSelectRfServerTransportUser_Click);
            // 
            // txtRfServerTransportUser
            // 
            this.txtRfServerTransportUser.Location = new System.Drawing.Point(81, 29);
            this.txtRfServerTransportUser.Name = "txtRfServerTransportUser";
            this.txtRfServerTransportUser.ReadOnly = true;
            this.txtRfServerTransportUser.Size = new System.Drawing.Size(216, 20);
            this.txtRfServerTransportUser.TabIndex = 8;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(4, 3);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(187, 13);
            this.label45.TabIndex = 1;
            this.label45.Text = "RF Server and Transport Config";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(11, 31);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(63, 13);
            this.label46.TabIndex = 6;
            this.label46.Text = "User Name:";
            // 
            // txtRfServerGuid
            // 
            this.txtRfServerGuid.Location = new System.Drawing.Point(80, 56);
            this.txtRfServerGuid.Name = "txtRfServerGuid";
            this.txtRfServerGuid.Size = new System.Drawing.Size(290, 20);
            this.txtRfServerGuid.TabIndex = 1;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 59);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(66, 13);
            this.label47.TabIndex = 7;
            this.label47.Text = "Server Guid:";
            // 
            // plnEntities
            // 
            this.plnEntities.BackColor = System.Drawing.Color.White;
            this.plnEntities.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plnEntities.Controls.Add(this.label44);
            this.plnEntities.Controls.Add(this.cmdRfConnectSendingUser);
            this.plnEntities.Controls.Add(this.txtRfConnectApplicationSource);
            this.plnEntities.Controls.Add(this.cmdRfConnectSendingProduct);
            this.plnEntities.Controls.Add(this.label29);
            this.plnEntities.Controls.Add(this.label42);
            this.plnEntities.Controls.Add(this.txtRfConnectSendingUser);
            this.plnEntities.Controls.Add(this.label43);
            this.plnEntities.Controls.Add(this.txtRfConnectSendingProduct);
            this.plnEntities.Location = new System.Drawing.Point(3, 100);
            this.plnEntities.Name = "plnEntities";
            this.plnEntities.Size = new System.Drawing.Size(460, 115);
            this.plnEntities.TabIndex = 6;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(4, 3);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(178, 13);
            this.label44.TabIndex = 50;
            this.label44.Text = "FaxConnect Sending Behavior";
            // 
            // cmdRfConnectSendingUser
            // 
            this.cmdRfConnectSendingUser.BackColor = System.Drawing.Color.LightGray;
            this.cmdRfConnectSendingUser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRfConnectSendingUser.Location = new System.Drawing.Point(355, 25);
            this.cmdRfConnectSendingUser.Name = "cmdRfConnectSendingUser";
            this.cmdRfConnectSendingUser.Size = new System.Drawing.Size(67, 23);
            this.cmdRfConnectSendingUser.TabIndex = 3;
            this.cmdRfConnectSendingUser.Text = "Select";
            this.cmdRfConnectSendingUser.UseVisualStyleBackColor = false;
            this.cmdRfConnectSendingUser.Click += new System.EventHandler(this.cmdRfConnectSendingUser_Click);
            // 
            // txtRfConnectApplicationSource
            // 
            this.txtRfConnectApplicationSource.Location = new System.Drawing.Point(133, 81);
            this.txtRfConnectApplicationSource.Name = "txtRfConnectApplicationSource";
            this.txtRfConnectApplicationSource.Size = new System.Drawing.Size(216, 20);
            this.txtRfConnectApplicationSource.TabIndex = 3;
            // 
            // cmdRfConnectSendingProduct
            // 
            this.cmdRfConnectSendingProduct.BackColor = System.Drawing.Color.LightGray;
            this.cmdRfConnectSendingProduct.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRfConnectSendingProduct.Location = new System.Drawing.Point(355, 52);
            this.cmdRfConnectSendingProduct.Name = "cmdRfConnectSendingProduct";
            this.cmdRfConnectSendingProduct.Size = new System.Drawing.Size(67, 23);
            this.cmdRfConnectSendingProduct.TabIndex = 1;
            this.cmdRfConnectSendingProduct.Text = "Select";
            this.cmdRfConnectSendingProduct.UseVisualStyleBackColor = false;
            this.cmdRfConnectSendingProduct.Click += new System.EventHandler(this.cmdRfConnectSendingProduct_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(13, 84);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(114, 13);
            this.label29.TabIndex = 1;
            this.label29.Text = "Outbound Job Source:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(53, 31);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(74, 13);
            this.label42.TabIndex = 46;
            this.label42.Text = "Sending User:";
            // 
            // txtRfConnectSendingUser
            // 
            this.txtRfConnectSendingUser.Location = new System.Drawing.Point(133, 28);
            this.txtRfConnectSendingUser.Name = "txtRfConnectSendingUser";
            this.txtRfConnectSendingUser.ReadOnly = true;
            this.txtRfConnectSendingUser.Size = new System.Drawing.Size(216, 20);
            this.txtRfConnectSendingUser.TabIndex = 2;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(34, 58);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(92, 13);
            this.label43.TabIndex = 44;
            this.label43.Text = "Sending Fax Line:";
            // 
            // txtRfConnectSendingProduct
            // 
            this.txtRfConnectSendingProduct.Location = new System.Drawing.Point(133, 55);
            this.txtRfConnectSendingProduct.Name = "txtRfConnectSendingProduct";
            this.txtRfConnectSendingProduct.ReadOnly = true;
            this.txtRfConnectSendingProduct.Size = new System.Drawing.Size(216, 20);
            this.txtRfConnectSendingProduct.TabIndex = 0;
            this.txtRfConnectSendingProduct.Click += new System.EventHandler(this.cmdRfConnectSendingProduct_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.btnRfConnectRefresh);
            this.panel7.Controls.Add(this.btnRfConnectSave);
            this.panel7.Location = new System.Drawing.Point(295, 425);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(168, 39);
            this.panel7.TabIndex = 5;
            // 
            // btnRfConnectRefresh
            // 
            this.btnRfConnectRefresh.BackColor = System.Drawing.Color.LightGray;
            this.btnRfConnectRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRfConnectRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnRfConnectRefresh.Name = "btnRfConnectRefresh";
            this.btnRfConnectRefresh.Size = new System.Drawing.Size(75, 28);
            this.btnRfConnectRefresh.TabIndex = 11;
            this.btnRfConnectRefresh.Text = "Refresh";
            this.btnRfConnectRefresh.UseVisualStyleBackColor = false;
            this.btnRfConnectRefresh.Click += new System.EventHandler(this.btnRfConnectRefresh_Click);
            // 
            // btnRfConnectSave
            // 
            this.btnRfConnectSave.BackColor = System.Drawing.Color.LightGray;
            this.btnRfConnectSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRfConnectSave.Location = new System.Drawing.Point(84, 3);
            this.btnRfConnectSave.Name = "btnRfConnectSave";
            this.btnRfConnectSave.Size = new System.Drawing.Size(75, 28);
            this.btnRfConnectSave.TabIndex = 12;
            this.btnRfConnectSave.Text = "Save";
            this.btnRfConnectSave.UseVisualStyleBackColor = false;
            this.btnRfConnectSave.Click += new System.EventHandler(this.btnRfConnectSave_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label36);
            this.panel3.Controls.Add(this.cmbRfConnectApplicationName);
            this.panel3.Controls.Add(this.chkRfConnectCreateActions);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Location = new System.Drawing.Point(3, 221);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(460, 60);
            this.panel3.TabIndex = 3;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(3, 3);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(160, 13);
            this.label36.TabIndex = 51;
            this.label36.Text = "FaxConnect Sync Behavior";
            // 
            // cmbRfConnectApplicationName
            // 
            this.cmbRfConnectApplicationName.FormattingEnabled = true;
            this.cmbRfConnectApplicationName.Location = new System.Drawing.Point(144, 28);
            this.cmbRfConnectApplicationName.Name = "cmbRfConnectApplicationName";
            this.cmbRfConnectApplicationName.Size = new System.Drawing.Size(163, 21);
            this.cmbRfConnectApplicationName.TabIndex = 4;
            // 
            // chkRfConnectCreateActions
            // 
            this.chkRfConnectCreateActions.AutoSize = true;
            this.chkRfConnectCreateActions.Location = new System.Drawing.Point(337, 30);
            this.chkRfConnectCreateActions.Name = "chkRfConnectCreateActions";
            this.chkRfConnectCreateActions.Size = new System.Drawing.Size(95, 17);
            this.chkRfConnectCreateActions.TabIndex = 2;
            this.chkRfConnectCreateActions.Text = "Create Actions";
            this.chkRfConnectCreateActions.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(18, 31);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(120, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Sync Application Name:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.nudRfConnectPurgeInterval);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.btnRfConnectAttachmentPathBrowse);
            this.panel2.Controls.Add(this.chkRfConnectPurgeEnabled);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.txtRfConnectAttachmentPath);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Location = new System.Drawing.Point(3, 287);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(460, 131);
            this.panel2.TabIndex = 2;
            // 
            // nudRfConnectPurgeInterval
            // 
            this.nudRfConnectPurgeInterval.Location = new System.Drawing.Point(282, 90);
            this.nudRfConnectPurgeInterval.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.nudRfConnectPurgeInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRfConnectPurgeInterval.Name = "nudRfConnectPurgeInterval";
            this.nudRfConnectPurgeInterval.Size = new System.Drawing.Size(100, 20);
            this.nudRfConnectPurgeInterval.TabIndex = 6;
            this.nudRfConnectPurgeInterval.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.label6.Location = new System.Drawing.Point(3, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(469, 30);
            this.label6.TabIndex = 15;
            this.label6.Text = "This is where we will download temporary files needed to deliver outbound\r\n faxes to their destination.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Italic);
            this.label7.Location = new System.Drawing.Point(48, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "Recommended";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(3, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(126, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Attachment Directory";
            // 
            // btnRfConnectAttachmentPathBrowse
            // 
            this.btnRfConnectAttachmentPathBrowse.BackColor = System.Drawing.Color.LightGray;
            this.btnRfConnectAttachmentPathBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRfConnectAttachmentPathBrowse.Location = new System.Drawing.Point(388, 51);
            this.btnRfConnectAttachmentPathBrowse.Name = "btnRfConnectAttachmentPathBrowse";
            this.btnRfConnectAttachmentPathBrowse.Size = new System.Drawing.Size(38, 23);
            this.btnRfConnectAttachmentPathBrowse.TabIndex = 4;
            this.btnRfConnectAttachmentPathBrowse.Text = "...";
            this.btnRfConnectAttachmentPathBrowse.UseVisualStyleBackColor = false;
            this.btnRfConnectAttachmentPathBrowse.Click += new System.EventHandler(this.btnRfConnectAttachmentPathBrowse_Click);
            // 
            // chkRfConnectPurgeEnabled
            // 
            this.chkRfConnectPurgeEnabled.AutoSize = true;
            this.chkRfConnectPurgeEnabled.Checked = true;
            this.chkRfConnectPurgeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRfConnectPurgeEnabled.Location = new System.Drawing.Point(30, 91);
            this.chkRfConnectPurgeEnabled.Name = "chkRfConnectPurgeEnabled";
            this.chkRfConnectPurgeEnabled.Size = new System.Drawing.Size(96, 17);
            this.chkRfConnectPurgeEnabled.TabIndex = 5;
            this.chkRfConnectPurgeEnabled.Text = "Purge Enabled";
            this.chkRfConnectPurgeEnabled.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(169, 92);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(107, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Purge Interval (days):";
            // 
            // txtRfConnectAttachmentPath
            // 
            this.txtRfConnectAttachmentPath.Location = new System.Drawing.Point(65, 53);
            this.txtRfConnectAttachmentPath.Name = "txtRfConnectAttachmentPath";
            this.txtRfConnectAttachmentPath.Size = new System.Drawing.Size(317, 20);
            this.txtRfConnectAttachmentPath.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(27, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(32, 13);
            this.label17.TabIndex = 8;
            this.label17.Text = "Path:";
            // 
            // tabDiagnostics
            // 
            this.tabDiagnostics.Controls.Add(this.panel27);
            this.tabDiagnostics.Location = new System.Drawing.Point(4, 31);
            this.tabDiagnostics.Name = "tabDiagnostics";
            this.tabDiagnostics.Size = new System.Drawing.Size(1222, 551);
            this.tabDiagnostics.TabIndex = 7;
            this.tabDiagnostics.Text = "Diagnostics";
            this.tabDiagnostics.UseVisualStyleBackColor = true;
            // 
            // panel27
            // 
            this.panel27.BackColor = System.Drawing.Color.White;
            this.panel27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel27.Controls.Add(this.lnkSupportEmail);
            this.panel27.Controls.Add(this.label57);
            this.panel27.Controls.Add(this.label56);
            this.panel27.Controls.Add(this.nudDiagnosticsDays);
            this.panel27.Controls.Add(this.label37);
            this.panel27.Controls.Add(this.btnCreateDiagnosticsFile);
            this.panel27.Controls.Add(this.label59);
            this.panel27.Location = new System.Drawing.Point(3, 3);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(490, 108);
            this.panel27.TabIndex = 19;
            // 
            // lnkSupportEmail
            // 
            this.lnkSupportEmail.AutoSize = true;
            this.lnkSupportEmail.Location = new System.Drawing.Point(325, 29);
            this.lnkSupportEmail.Name = "lnkSupportEmail";
            this.lnkSupportEmail.Size = new System.Drawing.Size(112, 13);
            this.lnkSupportEmail.TabIndex = 32;
            this.lnkSupportEmail.TabStop = true;
            this.lnkSupportEmail.Text = "support@faxvendor.example";
            this.lnkSupportEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupportEmail_LinkClicked);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(246, 68);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(32, 13);
            this.label57.TabIndex = 31;
            this.label57.Text = "days.";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(13, 68);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(177, 13);
            this.label56.TabIndex = 30;
            this.label56.Text = "Retrieve diagnostic data for the last ";
            // 
            // nudDiagnosticsDays
            // 
            this.nudDiagnosticsDays.Location = new System.Drawing.Point(192, 66);
            this.nudDiagnosticsDays.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudDiagnosticsDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDiagnosticsDays.Name = "nudDiagnosticsDays";
            this.nudDiagnosticsDays.Size = new System.Drawing.Size(49, 20);
            this.nudDiagnosticsDays.TabIndex = 29;
            this.nudDiagnosticsDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(13, 29);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(315, 13);
            this.label37.TabIndex = 28;
            this.label37.Text = "To create a support ticket, create a diagnostic file and e-mail it to ";
            // 
            // btnCreateDiagnosticsFile
            // 
            this.btnCreateDiagnosticsFile.Location = new System.Drawing.Point(293, 60);
            this.btnCreateDiagnosticsFile.Name = "btnCreateDiagnosticsFile";
            this.btnCreateDiagnosticsFile.Size = new System.Drawing.Size(66, 29);
            this.btnCreateDiagnosticsFile.TabIndex = 27;
            this.btnCreateDiagnosticsFile.Text = "Create";
            this.btnCreateDiagnosticsFile.UseVisualStyleBackColor = true;
            this.btnCreateDiagnosticsFile.Click += new System.EventHandler(this.btnCreateDiagnosticsFile_Click);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(3, 5);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(73, 13);
            this.label59.TabIndex = 25;
            this.label59.Text = "Diagnostics";
            // 
            // timer_bkWorkerCheck
            // 
            this.timer_bkWorkerCheck.Enabled = true;
            this.timer_bkWorkerCheck.Interval = 1000;
            this.timer_bkWorkerCheck.Tick += new System.EventHandler(this.timer_bkWorkerCheck_Tick);
            // 
            // bkWorker_CheckService
            // 
            this.bkWorker_CheckService.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkWorker_CheckService_DoWork);
            this.bkWorker_CheckService.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkWorker_CheckService_RunWorkerCompleted);
            // 
            // frmCFT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(1230, 586);
            this.Controls.Add(this.tabConfigs);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCFT";
            this.Text = "Cloudfax Toolkit Configuration";
            this.Load += new System.EventHandler(this.frmCFT_Load);
            this.tabConfigs.ResumeLayout(false);
            this.tabConfigApplication.ResumeLayout(false);
            this.tabConfigApplication.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetentionDays)).EndInit();
            this.pnlVersionCheck.ResumeLayout(false);
            this.pnlVersionCheck.PerformLayout();
            this.pnlServiceCheck.ResumeLayout(false);
            this.pnlServiceCheck.PerformLayout();
            this.pnlConfigSave.ResumeLayout(false);
            this.pnlModules.ResumeLayout(false);
            this.pnlModules.PerformLayout();
            this.pnlApiAdminCred.ResumeLayout(false);
            this.pnlApiAdminCred.PerformLayout();
            this.tabConfigInbound.ResumeLayout(false);
            this.tabControl5.ResumeLayout(false);
            this.tabInboundGeneralConfig.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.pnlInboundConfigApiCredentials.ResumeLayout(false);
            this.pnlInboundConfigApiCredentials.PerformLayout();
            this.pnlInboundConfigTempDirectory.ResumeLayout(false);
            this.pnlInboundConfigTempDirectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInboundTempPurgeAgeDays)).EndInit();
            this.pnlInboundConfigUnrouted.ResumeLayout(false);
            this.pnlInboundConfigUnrouted.PerformLayout();
            this.tabInboundActionConfigs.ResumeLayout(false);
            this.tabInboundActionConfigs.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigInboundActionConfigs)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabConfigEmail.ResumeLayout(false);
            this.tabConfigEmail.PerformLayout();
            this.panel19.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.tabConfigOutbound.ResumeLayout(false);
            this.tabControlOutbound.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOutboundTempPurgeAgeDays)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigOutboundActionConfigs)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.panel29.ResumeLayout(false);
            this.panel29.PerformLayout();
            this.panel26.ResumeLayout(false);
            this.tabOutbound.ResumeLayout(false);
            this.tabControl4.ResumeLayout(false);
            this.tabDropFolderConfig.ResumeLayout(false);
            this.tabDropFolderConfig.PerformLayout();
            this.panel22.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigDropFolderConfigs)).EndInit();
            this.tabOutboundFaxConfig.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigFaxConfigurations)).EndInit();
            this.tabFaxConfigMapping.ResumeLayout(false);
            this.tabFaxConfigMapping.PerformLayout();
            this.groupBox1234.ResumeLayout(false);
            this.groupBox1234.PerformLayout();
            this.panel23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaxConfigMappings)).EndInit();
            this.tabDeviceCinfug.ResumeLayout(false);
            this.panel2asdf.ResumeLayout(false);
            this.panel2asdf.PerformLayout();
            this.panel24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceConfigs)).EndInit();
            this.tabAdSyncs.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            this.tabApplications.ResumeLayout(false);
            this.tbcApplications.ResumeLayout(false);
            this.tabPrintDriverClient.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.panel31.PerformLayout();
            this.panel30.ResumeLayout(false);
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrintDriverPurgeAgeDays)).EndInit();
            this.tabRfConnect.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.plnEntities.ResumeLayout(false);
            this.plnEntities.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRfConnectPurgeInterval)).EndInit();
            this.tabDiagnostics.ResumeLayout(false);
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagnosticsDays)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
