/*
 * Drives the main window's Outbound tab and the outbound action dialog: the temp folder setting,
 * the action list's filters, adding and editing an action, the Epic API test and the sync login.
 * Tests change private controls through GuiApp, run click handlers directly, and read the store
 * through DalController and ReportController afterwards. Pick builds the handler GuiApp.Answer
 * gives to a lookup dialog, so the row is chosen while the click that opened the dialog is still
 * waiting on it. The Epic test serves a single HTTP request from a local listener to see exactly
 * what the dialog sends.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Gui;
using Xunit;

namespace CloudFaxToolkit.Tests.Gui
{
    /// <summary>
    /// The main window's Outbound tab and the outbound action dialog (gui.md jobs 19-23).
    /// </summary>
    public class OutboundTabTests
    {
        /// <summary>
        /// Must match the id of the cloud's product named Billing fax line, because picking that
        /// product in the lookup is expected to leave only the action that uses this id.
        /// </summary>
        private static readonly Guid BillingFaxLine = new Guid("5f1c2d3e-0000-4000-8000-000000000202");

        /// <summary>
        /// Picks the named row of a lookup dialog and selects it.
        /// </summary>
        internal static (Type, Action<Form>) Pick<TLookup>(string grid, string column, string value)
        {
            // The dialog type is the key that GuiApp.Answer matches open forms against; the lambda
            // runs on the dialog once it is visible.
            return (typeof(TLookup), form =>
            {
                var rows = GuiApp.Get<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().ToList();
                // Every row's Selected is set, true for the match and false for the rest, so a row
                // selected by default does not stay selected. Equals is used because cell values
                // are typed as object.
                rows.ForEach(i => i.Selected = Equals(i.Cells[column].Value, value));
                // The select handler is expected to close the lookup, which lets the click that
                // opened it return.
                GuiApp.Click(form, "btnSelect_Click");
            });
        }

        /// <summary>
        /// The inbound purge age is set to 30 on the same window so that the stored 7 days, 7 *
        /// 86400 = 604800 seconds, shows the outbound save uses its own field.
        /// </summary>
        [Fact]
        public void Save_StoresTheOutboundTempFolderWithItsOwnPurgeAge()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                GuiApp.Get<TextBox>(frm, "txtOutboundTempFullPath").Text = "/tmp/outbound";
                GuiApp.Get<NumericUpDown>(frm, "numInboundTempPurgeAgeDays").Value = 30;
                GuiApp.Get<NumericUpDown>(frm, "numOutboundTempPurgeAgeDays").Value = 7;
                // Any message boxes are answered Yes and not checked; only the store is asserted.
                GuiApp.Answer(() => GuiApp.Click(frm, "btnOutboundConfigSave_Click"));
            }

            Assert.Equal(7 * 86400, DalController.OutboundConfigGet().OutboundTempFolder.PurgeFileAgeSecs);
            // A new window loading the tab must show the saved days and folder again.
            using (var frm = GuiApp.MainWindow())
            {
                Assert.Equal(7, GuiApp.Get<NumericUpDown>(frm, "numOutboundTempPurgeAgeDays").Value);
                Assert.Equal("/tmp/outbound", GuiApp.Get<TextBox>(frm, "txtOutboundTempFullPath").Text);
            }
        }

        /// <summary>
        /// Three enabled actions: two on fax lines and one from sync. Choosing a source type
        /// refilters the grid without a click. Picking a fax line through the lookup narrows the
        /// FaxLine rows to that line, and the one left is then disabled and hidden.
        /// </summary>
        [Fact]
        public void Actions_FilterBySourceTypeAndFaxLine_AndDisableTheSelectedOne()
        {
            GuiApp.Start();
            var main = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.FaxLine, SourceId = TestStore.MainFaxLine, ActionInfo = "/tmp/main" };
            var billing = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.FaxLine, SourceId = BillingFaxLine, ActionInfo = "/tmp/billing" };
            var sync = new OutboundActionConfig { Id = Guid.NewGuid(), Enabled = true, SourceType = OutboundActionSourceType.Sync, ActionInfo = "/tmp/sync" };
            // The insert is called once for each of the three actions.
            new[] { main, billing, sync }.ToList().ForEach(DalController.OutboundActionConfigInsert);
            using (var frm = GuiApp.MainWindow())
            {
                var grid = GuiApp.Get<DataGridView>(frm, "dgvConfigOutboundActionConfigs");
                var type = GuiApp.Get<ComboBox>(frm, "cmbOutboundActionType");
                // With no filter chosen, all three actions show.
                Assert.Equal(3, grid.Rows.Count);
                // The combo holds type names as strings; choosing Sync leaves only the sync
                // action.
                type.SelectedItem = "Sync";
                Assert.Equal("/tmp/sync", grid.Rows.Cast<DataGridViewRow>().Single().Cells["DestinationInfo"].Value);

                type.SelectedItem = "FaxLine";
                Assert.Equal(2, grid.Rows.Count);
                // The lookup opened by the click is answered by Pick; the OK here goes only to
                // message boxes.
                GuiApp.Answer(() => GuiApp.Click(frm, "btnOutboundActionSelectSource_Click"), DialogResult.OK, Pick<frmProductCacheLookup>("dgvProduct", "Name", "Billing fax line"));
                // The tab shows the chosen product's name, and the grid keeps only the action on
                // that line.
                Assert.Equal("Billing fax line", GuiApp.Get<TextBox>(frm, "txtOutboundActionSourceDescription").Text);
                Assert.Equal("/tmp/billing", grid.Rows.Cast<DataGridViewRow>().Single().Cells["DestinationInfo"].Value);

                // Row 0 is the billing action, the only row left, so the disable click must change
                // that id in the store.
                grid.Rows[0].Selected = true;
                GuiApp.Click(frm, "btnOutboundActionConfigDisable_Click");
                Assert.False(DalController.OutboundActionConfigGetById(billing.Id).Enabled);
                GuiApp.Get<CheckBox>(frm, "chkOutboundActionHideDisabled").Checked = true;
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        /// <summary>
        /// Two dialogs test the refusals: the add dialog with no fax line, and a second dialog
        /// switched to the drop folder source with none chosen. The first dialog is then completed
        /// with a product, a folder and an image file name. It must save with no box, and an edit
        /// dialog must show the values again.
        /// </summary>
        [Fact]
        public void ActionDialog_AddsASaveToDiskActionOnAFaxLine_AndEditShowsItBack()
        {
            GuiApp.Start();
            var add = new frmOutboundActionConfig(FormType.Add, Guid.Empty);
            // With nothing chosen, the default source type asks for a fax line.
            Assert.Equal(new[] { "Please select a fax line." }, GuiApp.Answer(() => GuiApp.Click(add, "btnSave_Click")));
            var dropFolder = new frmOutboundActionConfig(FormType.Add, Guid.Empty);
            GuiApp.Get<ComboBox>(dropFolder, "cmbSourceType").SelectedItem = OutboundActionSourceType.DropFolder;
            // Image on and metadata off, as in the valid save below, so the missing drop folder is
            // the only reason for the refusal.
            GuiApp.Get<CheckBox>(dropFolder, "chkUseFaxImage").Checked = true;
            GuiApp.Get<CheckBox>(dropFolder, "chkUseMetaData").Checked = false;
            Assert.Equal(new[] { "Please select a drop folder." }, GuiApp.Answer(() => GuiApp.Click(dropFolder, "btnSave_Click")));

            // Chooses the product named Main fax line; its id must be TestStore.MainFaxLine, which
            // is checked after the save.
            GuiApp.Answer(() => GuiApp.Click(add, "btnSelectProduct_Click"), DialogResult.OK, Pick<frmProductCacheLookup>("dgvProduct", "Name", "Main fax line"));
            GuiApp.Get<TextBox>(add, "txtActionInfo").Text = "/tmp/results";
            GuiApp.Get<CheckBox>(add, "chkUseFaxImage").Checked = true;
            GuiApp.Get<CheckBox>(add, "chkUseMetaData").Checked = false;
            // A placeholder file name, expected to be stored as typed and shown again on edit.
            GuiApp.Get<TextBox>(add, "txtImageFileName").Text = "{TermNumber}";
            Assert.Empty(GuiApp.Answer(() => GuiApp.Click(add, "btnSave_Click")));

            OutboundActionConfig stored = DalController.OutboundActionConfigGetAll().Single();
            Assert.Equal(OutboundActionSourceType.FaxLine, stored.SourceType);
            Assert.Equal(TestStore.MainFaxLine, stored.SourceId);
            Assert.Equal(OutboundActionProcessorType.SaveToDisk, stored.ActionType);
            // File type and name format are never set in this test, so PDF and PrependGuid are the
            // values the dialog is expected to store on its own.
            Assert.Equal(FileType.PDF, stored.FaxImageFileType);
            Assert.Equal(FileNameFormat.PrependGuid, stored.FaxImageFileNameFormat);
            // The report view built over the action configs must report the same file type.
            Assert.Equal(FileType.PDF, ReportController.OutboundActionConfigViewGetAll().Single().ActionFileType);

            // Edit mode loads the action by id; the source description is the product name from
            // the cache, not a stored copy.
            var edit = new frmOutboundActionConfig(FormType.Edit, stored.Id);
            Assert.Equal("Main fax line", GuiApp.Get<TextBox>(edit, "txtSourceDescription").Text);
            Assert.Equal("/tmp/results", GuiApp.Get<TextBox>(edit, "txtActionInfo").Text);
            Assert.Equal("{TermNumber}", GuiApp.Get<TextBox>(edit, "txtImageFileName").Text);
        }

        /// <summary>
        /// A one-shot HTTP server on a free loopback port takes the status post sent by the
        /// dialog's Epic test. The test checks the Basic auth header, the client id header and part
        /// of the JSON body.
        /// </summary>
        [Fact]
        public void EpicTest_PostsAPrintedStatusWithBasicAuthAndTheClientId()
        {
            GuiApp.Start();
            int port;
            // Binding port 0 lets the system choose a free port; the listener is stopped again so
            // that HttpListener can take that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/epic/");
            listener.Start();
            try
            {
                // Serves one request on a pool thread while the click holds the test thread. It
                // answers 200 so the dialog reports success, and returns the two headers and the
                // body.
                var served = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.StatusCode = 200;
                    context.Response.Close();
                    return (context.Request.Headers["Authorization"], context.Request.Headers["EPIC-CLIENT-ID"], body);
                });

                // Built but not shown; the API test runs from its click handler alone.
                var frm = new frmOutboundActionConfig(FormType.Add, Guid.Empty);
                GuiApp.Get<TextBox>(frm, "txtEpicApiUrl").Text = "http://127.0.0.1:" + port + "/epic/";
                GuiApp.Get<TextBox>(frm, "txtEpicClientId").Text = "0f8fad5b-d9cb-469f-a165-70867728950e";
                GuiApp.Get<TextBox>(frm, "txtEpicUserName").Text = "emp$faxer";
                GuiApp.Get<TextBox>(frm, "txtEpicPassword").Text = "epic-secret";
                GuiApp.Get<TextBox>(frm, "txtEpicPrintJobId").Text = "42";
                // One box with the success text is expected after the server has answered.
                Assert.Equal(new[] { "API test was successful." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnTestEpicAPI_Click")));

                // Result blocks until the served task has finished reading the request.
                var request = served.Result;
                // Basic auth is the ASCII bytes of user and password joined by a colon, in base64,
                // matching the two boxes filled above.
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("emp$faxer:epic-secret")), request.Item1);
                Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", request.Item2);
                // The body must hold PrintJobID as the string typed and Status as the string 1,
                // adjacent and without spaces.
                Assert.Contains("\"PrintJobID\":\"42\",\"Status\":\"1\"", request.Item3);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// The sync login is tested first and then saved. The save shows at least two boxes: the
        /// first begins with There are and is answered Yes, and the last confirms the save. The
        /// login and the start date are then read from the store.
        /// </summary>
        [Fact]
        public void SyncSave_StoresTheSyncLoginAndStartDate_AfterItsApiTestPasses()
        {
            GuiApp.Start();
            using (var frm = GuiApp.MainWindow())
            {
                GuiApp.Get<TextBox>(frm, "txtOutboundSyncUser").Text = TestStore.ApiUser;
                GuiApp.Get<TextBox>(frm, "txtOutboundSyncPassword").Text = TestStore.ApiPassword;
                GuiApp.Get<CheckBox>(frm, "chkOutboundSyncSetSyncDate").Checked = true;
                // Picked in local time; the store holds it in UTC.
                GuiApp.Get<DateTimePicker>(frm, "dtpOutboundSyncStart").Value = new DateTime(2026, 1, 5, 9, 0, 0);
                Assert.Equal(new[] { "API outbound sync credentials test was successful." }, GuiApp.Answer(() => GuiApp.Click(frm, "btnOutboundSyncApiTest_Click")));
                var texts = GuiApp.Answer(() => GuiApp.Click(frm, "btnOutboundSyncSave_Click"));
                // The first box's text begins with There are; the rest of its wording is not
                // checked.
                Assert.StartsWith("There are ", texts.First());
                Assert.StartsWith("Outbound sync configuration successfully saved.", texts.Last());
            }

            OutboundSyncConfig config = DalController.OutboundSyncConfigGet();
            Assert.Equal(TestStore.ApiUser, config.WfUser);
            // Stored start is the local time minus the offset rounded to whole hours, so 09:00
            // picked at UTC-5 is stored as 14:00.
            Assert.Equal(new DateTime(2026, 1, 5, 9, 0, 0).AddHours(-Convert.ToInt32(DateTimeOffset.Now.Offset.TotalHours)), config.SyncStartDateUtc);
        }
    }
}
