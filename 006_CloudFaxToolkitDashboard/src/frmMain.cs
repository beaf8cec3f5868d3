/*
 * Runs a Windows Forms monitoring console over the fax toolkit's data store and API, with one tab
 * per record kind (stats, inbound and outbound faxes, inbound and outbound actions, parse results,
 * scheduled processes, alerts). On Load, Init runs the staged configuration and API checks, the
 * window title gets the instance name, each tab's load method sets its default filters,
 * loadVersion fills the version panel, and an hourly timer starts. Each tab's refresh method turns
 * the local picker times into UTC using the shared timeZoneOffset, asks ReportController for rows,
 * and binds them through a SortableBindingList. Action buttons load the selected records through
 * DalController, change a status or claim field, save them, and refresh the grid.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using static CloudFaxToolkit.Common.DAL.Report;
using static CloudFaxToolkit.Common.Helpers;
using CloudFaxToolkit.Gui;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Dashboard
{
	/// <summary>
	/// Main dashboard window; every tab except Dashboard stays empty until its Refresh button or
	/// Enter in a filter box is used.
	/// </summary>
	public class frmMain : Form
	{
		/// <summary>
		/// Holds the eight tab pages in the order the designer adds them, starting with the stats
		/// page.
		/// </summary>
		private TabControl tbcDashboards;

		private TabPage tabDashboardStats;

		private Label lblDashboardStatsLastRefreshed;

		private Panel pnlStats;

		private Panel pnlStats6;

		private Panel panel36;

		private Panel pnlStats5;

		private Label label31;

		private DataGridView dgvStats3;

		private Panel pnlStats4;

		private Label label32;

		private DataGridView dgvStats5;

		private Panel panel28;

		private Panel pnlStats3;

		private DataGridView dgvStats4;

		private Label label35;

		private Panel panel34;

		private Panel pnlStats1;

		private Label label37;

		/// <summary>
		/// Connections grid in the top-left cell; its Status column is coloured by
		/// dgvStats1_DataBindingComplete.
		/// </summary>
		private DataGridView dgvStats1;

		private Panel pnlStats2;

		private Label lblStats1;

		/// <summary>
		/// Volume grid in the top-middle cell, filled from MetricsVolumesGet for the chosen number
		/// of hours.
		/// </summary>
		private DataGridView dgvStats2;

		private Panel pnlDashboardRefresh;

		private Label label34;

		private Label label33;

		/// <summary>
		/// Hour window for the stats grids and volume chart; loadStatsDashboard replaces the
		/// designer's "4" with "12".
		/// </summary>
		private TextBox txtDashboardStatsLastHours;

		private Button btnDashboardStatsRefresh;

		private TabPage tabDashboardInbound;

		private Panel panel27;

		private Button btnDashboardInboundFaxesRefresh;

		private DateTimePicker dtpDashboardInboundFaxesEnd;

		private DateTimePicker dtpDashboardInboundFaxesStart;

		private Panel panel39;

		private DataGridView dgvDashboardInbound;

		private TabPage tabDashboardOutbound;

		private Panel panel29;

		private Button btnDashboardOutboundFaxesRefresh;

		private DateTimePicker dtpDashboardOutboundFaxesEnd;

		private DateTimePicker dtpDashboardOutboundFaxesStart;

		private Panel panel38;

		private DataGridView dgvDashboardOutbound;

		private TabPage tabDashboardInboundActions;

		private Panel panel31;

		private Button btnDashboardInboundActionsRefresh;

		private DateTimePicker dtpDashboardInboundActionsEnd;

		private DateTimePicker dtpDashboardInboundActionsStart;

		private Panel panel37;

		private DataGridView dgvDashboardInboundActions;

		private TabPage tabDashboardParseExecute;

		private Panel panel32;

		private Button btnDashboardParseRefresh;

		private DateTimePicker dtpDashboardParseEnd;

		private DateTimePicker dtpDashboardParseStart;

		private Panel panel33;

		private DataGridView dgvDashboardParse;

		private TabPage tabScheduledProcesses;

		private Panel panel26;

		private DataGridView dgvScheduledProcesses;

		private TabPage tabDashboardAlerts;

		private Panel panel35;

		private Button btnDashboardAlertRefresh;

		private DateTimePicker dtpDashboardAlertEnd;

		private DateTimePicker dtpDashboardAlertStart;

		private Panel panel41;

		/// <summary>
		/// Line chart with Series[0] for outbound and Series[1] for inbound pages per hour;
		/// refreshDashboardStats binds each series by index.
		/// </summary>
		private Chart chtVolume;

		private PictureBox pictureBox1;

		private Label label1;

		private Label label2;

		private Label label3;

		private TextBox txtInboundFilterFaxNumber;

		private Panel panel1;

		private Button btnRefreshProcessList;

		private DataGridView dgvDashboardAlerts;

		private Label label5;

		private TextBox txtInboundActionsFilterFaxNumber;

		private Label label4;

		private Label label6;

		private Label label7;

		private Label label8;

		private Label label9;

		private TextBox txtOutboundFilterFaxNumber;

		private Panel panel2;

		private Button btnInboundActionsResubmit;

		private Panel panel3;

		/// <summary>
		/// Shows "ReSubmit Failed Faxes"; its handler checks every selected fax against several
		/// skip rules before resubmitting.
		/// </summary>
		private Button btnOutboundNotificationsRecreate;

		private ComboBox cmbInboundActionStatusFilter;

		private Label label10;

		private ComboBox cmbInboundFaxDownloadStatusFilter;

		private Label label13;

		private ComboBox cmbDropFileInfoStatusFilter;

		private Label label11;

		private ComboBox cmbOutboundApiSubmitStatusFilter;

		private Label label12;

		private Label label14;

		private CheckBox chkHideOutboundSync;

		private Panel panel4;

		private Button btnProcessRunNow;

		private Button btnInboundSaveToCsv;

		private Button btnInboundActionSaveToCsv;

		private Button btnDropFileInfoSaveToCsv;

		private Button btnOutboundSaveToCsv;

		private Button btnScheduledSaveToCsv;

		private Button btnAlertsSaveToCsv;

		private Label label15;

		/// <summary>
		/// Hidden by loadVersion when no update URL is branded, and the refresh panel then moves
		/// right into its space.
		/// </summary>
		private Panel pnlVersionCheck;

		private Label lblDbUpgradeVersion;

		private Label lblAppUpgradeVersion;

		private Button btnVersionUpgrade;

		private Label lblDbVersion;

		private Label lblAppVersion;

		private Label label3666;

		/// <summary>
		/// Single shared context menu; the mouse handlers refill its one item each time, and
		/// ctx_ItemClicked chooses its action by that item's text.
		/// </summary>
		private ContextMenuStrip ctx;

		private TabPage tabOutboundActions;

		private Panel panel5;

		private ComboBox cmbOutboundActionStatus;

		private Label label16;

		private Label label18;

		private Button btnOutboundActionsRefresh;

		private DateTimePicker dtpOutboundActionsEnd;

		private DateTimePicker dtpOutboundActionsStart;

		private ComboBox cmbOutboundActionType;

		private Button btnOutboundActionClearFilter;

		private Label label17;

		private TextBox txtOutboundActionSourceDescription;

		private Button btnOutboundActionSelectSource;

		private Label lblOutboundActionSource;

		private DataGridView dgvOutboundActions;

		private Panel panel6;

		private Button btnOutboundActionResubmit;

		private Button btnOutboundActionSaveToCsv;

		private CheckBox chkOutboundFaxShowOnlyFailed;

		/// <summary>
		/// Whole-hour local offset from UTC, read once when the form is built; at UTC-5 it is -5,
		/// so every refresh adds 5 hours to the picker values to get UTC and passes -5 on to the
		/// reports.
		/// </summary>
		private int timeZoneOffset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours);

		/// <summary>
		/// Id of the fax line or drop folder chosen as the outbound-action source; Guid.Empty means
		/// no source filter and is restored whenever the type changes or Clear is pressed.
		/// </summary>
		private Guid selectedOutboundActionId = Guid.Empty;

		/// <summary>
		/// Container that owns designer components such as ctx, so Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the controls, then applies the branded icon if there is one; any failure is
		/// ignored and the designer icon stays.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			try
			{
				if (BrandingController.ApplicationIcon != null) Icon = BrandingController.ApplicationIcon;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Init must run first because DalController is only usable after it; when the config has
		/// no instance name the database name is used, so the title becomes "CloudfaxToolkit
		/// Dashboard - &lt;name&gt;".
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			Init();
			var config = DalController.ConfigGet();
			if (config.InstanceName == null) config.InstanceName = DalController.GetDbName();
			if (config.InstanceName != null) Text = Text + " - " + config.InstanceName;
			loadDashboards();
			loadVersion();
			createTimedRefresh();
		}

		/// <summary>
		/// Runs six start-up checks in order: DAL settings, configuration from the DAL, API setup,
		/// API ping, API login, and admin role. A check that returns false shows a message, asks
		/// the application to exit and returns, so later checks are skipped. A check that throws
		/// only shows the error, and the next check still runs.
		/// </summary>
		private void Init()
		{
			AppConfig.ApplicationType = ApplicationType.Dashboard;
			try
			{
				if (!AppConfig.Step1_InitDalController())
				{
					MessageBox.Show("Unable to read DAL configuration from configuration file. Add DAL type and connection string to application configuration file.");
					Application.Exit();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error reading DAL configuration from configuration file: " + ex.Message);
			}
			try
			{
				if (!AppConfig.Step2_InitDalConfig())
				{
					MessageBox.Show("Unable to read configuration from DAL. Configure the application prior to running the dashboard.");
					Application.Exit();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error reading configuration from DAL: " + ex.Message);
			}
			try
			{
				if (!AppConfig.Step3_InitApi())
				{
					MessageBox.Show("Unable to initiate the API. Check application API configuration.");
					Application.Exit();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error initiating API: " + ex.Message);
			}
			try
			{
				if (!AppConfig.Step4_CheckApi())
				{
					MessageBox.Show("Unable to ping API. Check application API configuration.");
					Application.Exit();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error accessing API: " + ex.Message);
			}
			try
			{
				if (!AppConfig.Step5_CheckApiAuth())
				{
					MessageBox.Show("Unable to authenticate against API. Check application API configuration.");
					Application.Exit();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error authenticating against API: " + ex.Message);
			}
			try
			{
				// Requires the API user to hold the Admin level under the Basic ACL type before
				// the dashboard continues.
				if (!AppConfig.Step6_CheckApiUserRoleLevel(ACLType.Basic, UserRoleLevel.Admin))
				{
					MessageBox.Show("Unable to ping credentials do not have administrator rights API. Check application API configuration.");
					Application.Exit();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error getting user rights from API: " + ex.Message);
			}
		}

		/// <summary>
		/// Starts an hourly timer that refreshes the stats tab; System.Timers.Timer raises Elapsed
		/// on a thread-pool thread, which is why refreshDashboardStats updates its controls through
		/// Invoke.
		/// </summary>
		private void createTimedRefresh()
		{
			var aTimer = new System.Timers.Timer();
			aTimer.Elapsed += aTimer_Elapsed;
			aTimer.Interval = (double)TimeSpan.FromHours(1.0).TotalMilliseconds;
			aTimer.Start();
		}

		private void aTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			refreshDashboardStats();
		}

		/// <summary>
		/// Branding must be initialised before the logo and icon are read. All tab loads share one
		/// try block, so a failure in any of them shows the error and exits the application.
		/// </summary>
		private void loadDashboards()
		{
			BrandingController.Init(AppConfig.BrandName);
			pictureBox1.Image = BrandingController.CompanyLogo;
			Icon = BrandingController.ApplicationIcon;
			try
			{
				loadAlertDashboard();
				loadInboundActionsDashboard();
				loadOutboundActionsDashboard();
				loadInboundFaxesDashboard();
				loadOutboundFaxesDashboard();
				loadParseDashboard();
				loadScheduledProcessesDashboard();
				loadStatsDashboard();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading dashboards. Exiting application. " + ex.Message);
				Application.Exit();
			}
		}

		/// <summary>
		/// Writes the grid as CSV after the user picks a file: first a header line of quoted column
		/// header texts, then one line per row of quoted cell values. A null cell becomes "", so a
		/// row with values A, null and 3 is written as "A","","3". The whole text is written in one
		/// call, and any failure is reported in a message box.
		/// </summary>
		public void SaveGridToCsv(DataGridView dgv)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "CSV file (*.csv)|*.csv";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					StringBuilder stringBuilder = new StringBuilder();
					IEnumerable<DataGridViewColumn> columns = dgv.Columns.Cast<DataGridViewColumn>();
					stringBuilder.AppendLine(string.Join(",", columns.Select((DataGridViewColumn column) => "\"" + column.HeaderText + "\"").ToArray()));
					foreach (DataGridViewRow row in dgv.Rows)
					{
						IEnumerable<DataGridViewCell> cells = row.Cells.Cast<DataGridViewCell>();
						stringBuilder.AppendLine(string.Join(",", cells.Select((DataGridViewCell cell) => "\"" + cell.Value?.ToString() + "\"").ToArray()));
					}
					File.WriteAllText(saveFileDialog.FileName, stringBuilder.ToString());
					MessageBox.Show("Results successfully saved to file.");
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error saving results to CSV: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Default window runs from one day ago to one year ahead, so future-dated rows also
		/// appear; no data is loaded until Refresh is pressed.
		/// </summary>
		private void loadAlertDashboard()
		{
			dtpDashboardAlertStart.Value = DateTime.Now.AddDays(-1.0);
			dtpDashboardAlertEnd.Value = DateTime.Now.AddYears(1);
		}

		/// <summary>
		/// Shifts both bounds to UTC (picker 08:00 at offset -5 becomes 13:00) and passes the
		/// offset so the report can show times in local time.
		/// </summary>
		private void refreshDashboardAlerts()
		{
			try
			{
				var start = dtpDashboardAlertStart.Value.AddHours(timeZoneOffset * -1);
				var end = dtpDashboardAlertEnd.Value.AddHours(timeZoneOffset * -1);
				dgvDashboardAlerts.DataSource = new SortableBindingList<AlertView>(ReportController.AlertViewGetByFilter(start, end, timeZoneOffset));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Alert data. " + ex.Message);
			}
		}

		private void btnDashboardAlertRefresh_Click(object sender, EventArgs e)
		{
			refreshDashboardAlerts();
		}

		/// <summary>
		/// Status combos list every ProcessStatusSelector value and start on All, which
		/// refreshDashboardParse casts straight back to the enum.
		/// </summary>
		private void loadParseDashboard()
		{
			dtpDashboardParseStart.Value = DateTime.Now.AddDays(-1.0);
			dtpDashboardParseEnd.Value = DateTime.Now.AddYears(1);
			cmbDropFileInfoStatusFilter.DataSource = Enum.GetValues(typeof(ProcessStatusSelector));
			cmbDropFileInfoStatusFilter.SelectedItem = ProcessStatusSelector.All;
		}

		private void refreshDashboardParse()
		{
			try
			{
				var start = dtpDashboardParseStart.Value.AddHours(timeZoneOffset * -1);
				var end = dtpDashboardParseEnd.Value.AddHours(timeZoneOffset * -1);
				dgvDashboardParse.DataSource = new SortableBindingList<DropFileInfoView>(ReportController.DropFileInfoViewGetByFilter(start, end, timeZoneOffset, (ProcessStatusSelector)cmbDropFileInfoStatusFilter.SelectedItem));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Parse data. " + ex.Message);
			}
		}

		private void btnDashboardParseRefresh_Click(object sender, EventArgs e)
		{
			refreshDashboardParse();
		}

		/// <summary>
		/// Same defaults as the other tabs: one day back, one year ahead, status All.
		/// </summary>
		private void loadInboundActionsDashboard()
		{
			dtpDashboardInboundActionsStart.Value = DateTime.Now.AddDays(-1.0);
			dtpDashboardInboundActionsEnd.Value = DateTime.Now.AddYears(1);
			cmbInboundActionStatusFilter.DataSource = Enum.GetValues(typeof(ProcessStatusSelector));
			cmbInboundActionStatusFilter.SelectedItem = ProcessStatusSelector.All;
		}

		/// <summary>
		/// A blank fax number sends null, meaning all numbers. Any other text must be exactly 10
		/// characters and parse as a long, so "5551234567" is accepted but "555-123-4567" is
		/// rejected with a message before any query runs.
		/// </summary>
		private void refreshDashboardInboundActions()
		{
			try
			{
				var start = dtpDashboardInboundActionsStart.Value.AddHours(timeZoneOffset * -1);
				var end = dtpDashboardInboundActionsEnd.Value.AddHours(timeZoneOffset * -1);
				string phone = null;
				if (!string.IsNullOrEmpty(txtInboundActionsFilterFaxNumber.Text))
				{
					if (txtInboundActionsFilterFaxNumber.Text.Length == 10)
					{
						long result;
						if (long.TryParse(txtInboundActionsFilterFaxNumber.Text, out result))
							phone = txtInboundActionsFilterFaxNumber.Text;
						else
						{
							MessageBox.Show("Enter a 10 digit fax number or a blank value for all");
							return;
						}
					}
					else
					{
						MessageBox.Show("Enter a 10 digit fax number or a blank value for all");
						return;
					}
				}
				dgvDashboardInboundActions.DataSource = new SortableBindingList<InboundActionView>(ReportController.InboundActionViewGetByFilter(start, end, timeZoneOffset, phone, (ProcessStatusSelector)cmbInboundActionStatusFilter.SelectedItem));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Inbound Action data. " + ex.Message);
			}
		}

		private void btnDashboardInboundActionsRefresh_Click(object sender, EventArgs e)
		{
			refreshDashboardInboundActions();
		}

		/// <summary>
		/// Reloads each selected action by the FaxInfoInboundId and InboundActionConfigId cells,
		/// resets it to Incomplete and saves it. Only Yes proceeds; Cancel and No do nothing. If
		/// one row throws, rows before it are already saved and the rest are skipped.
		/// </summary>
		private void btnInboundActionsResubmit_Click(object sender, EventArgs e)
		{
			if (dgvDashboardInboundActions.SelectedRows.Count == 0)
			{
				MessageBox.Show("Select a row to resubmit");
				return;
			}
			try
			{
				if (MessageBox.Show(dgvDashboardInboundActions.SelectedRows.Count + " actions have been selected to resubmit. Do you wish to continue?", "Resubmit Actions", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					foreach (DataGridViewRow selectedRow in dgvDashboardInboundActions.SelectedRows)
					{
						InboundAction inboundAction = DalController.InboundActionGet(Guid.Parse(selectedRow.Cells["FaxInfoInboundId"].Value.ToString()), Guid.Parse(selectedRow.Cells["InboundActionConfigId"].Value.ToString()));
						inboundAction.Status = ProcessStatus.Incomplete;
						DalController.InboundActionUpdate(inboundAction);
					}
					MessageBox.Show("Inbound actions successfully resubmitted.");
					refreshDashboardInboundActions();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error resubmitting inbound action. " + ex.Message);
			}
		}

		/// <summary>
		/// Enter in the fax-number box runs the same refresh as the button.
		/// </summary>
		private void txtInboundActionsFilterFaxNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				refreshDashboardInboundActions();
		}

		/// <summary>
		/// Defaults for the outbound fax tab: one day back, one year ahead, API submit status All.
		/// </summary>
		private void loadOutboundFaxesDashboard()
		{
			dtpDashboardOutboundFaxesStart.Value = DateTime.Now.AddDays(-1.0);
			dtpDashboardOutboundFaxesEnd.Value = DateTime.Now.AddYears(1);
			cmbOutboundApiSubmitStatusFilter.DataSource = Enum.GetValues(typeof(ProcessStatusSelector));
			cmbOutboundApiSubmitStatusFilter.SelectedItem = ProcessStatusSelector.All;
		}

		/// <summary>
		/// Uses the same 10-digit fax-number rule as the inbound actions tab. After binding, the
		/// RF_xsi and RF_State columns are hidden outside RfConnect mode, and a missing column is
		/// silently ignored.
		/// </summary>
		private void refreshDashboardOutboundFaxes()
		{
			try
			{
				var start = dtpDashboardOutboundFaxesStart.Value.AddHours(timeZoneOffset * -1);
				var end = dtpDashboardOutboundFaxesEnd.Value.AddHours(timeZoneOffset * -1);
				string phone = null;
				if (!string.IsNullOrEmpty(txtOutboundFilterFaxNumber.Text))
				{
					if (txtOutboundFilterFaxNumber.Text.Length == 10)
					{
						long result;
						if (long.TryParse(txtOutboundFilterFaxNumber.Text, out result))
							phone = txtOutboundFilterFaxNumber.Text;
						else
						{
							MessageBox.Show("Enter a 10 digit fax number or a blank value for all");
							return;
						}
					}
					else
					{
						MessageBox.Show("Enter a 10 digit fax number or a blank value for all");
						return;
					}
				}
				dgvDashboardOutbound.DataSource = new SortableBindingList<FaxInfoOutboundView>(ReportController.FaxInfoOutboundViewGetByFilter(start, end, timeZoneOffset, chkHideOutboundSync.Checked, chkOutboundFaxShowOnlyFailed.Checked, phone, (ProcessStatusSelector)cmbOutboundApiSubmitStatusFilter.SelectedItem));
				try
				{
					if (AppConfig.AppMode != ApplicationMode.RfConnect)
					{
						dgvDashboardOutbound.Columns["RF_xsi"].Visible = false;
						dgvDashboardOutbound.Columns["RF_State"].Visible = false;
					}
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Outbound fax data. " + ex.Message);
			}
		}

		private void btnDashboardOutboundFaxesRefresh_Click(object sender, EventArgs e)
		{
			refreshDashboardOutboundFaxes();
		}

		private void txtOutboundFilterFaxNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				refreshDashboardOutboundFaxes();
		}

		/// <summary>
		/// Checks each selected fax in order and skips it, with a message, when it has reached 5
		/// resubmits, when API submission is still pending, when the result retrieval is pending
		/// after a completed submit, when it already succeeded, or when it came from Cloud Sync.
		/// Only a fax that passes every check goes to FaxController.ReSubmitFax. A failure on one
		/// fax is reported and the loop moves on to the next.
		/// </summary>
		private void btnOutboundNotificationsRecreate_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show(dgvDashboardOutbound.SelectedRows.Count + " faxes have been selected for fax resubmission. Do you wish to continue?", "Resubmit Faxes", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					foreach (DataGridViewRow selectedRow in dgvDashboardOutbound.SelectedRows)
					{
						FaxInfoOutbound faxInfoOutbound = DalController.FaxInfoOutboundGetById(Guid.Parse(selectedRow.Cells["CftFaxId"].Value.ToString()));
						if (!(faxInfoOutbound.ResubmitCount < 5))
						{
							MessageBox.Show(string.Format("Fax with FaxID {0} resubmission skipped - this fax has met the maximum retry count of 5", faxInfoOutbound.FaxId), "Fax Resubmission Skipped");
						}
						else if (faxInfoOutbound.WfApiFaxSendSubmitStatus == ProcessStatus.Incomplete)
						{
							MessageBox.Show(string.Format("Fax with FaxID {0} resubmission skipped - this fax is waiting for the service to submit the fax to the API.", faxInfoOutbound.FaxId), "Fax Resubmission Skipped");
						}
						else if (faxInfoOutbound.WfApiFaxResultRetrieveStatus == ProcessStatus.Incomplete && faxInfoOutbound.WfApiFaxSendSubmitStatus == ProcessStatus.Complete)
						{
							MessageBox.Show(string.Format("Fax with FaxID {0} resubmission skipped - this fax is waiting for the service to retrieve transmission results.", faxInfoOutbound.FaxId), "Fax Resubmission Skipped");
						}
						else if (faxInfoOutbound.TxResultStatus == CallResult.Success)
						{
							MessageBox.Show(string.Format("Fax with FaxID {0} resubmission skipped - this fax has a successful transmission result.", faxInfoOutbound.FaxId), "Fax Resubmission Skipped");
						}
						else if (faxInfoOutbound.SourceType == FaxSourceType.CloudSync)
						{
							MessageBox.Show(string.Format("Fax with FaxID {0} resubmission skipped - you cannot resubmit a fax that was not created with CFT.", faxInfoOutbound.FaxId), "Fax Resubmission Skipped");
						}
						else
						{
							try
							{
								FaxController.ReSubmitFax(faxInfoOutbound);
							}
							catch (Exception ex)
							{
								MessageBox.Show(string.Format("Fax with FaxID {0} resubmission failed with error {1}", faxInfoOutbound.FaxId, ex.Message), "Fax Resubmission Error");
							}
						}
					}
					MessageBox.Show("Faxes have been resubmitted.");
					refreshDashboardOutboundFaxes();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error resubmitting faxes. " + ex.Message);
			}
		}

		/// <summary>
		/// Marks each selected outbound fax's print result as Incomplete and saves it, so its
		/// notification is printed again.
		/// </summary>
		private void btnOutboundNotificationsReprint_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show(dgvDashboardOutbound.SelectedRows.Count + " faxes have been selected for notification printing. Do you wish to continue?", "Reprint Notifications", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					foreach (DataGridViewRow selectedRow in dgvDashboardOutbound.SelectedRows)
					{
						FaxInfoOutbound faxInfoOutbound = DalController.FaxInfoOutboundGetById(Guid.Parse(selectedRow.Cells["CftFaxId"].Value.ToString()));
						faxInfoOutbound.PrintResultStatus = ProcessStatus.Incomplete;
						DalController.FaxInfoOutboundUpdate(faxInfoOutbound);
					}
					MessageBox.Show("Notifications successfully resubmitted.");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error reprinting notifications. " + ex.Message);
			}
		}

		/// <summary>
		/// Offers the claim-clearing menu only in RfConnect mode, on a right-click, with at least
		/// one row selected; the item text must match the case label in ctx_ItemClicked.
		/// </summary>
		private void dgvDashboardOutbound_MouseClick(object sender, MouseEventArgs e)
		{
			if (AppConfig.AppMode == ApplicationMode.RfConnect && e.Button == MouseButtons.Right && dgvDashboardOutbound.SelectedRows.Count > 0)
			{
				ctx.Items.Clear();
				ctx.Items.Add("Clear Outbound Fax Claim(s)");
				ctx.Show(dgvDashboardOutbound, e.Location);
			}
		}

		private void loadInboundFaxesDashboard()
		{
			dtpDashboardInboundFaxesStart.Value = DateTime.Now.AddDays(-1.0);
			dtpDashboardInboundFaxesEnd.Value = DateTime.Now.AddYears(1);
			cmbInboundFaxDownloadStatusFilter.DataSource = Enum.GetValues(typeof(ProcessStatusSelector));
			cmbInboundFaxDownloadStatusFilter.SelectedItem = ProcessStatusSelector.All;
		}

		/// <summary>
		/// Passes the fax-number text unchanged, without the 10-digit check used on other tabs,
		/// because the label allows % as a wildcard; a blank box is sent as an empty string rather
		/// than null.
		/// </summary>
		private void refreshDashboardInboundFaxes()
		{
			try
			{
				var start = dtpDashboardInboundFaxesStart.Value.AddHours(timeZoneOffset * -1);
				var end = dtpDashboardInboundFaxesEnd.Value.AddHours(timeZoneOffset * -1);
				dgvDashboardInbound.DataSource = new SortableBindingList<FaxInfoInboundView>(ReportController.FaxInfoInboundViewGetByFilter(start, end, timeZoneOffset, txtInboundFilterFaxNumber.Text, (ProcessStatusSelector)cmbInboundFaxDownloadStatusFilter.SelectedItem));
				try
				{
					if (AppConfig.AppMode != ApplicationMode.RfConnect)
					{
						dgvDashboardInbound.Columns["RF_xsi"].Visible = false;
						dgvDashboardInbound.Columns["RF_State"].Visible = false;
					}
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Inbound Fax data. " + ex.Message);
			}
		}

		private void txtInboundFilterFaxNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				refreshDashboardInboundFaxes();
		}

		private void btnDashboardInboundFaxesRefresh_Click(object sender, EventArgs e)
		{
			refreshDashboardInboundFaxes();
		}

		/// <summary>
		/// Inbound version of the claim menu, with the same RfConnect, right-button and selection
		/// conditions.
		/// </summary>
		private void dgvDashboardInbound_MouseClick(object sender, MouseEventArgs e)
		{
			if (AppConfig.AppMode == ApplicationMode.RfConnect && e.Button == MouseButtons.Right && dgvDashboardInbound.SelectedRows.Count > 0)
			{
				ctx.Items.Clear();
				ctx.Items.Add("Clear Inbound Fax Claim(s)");
				ctx.Show(dgvDashboardInbound, e.Location);
			}
		}

		/// <summary>
		/// Intentionally empty: the scheduled-process grid is filled only when its Refresh button
		/// is pressed.
		/// </summary>
		private void loadScheduledProcessesDashboard()
		{
		}

		private void btnRefreshProcessList_Click(object sender, EventArgs e)
		{
			refreshDashboardScheduledProcesses();
		}

		private void refreshDashboardScheduledProcesses()
		{
			try
			{
				dgvScheduledProcesses.DataSource = new SortableBindingList<ProcessView>(ReportController.ProcessViewGetAll(timeZoneOffset));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Scheduled Process data. " + ex.Message);
			}
		}

		/// <summary>
		/// For each selected process, a process that is already Incomplete with a start time in the
		/// past is treated as running or due, and is skipped with a message. Every other process
		/// has its node claim cleared, its status set to Incomplete and its next start set to now
		/// (UTC), then is saved. The grid is refreshed once after the loop.
		/// </summary>
		private void btnProcessRunNow_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show("This will set the scheduled process to be run by the CFT service at the next available processing window. Do you wish to continue?", "Reschedule Process", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					foreach (DataGridViewRow selectedRow in dgvScheduledProcesses.SelectedRows)
					{
						Process process = DalController.ProcessGetById(Guid.Parse(selectedRow.Cells["Id"].Value.ToString()));
						if (process.Status == ProcessStatus.Incomplete && process.NextStartUtc < DateTime.UtcNow)
						{
							MessageBox.Show("This process appears to be running already or will run at next opportunity. Aborting reschedule.");
							continue;
						}
						process.NodeClaim = null;
						process.Status = ProcessStatus.Incomplete;
						process.NextStartUtc = DateTime.UtcNow;
						DalController.ProcessUpdate(process);
					}
					refreshDashboardScheduledProcesses();
					MessageBox.Show("Processes successfully resubmitted.");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error rescheduling process. " + ex.Message);
			}
		}

		/// <summary>
		/// Sets the hour window and axis titles, then loads the stats immediately; this is the only
		/// tab filled at start-up.
		/// </summary>
		private void loadStatsDashboard()
		{
			txtDashboardStatsLastHours.Text = "12";
			chtVolume.ChartAreas[0].AxisX.Title = "Time";
			chtVolume.ChartAreas[0].AxisY.Title = "Pages Per Hour";
			refreshDashboardStats();
		}

		/// <summary>
		/// Runs on the UI thread from buttons and on a pool thread from the timer. A non-integer
		/// hour count stops the refresh before any query. The grid and chart blocks have separate
		/// try blocks, so a failing grid does not stop the chart from loading.
		/// </summary>
		private void refreshDashboardStats()
		{
			int lastHours;
			try
			{
				lastHours = int.Parse(txtDashboardStatsLastHours.Text);
			}
			catch
			{
				MessageBox.Show("Error: Last hours must be an integer.");
				return;
			}
			try
			{
				dgvStats1.Invoke(new Action(() => dgvStats1.DataSource = ReportController.MetricsGetConnectionStatuses()));
				dgvStats2.Invoke(new Action(() => dgvStats2.DataSource = ReportController.MetricsVolumesGet(lastHours)));
				// dgvStats3 sits in pnlStats5 under the Workflow Status heading.
				dgvStats3.Invoke(new Action(() => dgvStats3.DataSource = ReportController.MetricsProcessStatusesGet(lastHours, AppConfig.DalConfig.CheckOutboundResultsEnabled, AppConfig.DalConfig.CheckOutboundResultsEnabled)));
				// dgvStats4, in the Drop Folder Counts panel, is filled only when drop folders are
				// enabled; otherwise it keeps its previous contents.
				if (AppConfig.DalConfig.DropFoldersEnabled) dgvStats4.Invoke(new Action(() => dgvStats4.DataSource = ReportController.MetricsDropFolderFileCounts(lastHours)));
				// dgvStats5, in the Outbound Transmission Status panel, is filled only when
				// outbound result checking is enabled.
				if (AppConfig.DalConfig.CheckOutboundResultsEnabled) dgvStats5.Invoke(new Action(() => dgvStats5.DataSource = ReportController.MetricsOutboundTransmissionStatusesGet(lastHours)));
				lblDashboardStatsLastRefreshed.Invoke(new Action(() => lblDashboardStatsLastRefreshed.Text = "Last refreshed " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt")));
				dgvStats1.Invoke(new Action(() => dgvStats1.ClearSelection()));
				dgvStats2.Invoke(new Action(() => dgvStats2.ClearSelection()));
				dgvStats3.Invoke(new Action(() => dgvStats3.ClearSelection()));
				dgvStats4.Invoke(new Action(() => dgvStats4.ClearSelection()));
				dgvStats5.Invoke(new Action(() => dgvStats5.ClearSelection()));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading stats data. " + ex.Message);
			}
			try
			{
				// Builds one point per whole UTC hour, from (lastHours - 1) hours ago up to the
				// current hour. With lastHours 12 at 14:25 UTC, the start is 03:25, which is
				// truncated to 03:00 by formatting without minutes and parsing back. The end is
				// 14:00, giving 12 points.
				var now = DateTime.UtcNow;
				now = now.AddHours(-1 * lastHours + 1);
				var hour = DateTime.Parse(now.ToString("yyyy/MM/dd hh:00:00 tt"));
				now = DateTime.UtcNow;
				var lastHour = DateTime.Parse(now.ToString("yyyy/MM/dd hh:00:00 tt"));
				string[] inboundX = Array.Empty<string>();
				int[] inboundY = Array.Empty<int>();
				string[] outboundX = Array.Empty<string>();
				int[] outboundY = Array.Empty<int>();
				int index = 0;
				// Each point counts the pages in the hour that ends at it, so the 03:00 point
				// covers 02:00 to 03:00. Its label is shifted to local time and formatted "hht",
				// so 2 PM becomes "02P".
				while (hour <= lastHour)
				{
					Array.Resize(ref inboundX, index + 1);
					Array.Resize(ref inboundY, index + 1);
					Array.Resize(ref outboundX, index + 1);
					Array.Resize(ref outboundY, index + 1);
					outboundX[index] = hour.AddHours(timeZoneOffset).ToString("hht");
					inboundX[index] = hour.AddHours(timeZoneOffset).ToString("hht");
					inboundY[index] = DalController.MetricGetFaxInfoInboundVolumeByDateRange(hour.AddHours(-1.0), hour)[0].Pages.Value;
					outboundY[index] = DalController.MetricGetFaxInfoOutboundVolumeByDateRange(hour.AddHours(-1.0), hour)[0].Pages.Value;
					hour = hour.AddHours(1.0);
					index++;
				}
				chtVolume.Invoke(new Action(() => chtVolume.Series[0].Points.DataBindXY(outboundX, outboundY)));
				chtVolume.Invoke(new Action(() => chtVolume.Series[1].Points.DataBindXY(inboundX, inboundY)));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Volume Chart. " + ex.Message);
			}
		}

		private void btnDashboardStatsRefresh_Click(object sender, EventArgs e)
		{
			refreshDashboardStats();
		}

		/// <summary>
		/// Arranges the six stat panels in three columns and two rows with 20-pixel gaps. At
		/// 1280x570 each panel is 413x275, and the columns start at 0, 433 and 866. Panels 1, 2 and
		/// 5 form the top row; panels 3, 4 and 6 (the chart) form the bottom row.
		/// </summary>
		private void pnlStats_Resize(object sender, EventArgs e)
		{
			var width = (pnlStats.Size.Width - 40) / 3;
			var height = (pnlStats.Size.Height - 20) / 2;
			pnlStats1.Size = new Size(width, height);
			pnlStats1.Location = new Point(0, 0);
			pnlStats2.Size = new Size(width, height);
			pnlStats2.Location = new Point(width + 20, 0);
			pnlStats3.Size = new Size(width, height);
			pnlStats3.Location = new Point(0, height + 20);
			pnlStats4.Size = new Size(width, height);
			pnlStats4.Location = new Point(width + 20, height + 20);
			pnlStats5.Size = new Size(width, height);
			pnlStats5.Location = new Point(width * 2 + 40, 0);
			pnlStats6.Size = new Size(width, height);
			pnlStats6.Location = new Point(width * 2 + 40, height + 20);
		}

		/// <summary>
		/// Runs after each rebind of the connections grid. A Status of exactly "Connected" is shown
		/// in bold dark green, and any other value in white on red.
		/// </summary>
		private void dgvStats1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			for (var i = 0; i < dgvStats1.Rows.Count; i++)
			{
				if (dgvStats1.Rows[i].Cells["Status"].Value.ToString() == "Connected")
				{
					dgvStats1.Rows[i].Cells["Status"].Style.ForeColor = Color.DarkGreen;
					dgvStats1.Rows[i].Cells["Status"].Style.Font = new Font(dgvStats1.DefaultCellStyle.Font, FontStyle.Bold);
				}
				else
				{
					dgvStats1.Rows[i].Cells["Status"].Style.BackColor = Color.Red;
					dgvStats1.Rows[i].Cells["Status"].Style.ForeColor = Color.White;
				}
			}
			dgvStats1.ClearSelection();
		}

		/// <summary>
		/// Enter in the hours box refreshes the stats, the same as the Refresh button.
		/// </summary>
		private void txtDashboardStatsLastHours_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				refreshDashboardStats();
		}

		private void btnInboundSaveToCsv_Click(object sender, EventArgs e)
		{
			SaveGridToCsv(dgvDashboardInbound);
		}

		private void btnInboundActionSaveToCsv_Click(object sender, EventArgs e)
		{
			SaveGridToCsv(dgvDashboardInboundActions);
		}

		private void btnDropFileInfoSaveToCsv_Click(object sender, EventArgs e)
		{
			SaveGridToCsv(dgvDashboardParse);
		}

		private void btnOutboundSaveToCsv_Click(object sender, EventArgs e)
		{
			SaveGridToCsv(dgvDashboardOutbound);
		}

		private void btnScheduledSaveToCsv_Click(object sender, EventArgs e)
		{
			SaveGridToCsv(dgvScheduledProcesses);
		}

		private void btnAlertsSaveToCsv_Click(object sender, EventArgs e)
		{
			SaveGridToCsv(dgvDashboardAlerts);
		}

		/// <summary>
		/// Starts the branded update URL; the button is visible only when loadVersion finds an
		/// upgrade.
		/// </summary>
		private void btnVersionUpgrade_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(BrandingController.UpdateUrl);
		}

		/// <summary>
		/// With no update URL, the version panel is hidden and the refresh panel moves 340 pixels
		/// right. Otherwise the labels show the branded upgrade versions next to the versions
		/// stored in the database. The upgrade button appears, and the app upgrade label turns red,
		/// only when the stored version reports that an upgrade to the branded app version is
		/// available.
		/// </summary>
		private void loadVersion()
		{
			if (string.IsNullOrEmpty(BrandingController.UpdateUrl))
			{
				pnlVersionCheck.Visible = false;
				pnlDashboardRefresh.Location = new Point(pnlDashboardRefresh.Location.X + 340, pnlDashboardRefresh.Location.Y);
				return;
			}
			lblAppUpgradeVersion.Text = "Upgrade Version: " + BrandingController.CurrentAppVersion;
			lblDbUpgradeVersion.Text = "Upgrade Version: " + BrandingController.CurrentDbVersion;
			var cftVersion = DalController.CftVersionGet();
			lblAppVersion.Text = "Application Version: " + cftVersion.AppVersion;
			lblDbVersion.Text = "Database Version: " + cftVersion.DbVersion;
			var upgradeAvailable = cftVersion.UpgradeAvailable(BrandingController.CurrentAppVersion);
			if (upgradeAvailable)
			{
				btnVersionUpgrade.Visible = true;
				lblAppUpgradeVersion.ForeColor = Color.Red;
			}
			else
			{
				lblAppUpgradeVersion.ForeColor = Color.Black;
			}
		}

		/// <summary>
		/// Dispatches on the clicked item's text. Each case reads the ids from the selected rows'
		/// bound view objects, loads all records first, then saves each one and refreshes its grid.
		/// Inbound faxes have both Custom8 and Custom10 cleared; outbound faxes have Custom8
		/// cleared and Custom10 set to "Out_Sent".
		/// </summary>
		private void ctx_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			switch (e.ClickedItem.Text)
			{
			case "Clear Inbound Fax Claim(s)":
			{
				if (dgvDashboardInbound.SelectedRows.Count == 0)
				{
					return;
				}
				var inboundFaxes = new List<FaxInfoInbound>();
				for (int i = 0; i < dgvDashboardInbound.SelectedRows.Count; i++)
				{
					var wfApiId = ((FaxInfoInboundView)dgvDashboardInbound.SelectedRows[i].DataBoundItem).WfApiId;
					inboundFaxes.Add(DalController.FaxInfoInboundGetById(wfApiId));
				}
				inboundFaxes.ForEach(delegate(FaxInfoInbound i)
				{
					i.Custom8 = null;
					i.Custom10 = null;
					DalController.FaxInfoInboundUpdate(i);
				});
				refreshDashboardInboundFaxes();
				break;
			}
			case "Clear Outbound Fax Claim(s)":
			{
				if (dgvDashboardOutbound.SelectedRows.Count == 0)
				{
					break;
				}
				var outboundFaxes = new List<FaxInfoOutbound>();
				for (int j = 0; j < dgvDashboardOutbound.SelectedRows.Count; j++)
				{
					var cftFaxId = ((FaxInfoOutboundView)dgvDashboardOutbound.SelectedRows[j].DataBoundItem).CftFaxId;
					outboundFaxes.Add(DalController.FaxInfoOutboundGetById(cftFaxId));
				}
				outboundFaxes.ForEach(delegate(FaxInfoOutbound i)
				{
					i.Custom8 = null;
					i.Custom10 = "Out_Sent";
					DalController.FaxInfoOutboundUpdate(i);
				});
				refreshDashboardOutboundFaxes();
				break;
			}
			}
		}

		/// <summary>
		/// Both combos start on All, which hides the source picker until a specific type is chosen.
		/// </summary>
		private void loadOutboundActionsDashboard()
		{
			dtpOutboundActionsStart.Value = DateTime.Now.AddDays(-1.0);
			dtpOutboundActionsEnd.Value = DateTime.Now.AddYears(1);
			cmbOutboundActionStatus.DataSource = Enum.GetValues(typeof(ProcessStatusSelector));
			cmbOutboundActionStatus.SelectedItem = ProcessStatusSelector.All;
			cmbOutboundActionType.DataSource = Enum.GetValues(typeof(OutboundActionSourceTypeSelector));
			cmbOutboundActionType.SelectedItem = OutboundActionSourceTypeSelector.All;
			setOutboundActionFilterControls();
		}

		/// <summary>
		/// Matches the selected enum by its name. All and Sync hide the source label, box, Select
		/// and Clear controls; any other type shows them. The label reads "  Fax Line" for FaxLine
		/// and "Drop Folder" otherwise.
		/// </summary>
		private void setOutboundActionFilterControls()
		{
			if (cmbOutboundActionType.SelectedItem != null && (cmbOutboundActionType.SelectedItem.ToString() == "All" || cmbOutboundActionType.SelectedItem.ToString() == "Sync"))
			{
				btnOutboundActionClearFilter.Visible = false;
				btnOutboundActionSelectSource.Visible = false;
				lblOutboundActionSource.Visible = false;
				txtOutboundActionSourceDescription.Visible = false;
			}
			else
			{
				btnOutboundActionClearFilter.Visible = true;
				btnOutboundActionSelectSource.Visible = true;
				lblOutboundActionSource.Visible = true;
				txtOutboundActionSourceDescription.Visible = true;
			}
			if (cmbOutboundActionType.SelectedItem != null && cmbOutboundActionType.SelectedItem.ToString() == "FaxLine")
				lblOutboundActionSource.Text = "  Fax Line";
			else
				lblOutboundActionSource.Text = "Drop Folder";
		}

		/// <summary>
		/// Sends the selected type, the source id (Guid.Empty for any source) and the status, with
		/// the same UTC shift as the other tabs.
		/// </summary>
		private void filterDgvOutboundActions()
		{
			try
			{
				var start = dtpOutboundActionsStart.Value.AddHours(timeZoneOffset * -1);
				var end = dtpOutboundActionsEnd.Value.AddHours(timeZoneOffset * -1);
				dgvOutboundActions.DataSource = new SortableBindingList<OutboundActionView>(ReportController.OutboundActionViewGetByFilter(start, end, timeZoneOffset, (OutboundActionSourceTypeSelector)cmbOutboundActionType.SelectedItem, selectedOutboundActionId, (ProcessStatusSelector)cmbOutboundActionStatus.SelectedItem));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading Outbound Action data. " + ex.Message);
			}
		}

		private void btnOutboundActionsRefresh_Click(object sender, EventArgs e)
		{
			filterDgvOutboundActions();
		}

		/// <summary>
		/// Clears the chosen source whenever the type changes, so an id picked for one type is
		/// never sent with another type.
		/// </summary>
		private void cmbOutboundActionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtOutboundActionSourceDescription.Text = "";
			selectedOutboundActionId = Guid.Empty;
			setOutboundActionFilterControls();
		}

		private void btnOutboundActionSaveToCsv_Click(object sender, EventArgs e)
		{
			SaveGridToCsv(dgvOutboundActions);
		}

		/// <summary>
		/// Same flow as the inbound resubmit, keyed by the FaxInfoOutboundId and
		/// OutboundActionConfigId cells; each selected action is reset to Incomplete and the grid
		/// is reloaded.
		/// </summary>
		private void btnOutboundActionResubmit_Click(object sender, EventArgs e)
		{
			if (dgvOutboundActions.SelectedRows.Count == 0)
			{
				MessageBox.Show("Select a row to resubmit");
				return;
			}
			try
			{
				if (MessageBox.Show(dgvOutboundActions.SelectedRows.Count + " actions have been selected to resubmit. Do you wish to continue?", "Resubmit Actions", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					foreach (DataGridViewRow selectedRow in dgvOutboundActions.SelectedRows)
					{
						OutboundAction outboundAction = DalController.OutboundActionGet(Guid.Parse(selectedRow.Cells["FaxInfoOutboundId"].Value.ToString()), Guid.Parse(selectedRow.Cells["OutboundActionConfigId"].Value.ToString()));
						outboundAction.Status = ProcessStatus.Incomplete;
						DalController.OutboundActionUpdate(outboundAction);
					}
					MessageBox.Show("Outbound actions successfully resubmitted.");
					filterDgvOutboundActions();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error resubmitting outbound action. " + ex.Message);
			}
		}

		/// <summary>
		/// Opens the product lookup for FaxLine or the drop-folder lookup for DropFolder. Only OK
		/// stores the chosen name and id; cancelling keeps the previous choice.
		/// </summary>
		private void btnOutboundActionSelectSource_Click(object sender, EventArgs e)
		{
			if (cmbOutboundActionType.SelectedItem.ToString() == "FaxLine")
			{
				var frmProductCacheLookup = new frmProductCacheLookup(null, null, null);
				if (frmProductCacheLookup.ShowDialog() == DialogResult.OK)
				{
					txtOutboundActionSourceDescription.Text = frmProductCacheLookup.SelectedProduct.Name.ToString();
					selectedOutboundActionId = frmProductCacheLookup.SelectedProduct.Id;
				}
			}
			if (cmbOutboundActionType.SelectedItem.ToString() == "DropFolder")
			{
				var frmDropFolderConfigLookup = new frmDropFolderConfigLookup();
				if (frmDropFolderConfigLookup.ShowDialog() == DialogResult.OK)
				{
					txtOutboundActionSourceDescription.Text = frmDropFolderConfigLookup.SelectedDropFolderConfig.Description;
					selectedOutboundActionId = frmDropFolderConfigLookup.SelectedDropFolderConfig.Id;
				}
			}
		}

		/// <summary>
		/// Removes the source filter without reloading; the next Refresh shows every source of the
		/// selected type.
		/// </summary>
		private void btnOutboundActionClearFilter_Click(object sender, EventArgs e)
		{
			txtOutboundActionSourceDescription.Text = "";
			selectedOutboundActionId = Guid.Empty;
		}

		/// <summary>
		/// Disposes the designer container and with it the context menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the eight tab pages, the six-panel stats grid with its two-series chart, and the
		/// filter bars; it also hooks every handler used above. The chart's series are added
		/// outbound first, then inbound, matching the indexes that refreshDashboardStats binds.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			Title title1 = new Title();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
			this.tbcDashboards = new TabControl();
			this.tabDashboardStats = new TabPage();
			this.pnlVersionCheck = new Panel();
			this.lblDbUpgradeVersion = new Label();
			this.lblAppUpgradeVersion = new Label();
			this.btnVersionUpgrade = new Button();
			this.lblDbVersion = new Label();
			this.lblAppVersion = new Label();
			this.label3666 = new Label();
			this.pictureBox1 = new PictureBox();
			this.lblDashboardStatsLastRefreshed = new Label();
			this.pnlStats = new Panel();
			this.pnlStats6 = new Panel();
			this.label1 = new Label();
			this.panel36 = new Panel();
			this.chtVolume = new Chart();
			this.pnlStats5 = new Panel();
			this.dgvStats3 = new DataGridView();
			this.label31 = new Label();
			this.pnlStats4 = new Panel();
			this.label32 = new Label();
			this.dgvStats5 = new DataGridView();
			this.panel28 = new Panel();
			this.pnlStats3 = new Panel();
			this.dgvStats4 = new DataGridView();
			this.label35 = new Label();
			this.panel34 = new Panel();
			this.pnlStats1 = new Panel();
			this.dgvStats1 = new DataGridView();
			this.label37 = new Label();
			this.pnlStats2 = new Panel();
			this.dgvStats2 = new DataGridView();
			this.lblStats1 = new Label();
			this.pnlDashboardRefresh = new Panel();
			this.label14 = new Label();
			this.label34 = new Label();
			this.label33 = new Label();
			this.txtDashboardStatsLastHours = new TextBox();
			this.btnDashboardStatsRefresh = new Button();
			this.tabDashboardInbound = new TabPage();
			this.btnInboundSaveToCsv = new Button();
			this.panel27 = new Panel();
			this.cmbInboundFaxDownloadStatusFilter = new ComboBox();
			this.label13 = new Label();
			this.label3 = new Label();
			this.txtInboundFilterFaxNumber = new TextBox();
			this.label2 = new Label();
			this.btnDashboardInboundFaxesRefresh = new Button();
			this.dtpDashboardInboundFaxesEnd = new DateTimePicker();
			this.dtpDashboardInboundFaxesStart = new DateTimePicker();
			this.panel39 = new Panel();
			this.dgvDashboardInbound = new DataGridView();
			this.tabDashboardInboundActions = new TabPage();
			this.btnInboundActionSaveToCsv = new Button();
			this.panel2 = new Panel();
			this.btnInboundActionsResubmit = new Button();
			this.panel31 = new Panel();
			this.cmbInboundActionStatusFilter = new ComboBox();
			this.label10 = new Label();
			this.label5 = new Label();
			this.label4 = new Label();
			this.txtInboundActionsFilterFaxNumber = new TextBox();
			this.btnDashboardInboundActionsRefresh = new Button();
			this.dtpDashboardInboundActionsEnd = new DateTimePicker();
			this.dtpDashboardInboundActionsStart = new DateTimePicker();
			this.panel37 = new Panel();
			this.dgvDashboardInboundActions = new DataGridView();
			this.tabDashboardParseExecute = new TabPage();
			this.btnDropFileInfoSaveToCsv = new Button();
			this.panel32 = new Panel();
			this.cmbDropFileInfoStatusFilter = new ComboBox();
			this.label11 = new Label();
			this.label6 = new Label();
			this.btnDashboardParseRefresh = new Button();
			this.dtpDashboardParseEnd = new DateTimePicker();
			this.dtpDashboardParseStart = new DateTimePicker();
			this.panel33 = new Panel();
			this.dgvDashboardParse = new DataGridView();
			this.tabDashboardOutbound = new TabPage();
			this.btnOutboundSaveToCsv = new Button();
			this.panel3 = new Panel();
			this.btnOutboundNotificationsRecreate = new Button();
			this.panel29 = new Panel();
			this.chkOutboundFaxShowOnlyFailed = new CheckBox();
			this.chkHideOutboundSync = new CheckBox();
			this.cmbOutboundApiSubmitStatusFilter = new ComboBox();
			this.label12 = new Label();
			this.label9 = new Label();
			this.label7 = new Label();
			this.btnDashboardOutboundFaxesRefresh = new Button();
			this.txtOutboundFilterFaxNumber = new TextBox();
			this.dtpDashboardOutboundFaxesEnd = new DateTimePicker();
			this.dtpDashboardOutboundFaxesStart = new DateTimePicker();
			this.panel38 = new Panel();
			this.dgvDashboardOutbound = new DataGridView();
			this.tabOutboundActions = new TabPage();
			this.btnOutboundActionSaveToCsv = new Button();
			this.panel6 = new Panel();
			this.btnOutboundActionResubmit = new Button();
			this.dgvOutboundActions = new DataGridView();
			this.panel5 = new Panel();
			this.cmbOutboundActionType = new ComboBox();
			this.btnOutboundActionClearFilter = new Button();
			this.label17 = new Label();
			this.txtOutboundActionSourceDescription = new TextBox();
			this.btnOutboundActionSelectSource = new Button();
			this.lblOutboundActionSource = new Label();
			this.cmbOutboundActionStatus = new ComboBox();
			this.label16 = new Label();
			this.label18 = new Label();
			this.btnOutboundActionsRefresh = new Button();
			this.dtpOutboundActionsEnd = new DateTimePicker();
			this.dtpOutboundActionsStart = new DateTimePicker();
			this.tabScheduledProcesses = new TabPage();
			this.btnScheduledSaveToCsv = new Button();
			this.panel4 = new Panel();
			this.btnProcessRunNow = new Button();
			this.panel1 = new Panel();
			this.btnRefreshProcessList = new Button();
			this.panel26 = new Panel();
			this.dgvScheduledProcesses = new DataGridView();
			this.tabDashboardAlerts = new TabPage();
			this.btnAlertsSaveToCsv = new Button();
			this.panel35 = new Panel();
			this.label8 = new Label();
			this.btnDashboardAlertRefresh = new Button();
			this.dtpDashboardAlertEnd = new DateTimePicker();
			this.dtpDashboardAlertStart = new DateTimePicker();
			this.panel41 = new Panel();
			this.dgvDashboardAlerts = new DataGridView();
			this.label15 = new Label();
			this.ctx = new ContextMenuStrip(this.components);
			this.tbcDashboards.SuspendLayout();
			this.tabDashboardStats.SuspendLayout();
			this.pnlVersionCheck.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.pnlStats.SuspendLayout();
			this.pnlStats6.SuspendLayout();
			((ISupportInitialize)this.chtVolume).BeginInit();
			this.pnlStats5.SuspendLayout();
			((ISupportInitialize)this.dgvStats3).BeginInit();
			this.pnlStats4.SuspendLayout();
			((ISupportInitialize)this.dgvStats5).BeginInit();
			this.pnlStats3.SuspendLayout();
			((ISupportInitialize)this.dgvStats4).BeginInit();
			this.pnlStats1.SuspendLayout();
			((ISupportInitialize)this.dgvStats1).BeginInit();
			this.pnlStats2.SuspendLayout();
			((ISupportInitialize)this.dgvStats2).BeginInit();
			this.pnlDashboardRefresh.SuspendLayout();
			this.tabDashboardInbound.SuspendLayout();
			this.panel27.SuspendLayout();
			this.panel39.SuspendLayout();
			((ISupportInitialize)this.dgvDashboardInbound).BeginInit();
			this.tabDashboardInboundActions.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel31.SuspendLayout();
			this.panel37.SuspendLayout();
			((ISupportInitialize)this.dgvDashboardInboundActions).BeginInit();
			this.tabDashboardParseExecute.SuspendLayout();
			this.panel32.SuspendLayout();
			this.panel33.SuspendLayout();
			((ISupportInitialize)this.dgvDashboardParse).BeginInit();
			this.tabDashboardOutbound.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel29.SuspendLayout();
			this.panel38.SuspendLayout();
			((ISupportInitialize)this.dgvDashboardOutbound).BeginInit();
			this.tabOutboundActions.SuspendLayout();
			this.panel6.SuspendLayout();
			((ISupportInitialize)this.dgvOutboundActions).BeginInit();
			this.panel5.SuspendLayout();
			this.tabScheduledProcesses.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel26.SuspendLayout();
			((ISupportInitialize)this.dgvScheduledProcesses).BeginInit();
			this.tabDashboardAlerts.SuspendLayout();
			this.panel35.SuspendLayout();
			this.panel41.SuspendLayout();
			((ISupportInitialize)this.dgvDashboardAlerts).BeginInit();
			this.SuspendLayout();
			// 
			// tbcDashboards
			// 
			this.tbcDashboards.Controls.Add(this.tabDashboardStats);
			this.tbcDashboards.Controls.Add(this.tabDashboardInbound);
			this.tbcDashboards.Controls.Add(this.tabDashboardInboundActions);
			this.tbcDashboards.Controls.Add(this.tabDashboardParseExecute);
			this.tbcDashboards.Controls.Add(this.tabDashboardOutbound);
			this.tbcDashboards.Controls.Add(this.tabOutboundActions);
			this.tbcDashboards.Controls.Add(this.tabScheduledProcesses);
			this.tbcDashboards.Controls.Add(this.tabDashboardAlerts);
			this.tbcDashboards.Dock = DockStyle.Fill;
			this.tbcDashboards.Location = new Point(0, 0);
			this.tbcDashboards.Name = "tbcDashboards";
			this.tbcDashboards.Padding = new Point(10, 6);
			this.tbcDashboards.SelectedIndex = 0;
			this.tbcDashboards.Size = new Size(1308, 702);
			this.tbcDashboards.TabIndex = 0;
			// 
			// tabDashboardStats
			// 
			this.tabDashboardStats.BackColor = Color.WhiteSmoke;
			this.tabDashboardStats.BorderStyle = BorderStyle.Fixed3D;
			this.tabDashboardStats.Controls.Add(this.pnlVersionCheck);
			this.tabDashboardStats.Controls.Add(this.pictureBox1);
			this.tabDashboardStats.Controls.Add(this.lblDashboardStatsLastRefreshed);
			this.tabDashboardStats.Controls.Add(this.pnlStats);
			this.tabDashboardStats.Controls.Add(this.pnlDashboardRefresh);
			this.tabDashboardStats.Location = new Point(4, 28);
			this.tabDashboardStats.Name = "tabDashboardStats";
			this.tabDashboardStats.Size = new Size(1300, 670);
			this.tabDashboardStats.TabIndex = 4;
			this.tabDashboardStats.Text = "Dashboard";
			// 
			// pnlVersionCheck
			// 
			this.pnlVersionCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pnlVersionCheck.BackColor = Color.White;
			this.pnlVersionCheck.BorderStyle = BorderStyle.Fixed3D;
			this.pnlVersionCheck.Controls.Add(this.lblDbUpgradeVersion);
			this.pnlVersionCheck.Controls.Add(this.lblAppUpgradeVersion);
			this.pnlVersionCheck.Controls.Add(this.btnVersionUpgrade);
			this.pnlVersionCheck.Controls.Add(this.lblDbVersion);
			this.pnlVersionCheck.Controls.Add(this.lblAppVersion);
			this.pnlVersionCheck.Controls.Add(this.label3666);
			this.pnlVersionCheck.Location = new Point(965, -2);
			this.pnlVersionCheck.Name = "pnlVersionCheck";
			this.pnlVersionCheck.Size = new Size(325, 80);
			this.pnlVersionCheck.TabIndex = 19;
			// 
			// lblDbUpgradeVersion
			// 
			this.lblDbUpgradeVersion.AutoSize = true;
			this.lblDbUpgradeVersion.Location = new Point(179, 36);
			this.lblDbUpgradeVersion.Name = "lblDbUpgradeVersion";
			this.lblDbUpgradeVersion.Size = new Size(143, 13);
			this.lblDbUpgradeVersion.TabIndex = 27;
			this.lblDbUpgradeVersion.Text = "Upgrade Version: 2088.8888";
			// 
			// lblAppUpgradeVersion
			// 
			this.lblAppUpgradeVersion.AutoSize = true;
			this.lblAppUpgradeVersion.Location = new Point(25, 36);
			this.lblAppUpgradeVersion.Name = "lblAppUpgradeVersion";
			this.lblAppUpgradeVersion.Size = new Size(143, 13);
			this.lblAppUpgradeVersion.TabIndex = 28;
			this.lblAppUpgradeVersion.Text = "Upgrade Version: 2088.8888";
			// 
			// btnVersionUpgrade
			// 
			this.btnVersionUpgrade.Location = new Point(90, 52);
			this.btnVersionUpgrade.Name = "btnVersionUpgrade";
			this.btnVersionUpgrade.Size = new Size(148, 23);
			this.btnVersionUpgrade.TabIndex = 27;
			this.btnVersionUpgrade.Text = "Upgrade Available";
			this.btnVersionUpgrade.UseVisualStyleBackColor = true;
			this.btnVersionUpgrade.Visible = false;
			this.btnVersionUpgrade.Click += new EventHandler(this.btnVersionUpgrade_Click);
			// 
			// lblDbVersion
			// 
			this.lblDbVersion.AutoSize = true;
			this.lblDbVersion.Location = new Point(174, 19);
			this.lblDbVersion.Name = "lblDbVersion";
			this.lblDbVersion.Size = new Size(148, 13);
			this.lblDbVersion.TabIndex = 26;
			this.lblDbVersion.Text = "Database Version: 2088.8888";
			// 
			// lblAppVersion
			// 
			this.lblAppVersion.AutoSize = true;
			this.lblAppVersion.Location = new Point(14, 19);
			this.lblAppVersion.Name = "lblAppVersion";
			this.lblAppVersion.Size = new Size(154, 13);
			this.lblAppVersion.TabIndex = 12;
			this.lblAppVersion.Text = "Application Version: 2088.8888";
			// 
			// label3666
			// 
			this.label3666.AutoSize = true;
			this.label3666.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label3666.Location = new Point(3, 5);
			this.label3666.Name = "label3666";
			this.label3666.Size = new Size(116, 13);
			this.label3666.TabIndex = 25;
			this.label3666.Text = "Version Information";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
			this.pictureBox1.Enabled = false;
			this.pictureBox1.Location = new Point(10, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(473, 67);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// lblDashboardStatsLastRefreshed
			// 
			this.lblDashboardStatsLastRefreshed.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.lblDashboardStatsLastRefreshed.AutoSize = true;
			this.lblDashboardStatsLastRefreshed.Location = new Point(1106, 650);
			this.lblDashboardStatsLastRefreshed.Name = "lblDashboardStatsLastRefreshed";
			this.lblDashboardStatsLastRefreshed.Size = new Size(165, 13);
			this.lblDashboardStatsLastRefreshed.TabIndex = 4;
			this.lblDashboardStatsLastRefreshed.Text = "Last refreshed: 00/00/00 00:00 tt";
			// 
			// pnlStats
			// 
			this.pnlStats.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlStats.BackColor = Color.WhiteSmoke;
			this.pnlStats.Controls.Add(this.pnlStats6);
			this.pnlStats.Controls.Add(this.pnlStats5);
			this.pnlStats.Controls.Add(this.pnlStats4);
			this.pnlStats.Controls.Add(this.pnlStats3);
			this.pnlStats.Controls.Add(this.pnlStats1);
			this.pnlStats.Controls.Add(this.pnlStats2);
			this.pnlStats.Location = new Point(10, 75);
			this.pnlStats.Name = "pnlStats";
			this.pnlStats.Size = new Size(1280, 570);
			this.pnlStats.TabIndex = 5;
			this.pnlStats.Resize += new EventHandler(this.pnlStats_Resize);
			// 
			// pnlStats6
			// 
			this.pnlStats6.BackColor = Color.Transparent;
			this.pnlStats6.Controls.Add(this.label1);
			this.pnlStats6.Controls.Add(this.panel36);
			this.pnlStats6.Controls.Add(this.chtVolume);
			this.pnlStats6.Location = new Point(867, 295);
			this.pnlStats6.Name = "pnlStats6";
			this.pnlStats6.Size = new Size(413, 275);
			this.pnlStats6.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label1.Location = new Point(5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(177, 24);
			this.label1.TabIndex = 4;
			this.label1.Text = "Volume Per Hour";
			// 
			// panel36
			// 
			this.panel36.Location = new Point(630, 0);
			this.panel36.Name = "panel36";
			this.panel36.Size = new Size(630, 250);
			this.panel36.TabIndex = 2;
			// 
			// chtVolume
			// 
			this.chtVolume.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.chtVolume.BorderlineWidth = 0;
			chartArea1.Name = "ChartArea1";
			this.chtVolume.ChartAreas.Add(chartArea1);
			legend1.Name = "Legend1";
			this.chtVolume.Legends.Add(legend1);
			this.chtVolume.Location = new Point(0, 30);
			this.chtVolume.Name = "chtVolume";
			series1.ChartArea = "ChartArea1";
			series1.ChartType = SeriesChartType.Line;
			series1.Color = Color.Red;
			series1.Legend = "Legend1";
			series1.Name = "Outbound Faxes";
			series2.ChartArea = "ChartArea1";
			series2.ChartType = SeriesChartType.Line;
			series2.Color = Color.DodgerBlue;
			series2.Legend = "Legend1";
			series2.Name = "Inbound Faxes";
			this.chtVolume.Series.Add(series1);
			this.chtVolume.Series.Add(series2);
			this.chtVolume.Size = new Size(413, 245);
			this.chtVolume.TabIndex = 5;
			this.chtVolume.Text = "Page Volume Over Time";
			title1.Name = "Fax Volumes";
			this.chtVolume.Titles.Add(title1);
			// 
			// pnlStats5
			// 
			this.pnlStats5.BackColor = Color.Transparent;
			this.pnlStats5.Controls.Add(this.dgvStats3);
			this.pnlStats5.Controls.Add(this.label31);
			this.pnlStats5.Location = new Point(867, 0);
			this.pnlStats5.Name = "pnlStats5";
			this.pnlStats5.Size = new Size(413, 275);
			this.pnlStats5.TabIndex = 3;
			// 
			// dgvStats3
			// 
			this.dgvStats3.AllowUserToAddRows = false;
			this.dgvStats3.AllowUserToDeleteRows = false;
			this.dgvStats3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvStats3.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvStats3.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvStats3.BackgroundColor = Color.White;
			this.dgvStats3.BorderStyle = BorderStyle.None;
			this.dgvStats3.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			this.dgvStats3.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Window;
			dataGridViewCellStyle1.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			this.dgvStats3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvStats3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dgvStats3.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvStats3.EnableHeadersVisualStyles = false;
			this.dgvStats3.Location = new Point(0, 30);
			this.dgvStats3.Name = "dgvStats3";
			this.dgvStats3.ReadOnly = true;
			this.dgvStats3.RowHeadersVisible = false;
			this.dgvStats3.Size = new Size(413, 245);
			this.dgvStats3.TabIndex = 1;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label31.Location = new Point(5, 0);
			this.label31.Name = "label31";
			this.label31.Size = new Size(175, 24);
			this.label31.TabIndex = 2;
			this.label31.Text = "Workflow Status";
			// 
			// pnlStats4
			// 
			this.pnlStats4.BackColor = Color.Transparent;
			this.pnlStats4.Controls.Add(this.label32);
			this.pnlStats4.Controls.Add(this.dgvStats5);
			this.pnlStats4.Controls.Add(this.panel28);
			this.pnlStats4.Location = new Point(433, 295);
			this.pnlStats4.Name = "pnlStats4";
			this.pnlStats4.Size = new Size(413, 275);
			this.pnlStats4.TabIndex = 4;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label32.Location = new Point(5, 0);
			this.label32.Name = "label32";
			this.label32.Size = new Size(324, 24);
			this.label32.TabIndex = 3;
			this.label32.Text = "Outbound Transmission Status";
			// 
			// dgvStats5
			// 
			this.dgvStats5.AllowUserToAddRows = false;
			this.dgvStats5.AllowUserToDeleteRows = false;
			this.dgvStats5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvStats5.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvStats5.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvStats5.BackgroundColor = Color.White;
			this.dgvStats5.BorderStyle = BorderStyle.None;
			this.dgvStats5.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			this.dgvStats5.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Window;
			dataGridViewCellStyle3.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.dgvStats5.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvStats5.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = SystemColors.Window;
			dataGridViewCellStyle4.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
			this.dgvStats5.DefaultCellStyle = dataGridViewCellStyle4;
			this.dgvStats5.Location = new Point(0, 30);
			this.dgvStats5.Name = "dgvStats5";
			this.dgvStats5.ReadOnly = true;
			this.dgvStats5.RowHeadersVisible = false;
			this.dgvStats5.Size = new Size(413, 245);
			this.dgvStats5.TabIndex = 3;
			// 
			// panel28
			// 
			this.panel28.Location = new Point(630, 0);
			this.panel28.Name = "panel28";
			this.panel28.Size = new Size(630, 250);
			this.panel28.TabIndex = 2;
			// 
			// pnlStats3
			// 
			this.pnlStats3.BackColor = Color.Transparent;
			this.pnlStats3.Controls.Add(this.dgvStats4);
			this.pnlStats3.Controls.Add(this.label35);
			this.pnlStats3.Controls.Add(this.panel34);
			this.pnlStats3.Location = new Point(0, 295);
			this.pnlStats3.Name = "pnlStats3";
			this.pnlStats3.Size = new Size(413, 275);
			this.pnlStats3.TabIndex = 3;
			// 
			// dgvStats4
			// 
			this.dgvStats4.AllowUserToAddRows = false;
			this.dgvStats4.AllowUserToDeleteRows = false;
			this.dgvStats4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvStats4.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvStats4.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvStats4.BackgroundColor = Color.White;
			this.dgvStats4.BorderStyle = BorderStyle.None;
			this.dgvStats4.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			this.dgvStats4.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = SystemColors.Window;
			dataGridViewCellStyle5.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
			this.dgvStats4.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dgvStats4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = SystemColors.Window;
			dataGridViewCellStyle6.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
			this.dgvStats4.DefaultCellStyle = dataGridViewCellStyle6;
			this.dgvStats4.Location = new Point(0, 30);
			this.dgvStats4.Name = "dgvStats4";
			this.dgvStats4.ReadOnly = true;
			this.dgvStats4.RowHeadersVisible = false;
			this.dgvStats4.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.dgvStats4.Size = new Size(413, 245);
			this.dgvStats4.TabIndex = 2;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label35.Location = new Point(5, 0);
			this.label35.Name = "label35";
			this.label35.Size = new Size(297, 24);
			this.label35.TabIndex = 4;
			this.label35.Text = "Drop Folder Counts (Instant)";
			// 
			// panel34
			// 
			this.panel34.Location = new Point(630, 0);
			this.panel34.Name = "panel34";
			this.panel34.Size = new Size(630, 250);
			this.panel34.TabIndex = 2;
			// 
			// pnlStats1
			// 
			this.pnlStats1.BackColor = Color.Transparent;
			this.pnlStats1.Controls.Add(this.dgvStats1);
			this.pnlStats1.Controls.Add(this.label37);
			this.pnlStats1.Location = new Point(0, 0);
			this.pnlStats1.Name = "pnlStats1";
			this.pnlStats1.Size = new Size(413, 275);
			this.pnlStats1.TabIndex = 2;
			// 
			// dgvStats1
			// 
			this.dgvStats1.AllowUserToAddRows = false;
			this.dgvStats1.AllowUserToDeleteRows = false;
			this.dgvStats1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvStats1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvStats1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvStats1.BackgroundColor = Color.White;
			this.dgvStats1.BorderStyle = BorderStyle.None;
			this.dgvStats1.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			this.dgvStats1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = SystemColors.Window;
			dataGridViewCellStyle7.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
			this.dgvStats1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.dgvStats1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = SystemColors.Window;
			dataGridViewCellStyle8.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
			this.dgvStats1.DefaultCellStyle = dataGridViewCellStyle8;
			this.dgvStats1.EnableHeadersVisualStyles = false;
			this.dgvStats1.Location = new Point(0, 30);
			this.dgvStats1.Name = "dgvStats1";
			this.dgvStats1.ReadOnly = true;
			this.dgvStats1.RowHeadersVisible = false;
			this.dgvStats1.Size = new Size(413, 245);
			this.dgvStats1.TabIndex = 0;
			this.dgvStats1.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvStats1_DataBindingComplete);
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label37.Location = new Point(5, 0);
			this.label37.Name = "label37";
			this.label37.Size = new Size(138, 24);
			this.label37.TabIndex = 2;
			this.label37.Text = "Connections";
			// 
			// pnlStats2
			// 
			this.pnlStats2.BackColor = Color.Transparent;
			this.pnlStats2.Controls.Add(this.dgvStats2);
			this.pnlStats2.Controls.Add(this.lblStats1);
			this.pnlStats2.Location = new Point(433, 0);
			this.pnlStats2.Name = "pnlStats2";
			this.pnlStats2.Size = new Size(413, 275);
			this.pnlStats2.TabIndex = 1;
			// 
			// dgvStats2
			// 
			this.dgvStats2.AllowUserToAddRows = false;
			this.dgvStats2.AllowUserToDeleteRows = false;
			this.dgvStats2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvStats2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvStats2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvStats2.BackgroundColor = Color.White;
			this.dgvStats2.BorderStyle = BorderStyle.None;
			this.dgvStats2.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			this.dgvStats2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = SystemColors.Window;
			dataGridViewCellStyle9.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
			this.dgvStats2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.dgvStats2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = SystemColors.Window;
			dataGridViewCellStyle10.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle10.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = DataGridViewTriState.False;
			this.dgvStats2.DefaultCellStyle = dataGridViewCellStyle10;
			this.dgvStats2.EnableHeadersVisualStyles = false;
			this.dgvStats2.Location = new Point(0, 30);
			this.dgvStats2.Name = "dgvStats2";
			this.dgvStats2.ReadOnly = true;
			this.dgvStats2.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.dgvStats2.RowHeadersVisible = false;
			this.dgvStats2.Size = new Size(413, 245);
			this.dgvStats2.TabIndex = 1;
			// 
			// lblStats1
			// 
			this.lblStats1.AutoSize = true;
			this.lblStats1.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblStats1.Location = new Point(5, 0);
			this.lblStats1.Name = "lblStats1";
			this.lblStats1.Size = new Size(83, 24);
			this.lblStats1.TabIndex = 1;
			this.lblStats1.Text = "Volume";
			// 
			// pnlDashboardRefresh
			// 
			this.pnlDashboardRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pnlDashboardRefresh.BackColor = Color.Transparent;
			this.pnlDashboardRefresh.Controls.Add(this.label14);
			this.pnlDashboardRefresh.Controls.Add(this.label34);
			this.pnlDashboardRefresh.Controls.Add(this.label33);
			this.pnlDashboardRefresh.Controls.Add(this.txtDashboardStatsLastHours);
			this.pnlDashboardRefresh.Controls.Add(this.btnDashboardStatsRefresh);
			this.pnlDashboardRefresh.Location = new Point(762, 3);
			this.pnlDashboardRefresh.Name = "pnlDashboardRefresh";
			this.pnlDashboardRefresh.Size = new Size(197, 44);
			this.pnlDashboardRefresh.TabIndex = 4;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new Point(4, 13);
			this.label14.Name = "label14";
			this.label14.Size = new Size(34, 13);
			this.label14.TabIndex = 4;
			this.label14.Text = "Show";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new Point(75, 13);
			this.label34.Name = "label34";
			this.label34.Size = new Size(33, 13);
			this.label34.TabIndex = 3;
			this.label34.Text = "hours";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new Point(4, 13);
			this.label33.Name = "label33";
			this.label33.Size = new Size(0, 13);
			this.label33.TabIndex = 2;
			// 
			// txtDashboardStatsLastHours
			// 
			this.txtDashboardStatsLastHours.Location = new Point(40, 10);
			this.txtDashboardStatsLastHours.Name = "txtDashboardStatsLastHours";
			this.txtDashboardStatsLastHours.Size = new Size(32, 20);
			this.txtDashboardStatsLastHours.TabIndex = 0;
			this.txtDashboardStatsLastHours.Text = "4";
			this.txtDashboardStatsLastHours.KeyPress += new KeyPressEventHandler(this.txtDashboardStatsLastHours_KeyPress);
			// 
			// btnDashboardStatsRefresh
			// 
			this.btnDashboardStatsRefresh.Location = new Point(114, 3);
			this.btnDashboardStatsRefresh.Name = "btnDashboardStatsRefresh";
			this.btnDashboardStatsRefresh.Size = new Size(75, 32);
			this.btnDashboardStatsRefresh.TabIndex = 1;
			this.btnDashboardStatsRefresh.Text = "Refresh";
			this.btnDashboardStatsRefresh.UseVisualStyleBackColor = true;
			this.btnDashboardStatsRefresh.Click += new EventHandler(this.btnDashboardStatsRefresh_Click);
			// 
			// tabDashboardInbound
			// 
			this.tabDashboardInbound.BackColor = Color.WhiteSmoke;
			this.tabDashboardInbound.BorderStyle = BorderStyle.Fixed3D;
			this.tabDashboardInbound.Controls.Add(this.btnInboundSaveToCsv);
			this.tabDashboardInbound.Controls.Add(this.panel27);
			this.tabDashboardInbound.Controls.Add(this.panel39);
			this.tabDashboardInbound.Location = new Point(4, 28);
			this.tabDashboardInbound.Name = "tabDashboardInbound";
			this.tabDashboardInbound.Padding = new Padding(3);
			this.tabDashboardInbound.Size = new Size(1300, 670);
			this.tabDashboardInbound.TabIndex = 0;
			this.tabDashboardInbound.Text = "Inbound Faxes";
			// 
			// btnInboundSaveToCsv
			// 
			this.btnInboundSaveToCsv.Location = new Point(1184, 11);
			this.btnInboundSaveToCsv.Name = "btnInboundSaveToCsv";
			this.btnInboundSaveToCsv.Size = new Size(104, 32);
			this.btnInboundSaveToCsv.TabIndex = 27;
			this.btnInboundSaveToCsv.Text = "Save To CSV";
			this.btnInboundSaveToCsv.UseVisualStyleBackColor = true;
			this.btnInboundSaveToCsv.Click += new EventHandler(this.btnInboundSaveToCsv_Click);
			// 
			// panel27
			// 
			this.panel27.BackColor = Color.White;
			this.panel27.BorderStyle = BorderStyle.Fixed3D;
			this.panel27.Controls.Add(this.cmbInboundFaxDownloadStatusFilter);
			this.panel27.Controls.Add(this.label13);
			this.panel27.Controls.Add(this.label3);
			this.panel27.Controls.Add(this.txtInboundFilterFaxNumber);
			this.panel27.Controls.Add(this.label2);
			this.panel27.Controls.Add(this.btnDashboardInboundFaxesRefresh);
			this.panel27.Controls.Add(this.dtpDashboardInboundFaxesEnd);
			this.panel27.Controls.Add(this.dtpDashboardInboundFaxesStart);
			this.panel27.Location = new Point(6, 4);
			this.panel27.Name = "panel27";
			this.panel27.Size = new Size(974, 44);
			this.panel27.TabIndex = 6;
			// 
			// cmbInboundFaxDownloadStatusFilter
			// 
			this.cmbInboundFaxDownloadStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbInboundFaxDownloadStatusFilter.FormattingEnabled = true;
			this.cmbInboundFaxDownloadStatusFilter.Location = new Point(779, 10);
			this.cmbInboundFaxDownloadStatusFilter.Name = "cmbInboundFaxDownloadStatusFilter";
			this.cmbInboundFaxDownloadStatusFilter.Size = new Size(102, 21);
			this.cmbInboundFaxDownloadStatusFilter.TabIndex = 26;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new Point(657, 13);
			this.label13.Name = "label13";
			this.label13.Size = new Size(123, 13);
			this.label13.TabIndex = 25;
			this.label13.Text = "Image Download Status:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(358, 13);
			this.label3.Name = "label3";
			this.label3.Size = new Size(183, 13);
			this.label3.TabIndex = 20;
			this.label3.Text = "Inbound Fax Number (% for wildcard):";
			// 
			// txtInboundFilterFaxNumber
			// 
			this.txtInboundFilterFaxNumber.Location = new Point(541, 10);
			this.txtInboundFilterFaxNumber.Name = "txtInboundFilterFaxNumber";
			this.txtInboundFilterFaxNumber.Size = new Size(100, 20);
			this.txtInboundFilterFaxNumber.TabIndex = 19;
			this.txtInboundFilterFaxNumber.KeyPress += new KeyPressEventHandler(this.txtInboundFilterFaxNumber_KeyPress);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(166, 13);
			this.label2.Name = "label2";
			this.label2.Size = new Size(20, 13);
			this.label2.TabIndex = 18;
			this.label2.Text = "To";
			// 
			// btnDashboardInboundFaxesRefresh
			// 
			this.btnDashboardInboundFaxesRefresh.Location = new Point(887, 5);
			this.btnDashboardInboundFaxesRefresh.Name = "btnDashboardInboundFaxesRefresh";
			this.btnDashboardInboundFaxesRefresh.Size = new Size(75, 32);
			this.btnDashboardInboundFaxesRefresh.TabIndex = 0;
			this.btnDashboardInboundFaxesRefresh.Text = "Refresh";
			this.btnDashboardInboundFaxesRefresh.UseVisualStyleBackColor = true;
			this.btnDashboardInboundFaxesRefresh.Click += new EventHandler(this.btnDashboardInboundFaxesRefresh_Click);
			// 
			// dtpDashboardInboundFaxesEnd
			// 
			this.dtpDashboardInboundFaxesEnd.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardInboundFaxesEnd.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardInboundFaxesEnd.Location = new Point(192, 9);
			this.dtpDashboardInboundFaxesEnd.Name = "dtpDashboardInboundFaxesEnd";
			this.dtpDashboardInboundFaxesEnd.Size = new Size(157, 20);
			this.dtpDashboardInboundFaxesEnd.TabIndex = 17;
			// 
			// dtpDashboardInboundFaxesStart
			// 
			this.dtpDashboardInboundFaxesStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardInboundFaxesStart.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardInboundFaxesStart.Location = new Point(5, 9);
			this.dtpDashboardInboundFaxesStart.Name = "dtpDashboardInboundFaxesStart";
			this.dtpDashboardInboundFaxesStart.Size = new Size(157, 20);
			this.dtpDashboardInboundFaxesStart.TabIndex = 16;
			// 
			// panel39
			// 
			this.panel39.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel39.BackColor = Color.White;
			this.panel39.BorderStyle = BorderStyle.Fixed3D;
			this.panel39.Controls.Add(this.dgvDashboardInbound);
			this.panel39.Location = new Point(6, 52);
			this.panel39.Name = "panel39";
			this.panel39.Size = new Size(1284, 604);
			this.panel39.TabIndex = 5;
			// 
			// dgvDashboardInbound
			// 
			this.dgvDashboardInbound.AllowUserToAddRows = false;
			this.dgvDashboardInbound.AllowUserToDeleteRows = false;
			this.dgvDashboardInbound.AllowUserToOrderColumns = true;
			this.dgvDashboardInbound.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvDashboardInbound.BackgroundColor = Color.WhiteSmoke;
			this.dgvDashboardInbound.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDashboardInbound.Dock = DockStyle.Fill;
			this.dgvDashboardInbound.Location = new Point(0, 0);
			this.dgvDashboardInbound.Name = "dgvDashboardInbound";
			this.dgvDashboardInbound.ReadOnly = true;
			this.dgvDashboardInbound.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDashboardInbound.Size = new Size(1280, 600);
			this.dgvDashboardInbound.TabIndex = 0;
			this.dgvDashboardInbound.MouseClick += new MouseEventHandler(this.dgvDashboardInbound_MouseClick);
			// 
			// tabDashboardInboundActions
			// 
			this.tabDashboardInboundActions.BackColor = Color.WhiteSmoke;
			this.tabDashboardInboundActions.BorderStyle = BorderStyle.Fixed3D;
			this.tabDashboardInboundActions.Controls.Add(this.btnInboundActionSaveToCsv);
			this.tabDashboardInboundActions.Controls.Add(this.panel2);
			this.tabDashboardInboundActions.Controls.Add(this.panel31);
			this.tabDashboardInboundActions.Controls.Add(this.panel37);
			this.tabDashboardInboundActions.Location = new Point(4, 28);
			this.tabDashboardInboundActions.Name = "tabDashboardInboundActions";
			this.tabDashboardInboundActions.Size = new Size(1300, 670);
			this.tabDashboardInboundActions.TabIndex = 7;
			this.tabDashboardInboundActions.Text = "Inbound Actions";
			// 
			// btnInboundActionSaveToCsv
			// 
			this.btnInboundActionSaveToCsv.Location = new Point(1184, 11);
			this.btnInboundActionSaveToCsv.Name = "btnInboundActionSaveToCsv";
			this.btnInboundActionSaveToCsv.Size = new Size(104, 32);
			this.btnInboundActionSaveToCsv.TabIndex = 28;
			this.btnInboundActionSaveToCsv.Text = "Save To CSV";
			this.btnInboundActionSaveToCsv.UseVisualStyleBackColor = true;
			this.btnInboundActionSaveToCsv.Click += new EventHandler(this.btnInboundActionSaveToCsv_Click);
			// 
			// panel2
			// 
			this.panel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.panel2.BackColor = Color.White;
			this.panel2.BorderStyle = BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.btnInboundActionsResubmit);
			this.panel2.Location = new Point(6, 616);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(86, 44);
			this.panel2.TabIndex = 7;
			// 
			// btnInboundActionsResubmit
			// 
			this.btnInboundActionsResubmit.Location = new Point(3, 5);
			this.btnInboundActionsResubmit.Name = "btnInboundActionsResubmit";
			this.btnInboundActionsResubmit.Size = new Size(75, 32);
			this.btnInboundActionsResubmit.TabIndex = 23;
			this.btnInboundActionsResubmit.Text = "ReSubmit";
			this.btnInboundActionsResubmit.UseVisualStyleBackColor = true;
			this.btnInboundActionsResubmit.Click += new EventHandler(this.btnInboundActionsResubmit_Click);
			// 
			// panel31
			// 
			this.panel31.BackColor = Color.White;
			this.panel31.BorderStyle = BorderStyle.Fixed3D;
			this.panel31.Controls.Add(this.cmbInboundActionStatusFilter);
			this.panel31.Controls.Add(this.label10);
			this.panel31.Controls.Add(this.label5);
			this.panel31.Controls.Add(this.label4);
			this.panel31.Controls.Add(this.txtInboundActionsFilterFaxNumber);
			this.panel31.Controls.Add(this.btnDashboardInboundActionsRefresh);
			this.panel31.Controls.Add(this.dtpDashboardInboundActionsEnd);
			this.panel31.Controls.Add(this.dtpDashboardInboundActionsStart);
			this.panel31.Location = new Point(6, 4);
			this.panel31.Name = "panel31";
			this.panel31.Size = new Size(867, 44);
			this.panel31.TabIndex = 6;
			// 
			// cmbInboundActionStatusFilter
			// 
			this.cmbInboundActionStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbInboundActionStatusFilter.FormattingEnabled = true;
			this.cmbInboundActionStatusFilter.Location = new Point(638, 10);
			this.cmbInboundActionStatusFilter.Name = "cmbInboundActionStatusFilter";
			this.cmbInboundActionStatusFilter.Size = new Size(137, 21);
			this.cmbInboundActionStatusFilter.TabIndex = 24;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new Point(592, 13);
			this.label10.Name = "label10";
			this.label10.Size = new Size(40, 13);
			this.label10.TabIndex = 23;
			this.label10.Text = "Status:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(358, 13);
			this.label5.Name = "label5";
			this.label5.Size = new Size(106, 13);
			this.label5.TabIndex = 22;
			this.label5.Text = "10 Digit Fax Number:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(166, 13);
			this.label4.Name = "label4";
			this.label4.Size = new Size(20, 13);
			this.label4.TabIndex = 19;
			this.label4.Text = "To";
			// 
			// txtInboundActionsFilterFaxNumber
			// 
			this.txtInboundActionsFilterFaxNumber.Location = new Point(470, 10);
			this.txtInboundActionsFilterFaxNumber.Name = "txtInboundActionsFilterFaxNumber";
			this.txtInboundActionsFilterFaxNumber.Size = new Size(100, 20);
			this.txtInboundActionsFilterFaxNumber.TabIndex = 21;
			this.txtInboundActionsFilterFaxNumber.KeyPress += new KeyPressEventHandler(this.txtInboundActionsFilterFaxNumber_KeyPress);
			// 
			// btnDashboardInboundActionsRefresh
			// 
			this.btnDashboardInboundActionsRefresh.Location = new Point(781, 5);
			this.btnDashboardInboundActionsRefresh.Name = "btnDashboardInboundActionsRefresh";
			this.btnDashboardInboundActionsRefresh.Size = new Size(75, 32);
			this.btnDashboardInboundActionsRefresh.TabIndex = 0;
			this.btnDashboardInboundActionsRefresh.Text = "Refresh";
			this.btnDashboardInboundActionsRefresh.UseVisualStyleBackColor = true;
			this.btnDashboardInboundActionsRefresh.Click += new EventHandler(this.btnDashboardInboundActionsRefresh_Click);
			// 
			// dtpDashboardInboundActionsEnd
			// 
			this.dtpDashboardInboundActionsEnd.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardInboundActionsEnd.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardInboundActionsEnd.Location = new Point(192, 9);
			this.dtpDashboardInboundActionsEnd.Name = "dtpDashboardInboundActionsEnd";
			this.dtpDashboardInboundActionsEnd.Size = new Size(157, 20);
			this.dtpDashboardInboundActionsEnd.TabIndex = 13;
			// 
			// dtpDashboardInboundActionsStart
			// 
			this.dtpDashboardInboundActionsStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardInboundActionsStart.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardInboundActionsStart.Location = new Point(5, 9);
			this.dtpDashboardInboundActionsStart.Name = "dtpDashboardInboundActionsStart";
			this.dtpDashboardInboundActionsStart.Size = new Size(157, 20);
			this.dtpDashboardInboundActionsStart.TabIndex = 12;
			// 
			// panel37
			// 
			this.panel37.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel37.BackColor = Color.White;
			this.panel37.BorderStyle = BorderStyle.Fixed3D;
			this.panel37.Controls.Add(this.dgvDashboardInboundActions);
			this.panel37.Location = new Point(6, 52);
			this.panel37.Name = "panel37";
			this.panel37.Size = new Size(1284, 559);
			this.panel37.TabIndex = 5;
			// 
			// dgvDashboardInboundActions
			// 
			this.dgvDashboardInboundActions.AllowUserToAddRows = false;
			this.dgvDashboardInboundActions.AllowUserToDeleteRows = false;
			this.dgvDashboardInboundActions.AllowUserToOrderColumns = true;
			this.dgvDashboardInboundActions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvDashboardInboundActions.BackgroundColor = Color.WhiteSmoke;
			this.dgvDashboardInboundActions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDashboardInboundActions.Dock = DockStyle.Fill;
			this.dgvDashboardInboundActions.Location = new Point(0, 0);
			this.dgvDashboardInboundActions.Name = "dgvDashboardInboundActions";
			this.dgvDashboardInboundActions.ReadOnly = true;
			this.dgvDashboardInboundActions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDashboardInboundActions.Size = new Size(1280, 555);
			this.dgvDashboardInboundActions.TabIndex = 0;
			// 
			// tabDashboardParseExecute
			// 
			this.tabDashboardParseExecute.BackColor = Color.WhiteSmoke;
			this.tabDashboardParseExecute.BorderStyle = BorderStyle.Fixed3D;
			this.tabDashboardParseExecute.Controls.Add(this.btnDropFileInfoSaveToCsv);
			this.tabDashboardParseExecute.Controls.Add(this.panel32);
			this.tabDashboardParseExecute.Controls.Add(this.panel33);
			this.tabDashboardParseExecute.Location = new Point(4, 28);
			this.tabDashboardParseExecute.Name = "tabDashboardParseExecute";
			this.tabDashboardParseExecute.Size = new Size(1300, 670);
			this.tabDashboardParseExecute.TabIndex = 2;
			this.tabDashboardParseExecute.Text = "Parse/Execute";
			// 
			// btnDropFileInfoSaveToCsv
			// 
			this.btnDropFileInfoSaveToCsv.Location = new Point(1184, 11);
			this.btnDropFileInfoSaveToCsv.Name = "btnDropFileInfoSaveToCsv";
			this.btnDropFileInfoSaveToCsv.Size = new Size(104, 32);
			this.btnDropFileInfoSaveToCsv.TabIndex = 29;
			this.btnDropFileInfoSaveToCsv.Text = "Save To CSV";
			this.btnDropFileInfoSaveToCsv.UseVisualStyleBackColor = true;
			this.btnDropFileInfoSaveToCsv.Click += new EventHandler(this.btnDropFileInfoSaveToCsv_Click);
			// 
			// panel32
			// 
			this.panel32.BackColor = Color.White;
			this.panel32.BorderStyle = BorderStyle.Fixed3D;
			this.panel32.Controls.Add(this.cmbDropFileInfoStatusFilter);
			this.panel32.Controls.Add(this.label11);
			this.panel32.Controls.Add(this.label6);
			this.panel32.Controls.Add(this.btnDashboardParseRefresh);
			this.panel32.Controls.Add(this.dtpDashboardParseEnd);
			this.panel32.Controls.Add(this.dtpDashboardParseStart);
			this.panel32.Location = new Point(6, 4);
			this.panel32.Name = "panel32";
			this.panel32.Size = new Size(653, 44);
			this.panel32.TabIndex = 3;
			// 
			// cmbDropFileInfoStatusFilter
			// 
			this.cmbDropFileInfoStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDropFileInfoStatusFilter.FormattingEnabled = true;
			this.cmbDropFileInfoStatusFilter.Location = new Point(406, 9);
			this.cmbDropFileInfoStatusFilter.Name = "cmbDropFileInfoStatusFilter";
			this.cmbDropFileInfoStatusFilter.Size = new Size(137, 21);
			this.cmbDropFileInfoStatusFilter.TabIndex = 26;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new Point(360, 12);
			this.label11.Name = "label11";
			this.label11.Size = new Size(40, 13);
			this.label11.TabIndex = 25;
			this.label11.Text = "Status:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(166, 13);
			this.label6.Name = "label6";
			this.label6.Size = new Size(20, 13);
			this.label6.TabIndex = 19;
			this.label6.Text = "To";
			// 
			// btnDashboardParseRefresh
			// 
			this.btnDashboardParseRefresh.Location = new Point(563, 3);
			this.btnDashboardParseRefresh.Name = "btnDashboardParseRefresh";
			this.btnDashboardParseRefresh.Size = new Size(75, 32);
			this.btnDashboardParseRefresh.TabIndex = 0;
			this.btnDashboardParseRefresh.Text = "Refresh";
			this.btnDashboardParseRefresh.UseVisualStyleBackColor = true;
			this.btnDashboardParseRefresh.Click += new EventHandler(this.btnDashboardParseRefresh_Click);
			// 
			// dtpDashboardParseEnd
			// 
			this.dtpDashboardParseEnd.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardParseEnd.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardParseEnd.Location = new Point(192, 9);
			this.dtpDashboardParseEnd.Name = "dtpDashboardParseEnd";
			this.dtpDashboardParseEnd.Size = new Size(157, 20);
			this.dtpDashboardParseEnd.TabIndex = 11;
			// 
			// dtpDashboardParseStart
			// 
			this.dtpDashboardParseStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardParseStart.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardParseStart.Location = new Point(5, 9);
			this.dtpDashboardParseStart.Name = "dtpDashboardParseStart";
			this.dtpDashboardParseStart.Size = new Size(157, 20);
			this.dtpDashboardParseStart.TabIndex = 10;
			// 
			// panel33
			// 
			this.panel33.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel33.BackColor = Color.White;
			this.panel33.BorderStyle = BorderStyle.Fixed3D;
			this.panel33.Controls.Add(this.dgvDashboardParse);
			this.panel33.Location = new Point(6, 52);
			this.panel33.Name = "panel33";
			this.panel33.Size = new Size(1284, 610);
			this.panel33.TabIndex = 2;
			// 
			// dgvDashboardParse
			// 
			this.dgvDashboardParse.AllowUserToAddRows = false;
			this.dgvDashboardParse.AllowUserToDeleteRows = false;
			this.dgvDashboardParse.AllowUserToOrderColumns = true;
			this.dgvDashboardParse.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvDashboardParse.BackgroundColor = Color.WhiteSmoke;
			this.dgvDashboardParse.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDashboardParse.Dock = DockStyle.Fill;
			this.dgvDashboardParse.Location = new Point(0, 0);
			this.dgvDashboardParse.Name = "dgvDashboardParse";
			this.dgvDashboardParse.ReadOnly = true;
			this.dgvDashboardParse.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDashboardParse.Size = new Size(1280, 606);
			this.dgvDashboardParse.TabIndex = 0;
			// 
			// tabDashboardOutbound
			// 
			this.tabDashboardOutbound.BackColor = Color.WhiteSmoke;
			this.tabDashboardOutbound.BorderStyle = BorderStyle.Fixed3D;
			this.tabDashboardOutbound.Controls.Add(this.btnOutboundSaveToCsv);
			this.tabDashboardOutbound.Controls.Add(this.panel3);
			this.tabDashboardOutbound.Controls.Add(this.panel29);
			this.tabDashboardOutbound.Controls.Add(this.panel38);
			this.tabDashboardOutbound.Location = new Point(4, 28);
			this.tabDashboardOutbound.Name = "tabDashboardOutbound";
			this.tabDashboardOutbound.Padding = new Padding(3);
			this.tabDashboardOutbound.Size = new Size(1300, 670);
			this.tabDashboardOutbound.TabIndex = 1;
			this.tabDashboardOutbound.Text = "Outbound Faxes";
			// 
			// btnOutboundSaveToCsv
			// 
			this.btnOutboundSaveToCsv.Location = new Point(1159, 9);
			this.btnOutboundSaveToCsv.Name = "btnOutboundSaveToCsv";
			this.btnOutboundSaveToCsv.Size = new Size(104, 32);
			this.btnOutboundSaveToCsv.TabIndex = 30;
			this.btnOutboundSaveToCsv.Text = "Save To CSV";
			this.btnOutboundSaveToCsv.UseVisualStyleBackColor = true;
			this.btnOutboundSaveToCsv.Click += new EventHandler(this.btnOutboundSaveToCsv_Click);
			// 
			// panel3
			// 
			this.panel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.panel3.BackColor = Color.White;
			this.panel3.BorderStyle = BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.btnOutboundNotificationsRecreate);
			this.panel3.Location = new Point(6, 617);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(174, 44);
			this.panel3.TabIndex = 8;
			// 
			// btnOutboundNotificationsRecreate
			// 
			this.btnOutboundNotificationsRecreate.Location = new Point(3, 5);
			this.btnOutboundNotificationsRecreate.Name = "btnOutboundNotificationsRecreate";
			this.btnOutboundNotificationsRecreate.Size = new Size(164, 32);
			this.btnOutboundNotificationsRecreate.TabIndex = 23;
			this.btnOutboundNotificationsRecreate.Text = "ReSubmit Failed Faxes";
			this.btnOutboundNotificationsRecreate.UseVisualStyleBackColor = true;
			this.btnOutboundNotificationsRecreate.Click += new EventHandler(this.btnOutboundNotificationsRecreate_Click);
			// 
			// panel29
			// 
			this.panel29.BackColor = Color.White;
			this.panel29.BorderStyle = BorderStyle.Fixed3D;
			this.panel29.Controls.Add(this.chkOutboundFaxShowOnlyFailed);
			this.panel29.Controls.Add(this.chkHideOutboundSync);
			this.panel29.Controls.Add(this.cmbOutboundApiSubmitStatusFilter);
			this.panel29.Controls.Add(this.label12);
			this.panel29.Controls.Add(this.label9);
			this.panel29.Controls.Add(this.label7);
			this.panel29.Controls.Add(this.btnDashboardOutboundFaxesRefresh);
			this.panel29.Controls.Add(this.txtOutboundFilterFaxNumber);
			this.panel29.Controls.Add(this.dtpDashboardOutboundFaxesEnd);
			this.panel29.Controls.Add(this.dtpDashboardOutboundFaxesStart);
			this.panel29.Location = new Point(6, 4);
			this.panel29.Name = "panel29";
			this.panel29.Size = new Size(1066, 44);
			this.panel29.TabIndex = 6;
			// 
			// chkOutboundFaxShowOnlyFailed
			// 
			this.chkOutboundFaxShowOnlyFailed.AutoSize = true;
			this.chkOutboundFaxShowOnlyFailed.Location = new Point(847, 20);
			this.chkOutboundFaxShowOnlyFailed.Name = "chkOutboundFaxShowOnlyFailed";
			this.chkOutboundFaxShowOnlyFailed.Size = new Size(108, 17);
			this.chkOutboundFaxShowOnlyFailed.TabIndex = 28;
			this.chkOutboundFaxShowOnlyFailed.Text = "Only Show Failed";
			this.chkOutboundFaxShowOnlyFailed.UseVisualStyleBackColor = true;
			// 
			// chkHideOutboundSync
			// 
			this.chkHideOutboundSync.AutoSize = true;
			this.chkHideOutboundSync.Location = new Point(847, 3);
			this.chkHideOutboundSync.Name = "chkHideOutboundSync";
			this.chkHideOutboundSync.Size = new Size(121, 17);
			this.chkHideOutboundSync.TabIndex = 27;
			this.chkHideOutboundSync.Text = "Exclude Cloud Sync";
			this.chkHideOutboundSync.UseVisualStyleBackColor = true;
			// 
			// cmbOutboundApiSubmitStatusFilter
			// 
			this.cmbOutboundApiSubmitStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbOutboundApiSubmitStatusFilter.FormattingEnabled = true;
			this.cmbOutboundApiSubmitStatusFilter.Location = new Point(677, 9);
			this.cmbOutboundApiSubmitStatusFilter.Name = "cmbOutboundApiSubmitStatusFilter";
			this.cmbOutboundApiSubmitStatusFilter.Size = new Size(137, 21);
			this.cmbOutboundApiSubmitStatusFilter.TabIndex = 26;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new Point(576, 13);
			this.label12.Name = "label12";
			this.label12.Size = new Size(95, 13);
			this.label12.TabIndex = 25;
			this.label12.Text = "API Submit Status:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new Point(358, 13);
			this.label9.Name = "label9";
			this.label9.Size = new Size(106, 13);
			this.label9.TabIndex = 22;
			this.label9.Text = "10 Digit Fax Number:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(166, 13);
			this.label7.Name = "label7";
			this.label7.Size = new Size(20, 13);
			this.label7.TabIndex = 19;
			this.label7.Text = "To";
			// 
			// btnDashboardOutboundFaxesRefresh
			// 
			this.btnDashboardOutboundFaxesRefresh.Location = new Point(974, 3);
			this.btnDashboardOutboundFaxesRefresh.Name = "btnDashboardOutboundFaxesRefresh";
			this.btnDashboardOutboundFaxesRefresh.Size = new Size(75, 32);
			this.btnDashboardOutboundFaxesRefresh.TabIndex = 0;
			this.btnDashboardOutboundFaxesRefresh.Text = "Refresh";
			this.btnDashboardOutboundFaxesRefresh.UseVisualStyleBackColor = true;
			this.btnDashboardOutboundFaxesRefresh.Click += new EventHandler(this.btnDashboardOutboundFaxesRefresh_Click);
			// 
			// txtOutboundFilterFaxNumber
			// 
			this.txtOutboundFilterFaxNumber.Location = new Point(470, 10);
			this.txtOutboundFilterFaxNumber.Name = "txtOutboundFilterFaxNumber";
			this.txtOutboundFilterFaxNumber.Size = new Size(100, 20);
			this.txtOutboundFilterFaxNumber.TabIndex = 21;
			this.txtOutboundFilterFaxNumber.KeyPress += new KeyPressEventHandler(this.txtOutboundFilterFaxNumber_KeyPress);
			// 
			// dtpDashboardOutboundFaxesEnd
			// 
			this.dtpDashboardOutboundFaxesEnd.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardOutboundFaxesEnd.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardOutboundFaxesEnd.Location = new Point(192, 9);
			this.dtpDashboardOutboundFaxesEnd.Name = "dtpDashboardOutboundFaxesEnd";
			this.dtpDashboardOutboundFaxesEnd.Size = new Size(157, 20);
			this.dtpDashboardOutboundFaxesEnd.TabIndex = 15;
			// 
			// dtpDashboardOutboundFaxesStart
			// 
			this.dtpDashboardOutboundFaxesStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardOutboundFaxesStart.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardOutboundFaxesStart.Location = new Point(5, 9);
			this.dtpDashboardOutboundFaxesStart.Name = "dtpDashboardOutboundFaxesStart";
			this.dtpDashboardOutboundFaxesStart.Size = new Size(157, 20);
			this.dtpDashboardOutboundFaxesStart.TabIndex = 14;
			// 
			// panel38
			// 
			this.panel38.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel38.BackColor = Color.White;
			this.panel38.BorderStyle = BorderStyle.Fixed3D;
			this.panel38.Controls.Add(this.dgvDashboardOutbound);
			this.panel38.Location = new Point(6, 52);
			this.panel38.Name = "panel38";
			this.panel38.Size = new Size(1259, 559);
			this.panel38.TabIndex = 5;
			// 
			// dgvDashboardOutbound
			// 
			this.dgvDashboardOutbound.AllowUserToAddRows = false;
			this.dgvDashboardOutbound.AllowUserToDeleteRows = false;
			this.dgvDashboardOutbound.AllowUserToOrderColumns = true;
			this.dgvDashboardOutbound.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvDashboardOutbound.BackgroundColor = Color.WhiteSmoke;
			this.dgvDashboardOutbound.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDashboardOutbound.Dock = DockStyle.Fill;
			this.dgvDashboardOutbound.Location = new Point(0, 0);
			this.dgvDashboardOutbound.Name = "dgvDashboardOutbound";
			this.dgvDashboardOutbound.ReadOnly = true;
			this.dgvDashboardOutbound.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDashboardOutbound.Size = new Size(1255, 555);
			this.dgvDashboardOutbound.TabIndex = 0;
			this.dgvDashboardOutbound.MouseClick += new MouseEventHandler(this.dgvDashboardOutbound_MouseClick);
			// 
			// tabOutboundActions
			// 
			this.tabOutboundActions.BackColor = Color.WhiteSmoke;
			this.tabOutboundActions.Controls.Add(this.btnOutboundActionSaveToCsv);
			this.tabOutboundActions.Controls.Add(this.panel6);
			this.tabOutboundActions.Controls.Add(this.dgvOutboundActions);
			this.tabOutboundActions.Controls.Add(this.panel5);
			this.tabOutboundActions.Location = new Point(4, 28);
			this.tabOutboundActions.Name = "tabOutboundActions";
			this.tabOutboundActions.Padding = new Padding(3);
			this.tabOutboundActions.Size = new Size(1300, 670);
			this.tabOutboundActions.TabIndex = 9;
			this.tabOutboundActions.Text = "Outbound Actions";
			// 
			// btnOutboundActionSaveToCsv
			// 
			this.btnOutboundActionSaveToCsv.Location = new Point(1188, 10);
			this.btnOutboundActionSaveToCsv.Name = "btnOutboundActionSaveToCsv";
			this.btnOutboundActionSaveToCsv.Size = new Size(104, 32);
			this.btnOutboundActionSaveToCsv.TabIndex = 29;
			this.btnOutboundActionSaveToCsv.Text = "Save To CSV";
			this.btnOutboundActionSaveToCsv.UseVisualStyleBackColor = true;
			this.btnOutboundActionSaveToCsv.Click += new EventHandler(this.btnOutboundActionSaveToCsv_Click);
			// 
			// panel6
			// 
			this.panel6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.panel6.BackColor = Color.White;
			this.panel6.BorderStyle = BorderStyle.Fixed3D;
			this.panel6.Controls.Add(this.btnOutboundActionResubmit);
			this.panel6.Location = new Point(0, 623);
			this.panel6.Name = "panel6";
			this.panel6.Size = new Size(86, 44);
			this.panel6.TabIndex = 9;
			// 
			// btnOutboundActionResubmit
			// 
			this.btnOutboundActionResubmit.Location = new Point(3, 5);
			this.btnOutboundActionResubmit.Name = "btnOutboundActionResubmit";
			this.btnOutboundActionResubmit.Size = new Size(75, 32);
			this.btnOutboundActionResubmit.TabIndex = 23;
			this.btnOutboundActionResubmit.Text = "ReSubmit";
			this.btnOutboundActionResubmit.UseVisualStyleBackColor = true;
			this.btnOutboundActionResubmit.Click += new EventHandler(this.btnOutboundActionResubmit_Click);
			// 
			// dgvOutboundActions
			// 
			this.dgvOutboundActions.AllowUserToAddRows = false;
			this.dgvOutboundActions.AllowUserToDeleteRows = false;
			this.dgvOutboundActions.AllowUserToOrderColumns = true;
			this.dgvOutboundActions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvOutboundActions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvOutboundActions.BackgroundColor = Color.WhiteSmoke;
			this.dgvOutboundActions.BorderStyle = BorderStyle.Fixed3D;
			this.dgvOutboundActions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvOutboundActions.Location = new Point(0, 53);
			this.dgvOutboundActions.Name = "dgvOutboundActions";
			this.dgvOutboundActions.ReadOnly = true;
			this.dgvOutboundActions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvOutboundActions.Size = new Size(1292, 564);
			this.dgvOutboundActions.TabIndex = 8;
			// 
			// panel5
			// 
			this.panel5.BackColor = Color.White;
			this.panel5.BorderStyle = BorderStyle.Fixed3D;
			this.panel5.Controls.Add(this.cmbOutboundActionType);
			this.panel5.Controls.Add(this.btnOutboundActionClearFilter);
			this.panel5.Controls.Add(this.label17);
			this.panel5.Controls.Add(this.txtOutboundActionSourceDescription);
			this.panel5.Controls.Add(this.btnOutboundActionSelectSource);
			this.panel5.Controls.Add(this.lblOutboundActionSource);
			this.panel5.Controls.Add(this.cmbOutboundActionStatus);
			this.panel5.Controls.Add(this.label16);
			this.panel5.Controls.Add(this.label18);
			this.panel5.Controls.Add(this.btnOutboundActionsRefresh);
			this.panel5.Controls.Add(this.dtpOutboundActionsEnd);
			this.panel5.Controls.Add(this.dtpOutboundActionsStart);
			this.panel5.Location = new Point(0, 3);
			this.panel5.Name = "panel5";
			this.panel5.Size = new Size(1150, 44);
			this.panel5.TabIndex = 7;
			// 
			// cmbOutboundActionType
			// 
			this.cmbOutboundActionType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbOutboundActionType.FormattingEnabled = true;
			this.cmbOutboundActionType.Location = new Point(411, 9);
			this.cmbOutboundActionType.Name = "cmbOutboundActionType";
			this.cmbOutboundActionType.Size = new Size(101, 21);
			this.cmbOutboundActionType.TabIndex = 30;
			this.cmbOutboundActionType.SelectedIndexChanged += new EventHandler(this.cmbOutboundActionType_SelectedIndexChanged);
			// 
			// btnOutboundActionClearFilter
			// 
			this.btnOutboundActionClearFilter.Location = new Point(828, 5);
			this.btnOutboundActionClearFilter.Name = "btnOutboundActionClearFilter";
			this.btnOutboundActionClearFilter.Size = new Size(48, 32);
			this.btnOutboundActionClearFilter.TabIndex = 29;
			this.btnOutboundActionClearFilter.Text = "Clear";
			this.btnOutboundActionClearFilter.UseVisualStyleBackColor = true;
			this.btnOutboundActionClearFilter.Click += new EventHandler(this.btnOutboundActionClearFilter_Click);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new Point(371, 12);
			this.label17.Name = "label17";
			this.label17.Size = new Size(34, 13);
			this.label17.TabIndex = 28;
			this.label17.Text = "Type:";
			// 
			// txtOutboundActionSourceDescription
			// 
			this.txtOutboundActionSourceDescription.Location = new Point(584, 10);
			this.txtOutboundActionSourceDescription.Name = "txtOutboundActionSourceDescription";
			this.txtOutboundActionSourceDescription.ReadOnly = true;
			this.txtOutboundActionSourceDescription.Size = new Size(170, 20);
			this.txtOutboundActionSourceDescription.TabIndex = 26;
			// 
			// btnOutboundActionSelectSource
			// 
			this.btnOutboundActionSelectSource.Location = new Point(760, 5);
			this.btnOutboundActionSelectSource.Name = "btnOutboundActionSelectSource";
			this.btnOutboundActionSelectSource.Size = new Size(62, 32);
			this.btnOutboundActionSelectSource.TabIndex = 27;
			this.btnOutboundActionSelectSource.Text = "Select";
			this.btnOutboundActionSelectSource.UseVisualStyleBackColor = true;
			this.btnOutboundActionSelectSource.Click += new EventHandler(this.btnOutboundActionSelectSource_Click);
			// 
			// lblOutboundActionSource
			// 
			this.lblOutboundActionSource.AutoSize = true;
			this.lblOutboundActionSource.Location = new Point(518, 13);
			this.lblOutboundActionSource.Name = "lblOutboundActionSource";
			this.lblOutboundActionSource.Size = new Size(50, 13);
			this.lblOutboundActionSource.TabIndex = 25;
			this.lblOutboundActionSource.Text = "Fax Line:";
			// 
			// cmbOutboundActionStatus
			// 
			this.cmbOutboundActionStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbOutboundActionStatus.FormattingEnabled = true;
			this.cmbOutboundActionStatus.Location = new Point(984, 8);
			this.cmbOutboundActionStatus.Name = "cmbOutboundActionStatus";
			this.cmbOutboundActionStatus.Size = new Size(75, 21);
			this.cmbOutboundActionStatus.TabIndex = 24;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new Point(938, 11);
			this.label16.Name = "label16";
			this.label16.Size = new Size(40, 13);
			this.label16.TabIndex = 23;
			this.label16.Text = "Status:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new Point(166, 13);
			this.label18.Name = "label18";
			this.label18.Size = new Size(20, 13);
			this.label18.TabIndex = 19;
			this.label18.Text = "To";
			// 
			// btnOutboundActionsRefresh
			// 
			this.btnOutboundActionsRefresh.Location = new Point(1065, 5);
			this.btnOutboundActionsRefresh.Name = "btnOutboundActionsRefresh";
			this.btnOutboundActionsRefresh.Size = new Size(75, 32);
			this.btnOutboundActionsRefresh.TabIndex = 0;
			this.btnOutboundActionsRefresh.Text = "Refresh";
			this.btnOutboundActionsRefresh.UseVisualStyleBackColor = true;
			this.btnOutboundActionsRefresh.Click += new EventHandler(this.btnOutboundActionsRefresh_Click);
			// 
			// dtpOutboundActionsEnd
			// 
			this.dtpOutboundActionsEnd.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpOutboundActionsEnd.Format = DateTimePickerFormat.Custom;
			this.dtpOutboundActionsEnd.Location = new Point(192, 9);
			this.dtpOutboundActionsEnd.Name = "dtpOutboundActionsEnd";
			this.dtpOutboundActionsEnd.Size = new Size(157, 20);
			this.dtpOutboundActionsEnd.TabIndex = 13;
			// 
			// dtpOutboundActionsStart
			// 
			this.dtpOutboundActionsStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpOutboundActionsStart.Format = DateTimePickerFormat.Custom;
			this.dtpOutboundActionsStart.Location = new Point(5, 9);
			this.dtpOutboundActionsStart.Name = "dtpOutboundActionsStart";
			this.dtpOutboundActionsStart.Size = new Size(157, 20);
			this.dtpOutboundActionsStart.TabIndex = 12;
			// 
			// tabScheduledProcesses
			// 
			this.tabScheduledProcesses.BackColor = Color.WhiteSmoke;
			this.tabScheduledProcesses.Controls.Add(this.btnScheduledSaveToCsv);
			this.tabScheduledProcesses.Controls.Add(this.panel4);
			this.tabScheduledProcesses.Controls.Add(this.panel1);
			this.tabScheduledProcesses.Controls.Add(this.panel26);
			this.tabScheduledProcesses.Location = new Point(4, 28);
			this.tabScheduledProcesses.Name = "tabScheduledProcesses";
			this.tabScheduledProcesses.Size = new Size(1300, 670);
			this.tabScheduledProcesses.TabIndex = 8;
			this.tabScheduledProcesses.Text = "Scheduled Processes";
			// 
			// btnScheduledSaveToCsv
			// 
			this.btnScheduledSaveToCsv.Location = new Point(1159, 9);
			this.btnScheduledSaveToCsv.Name = "btnScheduledSaveToCsv";
			this.btnScheduledSaveToCsv.Size = new Size(104, 32);
			this.btnScheduledSaveToCsv.TabIndex = 31;
			this.btnScheduledSaveToCsv.Text = "Save To CSV";
			this.btnScheduledSaveToCsv.UseVisualStyleBackColor = true;
			this.btnScheduledSaveToCsv.Click += new EventHandler(this.btnScheduledSaveToCsv_Click);
			// 
			// panel4
			// 
			this.panel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.panel4.BackColor = Color.White;
			this.panel4.BorderStyle = BorderStyle.Fixed3D;
			this.panel4.Controls.Add(this.btnProcessRunNow);
			this.panel4.Location = new Point(6, 618);
			this.panel4.Name = "panel4";
			this.panel4.Size = new Size(105, 44);
			this.panel4.TabIndex = 9;
			// 
			// btnProcessRunNow
			// 
			this.btnProcessRunNow.Location = new Point(3, 5);
			this.btnProcessRunNow.Name = "btnProcessRunNow";
			this.btnProcessRunNow.Size = new Size(95, 32);
			this.btnProcessRunNow.TabIndex = 23;
			this.btnProcessRunNow.Text = "Run Now";
			this.btnProcessRunNow.UseVisualStyleBackColor = true;
			this.btnProcessRunNow.Click += new EventHandler(this.btnProcessRunNow_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.White;
			this.panel1.BorderStyle = BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.btnRefreshProcessList);
			this.panel1.Location = new Point(8, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(87, 44);
			this.panel1.TabIndex = 7;
			// 
			// btnRefreshProcessList
			// 
			this.btnRefreshProcessList.Location = new Point(3, 3);
			this.btnRefreshProcessList.Name = "btnRefreshProcessList";
			this.btnRefreshProcessList.Size = new Size(75, 32);
			this.btnRefreshProcessList.TabIndex = 0;
			this.btnRefreshProcessList.Text = "Refresh";
			this.btnRefreshProcessList.UseVisualStyleBackColor = true;
			this.btnRefreshProcessList.Click += new EventHandler(this.btnRefreshProcessList_Click);
			// 
			// panel26
			// 
			this.panel26.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel26.BackColor = Color.White;
			this.panel26.BorderStyle = BorderStyle.Fixed3D;
			this.panel26.Controls.Add(this.dgvScheduledProcesses);
			this.panel26.Location = new Point(6, 52);
			this.panel26.Name = "panel26";
			this.panel26.Size = new Size(1259, 560);
			this.panel26.TabIndex = 6;
			// 
			// dgvScheduledProcesses
			// 
			this.dgvScheduledProcesses.AllowUserToAddRows = false;
			this.dgvScheduledProcesses.AllowUserToDeleteRows = false;
			this.dgvScheduledProcesses.AllowUserToOrderColumns = true;
			this.dgvScheduledProcesses.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvScheduledProcesses.BackgroundColor = Color.WhiteSmoke;
			this.dgvScheduledProcesses.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvScheduledProcesses.Dock = DockStyle.Fill;
			this.dgvScheduledProcesses.Location = new Point(0, 0);
			this.dgvScheduledProcesses.Name = "dgvScheduledProcesses";
			this.dgvScheduledProcesses.ReadOnly = true;
			this.dgvScheduledProcesses.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvScheduledProcesses.Size = new Size(1255, 556);
			this.dgvScheduledProcesses.TabIndex = 0;
			// 
			// tabDashboardAlerts
			// 
			this.tabDashboardAlerts.BackColor = Color.WhiteSmoke;
			this.tabDashboardAlerts.BorderStyle = BorderStyle.Fixed3D;
			this.tabDashboardAlerts.Controls.Add(this.btnAlertsSaveToCsv);
			this.tabDashboardAlerts.Controls.Add(this.panel35);
			this.tabDashboardAlerts.Controls.Add(this.panel41);
			this.tabDashboardAlerts.Location = new Point(4, 28);
			this.tabDashboardAlerts.Name = "tabDashboardAlerts";
			this.tabDashboardAlerts.Size = new Size(1300, 670);
			this.tabDashboardAlerts.TabIndex = 6;
			this.tabDashboardAlerts.Text = "Alerts";
			// 
			// btnAlertsSaveToCsv
			// 
			this.btnAlertsSaveToCsv.Location = new Point(1159, 9);
			this.btnAlertsSaveToCsv.Name = "btnAlertsSaveToCsv";
			this.btnAlertsSaveToCsv.Size = new Size(104, 32);
			this.btnAlertsSaveToCsv.TabIndex = 1;
			this.btnAlertsSaveToCsv.Text = "Save To CSV";
			this.btnAlertsSaveToCsv.UseVisualStyleBackColor = true;
			this.btnAlertsSaveToCsv.Click += new EventHandler(this.btnAlertsSaveToCsv_Click);
			// 
			// panel35
			// 
			this.panel35.BackColor = Color.White;
			this.panel35.BorderStyle = BorderStyle.Fixed3D;
			this.panel35.Controls.Add(this.label8);
			this.panel35.Controls.Add(this.btnDashboardAlertRefresh);
			this.panel35.Controls.Add(this.dtpDashboardAlertEnd);
			this.panel35.Controls.Add(this.dtpDashboardAlertStart);
			this.panel35.Location = new Point(6, 4);
			this.panel35.Name = "panel35";
			this.panel35.Size = new Size(442, 44);
			this.panel35.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new Point(166, 13);
			this.label8.Name = "label8";
			this.label8.Size = new Size(20, 13);
			this.label8.TabIndex = 19;
			this.label8.Text = "To";
			// 
			// btnDashboardAlertRefresh
			// 
			this.btnDashboardAlertRefresh.Location = new Point(356, 5);
			this.btnDashboardAlertRefresh.Name = "btnDashboardAlertRefresh";
			this.btnDashboardAlertRefresh.Size = new Size(75, 32);
			this.btnDashboardAlertRefresh.TabIndex = 2;
			this.btnDashboardAlertRefresh.Text = "Refresh";
			this.btnDashboardAlertRefresh.UseVisualStyleBackColor = true;
			this.btnDashboardAlertRefresh.Click += new EventHandler(this.btnDashboardAlertRefresh_Click);
			// 
			// dtpDashboardAlertEnd
			// 
			this.dtpDashboardAlertEnd.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardAlertEnd.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardAlertEnd.Location = new Point(192, 9);
			this.dtpDashboardAlertEnd.Name = "dtpDashboardAlertEnd";
			this.dtpDashboardAlertEnd.Size = new Size(157, 20);
			this.dtpDashboardAlertEnd.TabIndex = 1;
			// 
			// dtpDashboardAlertStart
			// 
			this.dtpDashboardAlertStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
			this.dtpDashboardAlertStart.Format = DateTimePickerFormat.Custom;
			this.dtpDashboardAlertStart.Location = new Point(5, 9);
			this.dtpDashboardAlertStart.Name = "dtpDashboardAlertStart";
			this.dtpDashboardAlertStart.Size = new Size(157, 20);
			this.dtpDashboardAlertStart.TabIndex = 0;
			// 
			// panel41
			// 
			this.panel41.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel41.BackColor = Color.White;
			this.panel41.BorderStyle = BorderStyle.Fixed3D;
			this.panel41.Controls.Add(this.dgvDashboardAlerts);
			this.panel41.Location = new Point(6, 52);
			this.panel41.Name = "panel41";
			this.panel41.Size = new Size(1259, 604);
			this.panel41.TabIndex = 5;
			// 
			// dgvDashboardAlerts
			// 
			this.dgvDashboardAlerts.AllowUserToAddRows = false;
			this.dgvDashboardAlerts.AllowUserToDeleteRows = false;
			this.dgvDashboardAlerts.AllowUserToOrderColumns = true;
			this.dgvDashboardAlerts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvDashboardAlerts.BackgroundColor = Color.WhiteSmoke;
			this.dgvDashboardAlerts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDashboardAlerts.Dock = DockStyle.Fill;
			this.dgvDashboardAlerts.Location = new Point(0, 0);
			this.dgvDashboardAlerts.Name = "dgvDashboardAlerts";
			this.dgvDashboardAlerts.ReadOnly = true;
			this.dgvDashboardAlerts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDashboardAlerts.Size = new Size(1255, 600);
			this.dgvDashboardAlerts.TabIndex = 0;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new Point(3, 0);
			this.label15.Name = "label15";
			this.label15.Size = new Size(77, 13);
			this.label15.TabIndex = 0;
			// 
			// ctx
			// 
			this.ctx.Name = "ctx";
			this.ctx.Size = new Size(61, 4);
			this.ctx.ItemClicked += new ToolStripItemClickedEventHandler(this.ctx_ItemClicked);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1308, 702);
			this.Controls.Add(this.tbcDashboards);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "frmMain";
			this.Text = "CloudfaxToolkit Dashboard";
			this.Load += new EventHandler(this.frmMain_Load);
			this.tbcDashboards.ResumeLayout(false);
			this.tabDashboardStats.ResumeLayout(false);
			this.tabDashboardStats.PerformLayout();
			this.pnlVersionCheck.ResumeLayout(false);
			this.pnlVersionCheck.PerformLayout();
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.pnlStats.ResumeLayout(false);
			this.pnlStats6.ResumeLayout(false);
			this.pnlStats6.PerformLayout();
			((ISupportInitialize)this.chtVolume).EndInit();
			this.pnlStats5.ResumeLayout(false);
			this.pnlStats5.PerformLayout();
			((ISupportInitialize)this.dgvStats3).EndInit();
			this.pnlStats4.ResumeLayout(false);
			this.pnlStats4.PerformLayout();
			((ISupportInitialize)this.dgvStats5).EndInit();
			this.pnlStats3.ResumeLayout(false);
			this.pnlStats3.PerformLayout();
			((ISupportInitialize)this.dgvStats4).EndInit();
			this.pnlStats1.ResumeLayout(false);
			this.pnlStats1.PerformLayout();
			((ISupportInitialize)this.dgvStats1).EndInit();
			this.pnlStats2.ResumeLayout(false);
			this.pnlStats2.PerformLayout();
			((ISupportInitialize)this.dgvStats2).EndInit();
			this.pnlDashboardRefresh.ResumeLayout(false);
			this.pnlDashboardRefresh.PerformLayout();
			this.tabDashboardInbound.ResumeLayout(false);
			this.panel27.ResumeLayout(false);
			this.panel27.PerformLayout();
			this.panel39.ResumeLayout(false);
			((ISupportInitialize)this.dgvDashboardInbound).EndInit();
			this.tabDashboardInboundActions.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel31.ResumeLayout(false);
			this.panel31.PerformLayout();
			this.panel37.ResumeLayout(false);
			((ISupportInitialize)this.dgvDashboardInboundActions).EndInit();
			this.tabDashboardParseExecute.ResumeLayout(false);
			this.panel32.ResumeLayout(false);
			this.panel32.PerformLayout();
			this.panel33.ResumeLayout(false);
			((ISupportInitialize)this.dgvDashboardParse).EndInit();
			this.tabDashboardOutbound.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel29.ResumeLayout(false);
			this.panel29.PerformLayout();
			this.panel38.ResumeLayout(false);
			((ISupportInitialize)this.dgvDashboardOutbound).EndInit();
			this.tabOutboundActions.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			((ISupportInitialize)this.dgvOutboundActions).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.tabScheduledProcesses.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel26.ResumeLayout(false);
			((ISupportInitialize)this.dgvScheduledProcesses).EndInit();
			this.tabDashboardAlerts.ResumeLayout(false);
			this.panel35.ResumeLayout(false);
			this.panel35.PerformLayout();
			this.panel41.ResumeLayout(false);
			((ISupportInitialize)this.dgvDashboardAlerts).EndInit();
			this.ResumeLayout(false);
		}
	}
}
