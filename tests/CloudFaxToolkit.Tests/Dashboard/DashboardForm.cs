using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using CloudFaxToolkit.Dashboard;
using SELVILOR.SDK.Models;
using Xunit;

namespace CloudFaxToolkit.Tests.Dashboard
{
    /// <summary>
    /// The dashboard as Program.Main opens it, on a new store (TestStore), and what a user does on
    /// it: its handlers called as their controls call them, and the message boxes and file dialogs
    /// they open answered (Dialogs). The rows the tabs show are put in the store through 005.
    /// </summary>
    internal static class DashboardForm
    {
        public static readonly Guid AdminLogin = new Guid("5f1c2d3e-0000-4000-8000-000000000101");

        /// <summary>
        /// A new store with the drop folder and outbound result modules on, the fax lines cached as
        /// the service caches them, and the dashboard shown (its Load runs the startup checks).
        /// </summary>
        public static frmMain Open()
        {
            TestStore.NewApp();
            var config = DalController.ConfigGet();
            config.InstanceName = "Test site";
            config.DropFoldersEnabled = true;
            config.CheckOutboundResultsEnabled = true;
            DalController.ConfigUpdate(config);
            AppConfig.DalConfig = null;

            var form = new frmMain();
            form.Show();
            Application.DoEvents();

            AppConfig.AppCache.Init(false);
            DalController.ProductCacheUpdate(AppConfig.AppCache.Products);
            return form;
        }

        public static T Get<T>(frmMain form, string field)
        {
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs a handler of the form as its control runs it.
        /// </summary>
        public static void Call(frmMain form, string handler, EventArgs e = null)
        {
            try
            {
                typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static List<T> Rows<T>(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (T)r.DataBoundItem).ToList();
        }

        /// <summary>
        /// Selects the rows a user would pick, and only those.
        /// </summary>
        public static void Select<T>(DataGridView grid, Func<T, bool> pick)
        {
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = pick((T)row.DataBoundItem);
        }

        #region Rows put in the store through 005

        public static FaxInfoInbound InboundFax(string termNumber, DateTime receivedUtc, ProcessStatus download = ProcessStatus.Complete, int pages = 1)
        {
            var fax = new FaxInfoInbound { WfApiId = Guid.NewGuid(), TermNumber = termNumber, WfProductId = TestStore.MainFaxLine, OrigNumber = "3125550199", TxTotalPages = pages, TxReceivedUtc = receivedUtc, TxResultStatus = CallResult.Success, ImageDownloadStatus = download, NodeClaimUtc = receivedUtc };
            DalController.FaxInfoInboundClaim(fax);
            return fax;
        }

        public static FaxInfoOutbound OutboundFax(string termNumber, DateTime createdUtc, CallResult result, FaxSourceType source = FaxSourceType.DropFCL, ProcessStatus submit = ProcessStatus.Complete, ProcessStatus retrieve = ProcessStatus.Complete, int pages = 1)
        {
            var fax = new FaxInfoOutbound { FaxId = Guid.NewGuid(), TermNumber = termNumber, WfProductId = TestStore.MainFaxLine, WfUserId = AdminLogin, CreatedUtc = createdUtc, CreationNode = AppConfig.NodeName, GetResult = true, SourceType = source, WfApiFaxSendSubmitStatus = submit, WfApiFaxResultRetrieveStatus = retrieve, TxResultStatus = result, TxTotalPages = pages, TxApiJobId = Guid.NewGuid() };
            DalController.FaxInfoOutboundInsert(fax);
            return fax;
        }

        public static DropFolderConfig DropFolder(string description, string path)
        {
            var faxConfig = new FaxConfigOutbound { Id = Guid.NewGuid(), Description = description + " defaults", WfProductId = TestStore.MainFaxLine, WfUserId = AdminLogin };
            DalController.FaxConfigOutboundInsert(faxConfig);
            var folder = new DropFolderConfig { Id = Guid.NewGuid(), Description = description, FaxConfig = faxConfig, ProcessorType = ProcessorType.FclFileProcessor, FilePattern = "*.fcl" };
            folder.DropPath.FullPath = path;
            DalController.DropFolderConfigInsert(folder);
            return folder;
        }

        public static InboundAction InboundAction(FaxInfoInbound fax, InboundActionConfig config, ProcessStatus status)
        {
            var action = new InboundAction { FaxInfo = fax, ActionConfig = config, NodeClaim = AppConfig.NodeName, NodeClaimUtc = fax.TxReceivedUtc, Status = status };
            DalController.InboundActionInsert(action);
            return action;
        }

        public static OutboundAction OutboundAction(FaxInfoOutbound fax, OutboundActionConfig config, ProcessStatus status)
        {
            var action = new OutboundAction { FaxInfo = fax, ActionConfig = config, NodeClaim = AppConfig.NodeName, NodeClaimUtc = fax.CreatedUtc, Status = status };
            DalController.OutboundActionInsert(action);
            return action;
        }

        #endregion
    }

    /// <summary>
    /// Answers the message boxes and file dialogs a handler opens, as a user would, and keeps the
    /// messages shown. It works from a WinForms timer, which ticks in the dialogs' modal loops.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly string answer;
        private readonly string saveAs;
        private readonly Action<Form> other;

        /// <param name="answer">The button pressed on a question (Yes, No, Cancel); OK on a notice.</param>
        /// <param name="saveAs">The file name typed into a save dialog.</param>
        /// <param name="other">What to do on any other modal form (a lookup).</param>
        public Dialogs(string answer = "Yes", string saveAs = null, Action<Form> other = null)
        {
            this.answer = answer;
            this.saveAs = saveAs;
            this.other = other;
            timer.Tick += (s, e) => Answer();
            timer.Start();
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                var buttons = form.Controls.OfType<Button>().ToList();
                if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons.First(b => b.Text == "OK")).PerformClick();
                }
                else if (buttons.Any(b => b.Text == "Save") && saveAs != null)
                {
                    form.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = saveAs;
                    buttons.First(b => b.Text == "Save").PerformClick();
                }
                else
                    other?.Invoke(form);
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
