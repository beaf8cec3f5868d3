using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Gui;
using SELVILOR.SDK.Mgt;
using Xunit;

namespace CloudFaxToolkit.Tests.Gui
{
    /// <summary>
    /// The configurator as Program.Main leaves it when the main window opens, and the means to drive
    /// its forms from a test: their private controls and handlers, and the modal dialogs and message
    /// boxes they open, answered from a timer on the test's own message loop.
    /// </summary>
    public static class GuiApp
    {
        /// <summary>
        /// A new store and stand-in cloud, then Program.Main's API steps and cloud cache load; the
        /// brand's app info is read from the test's cloud. Returns the cloud's folder.
        /// </summary>
        public static string Start()
        {
            string cloud = TestStore.NewApp();
            Assert.True(AppConfig.Step3_InitApi());
            Assert.True(AppConfig.AppCache.Init(false));
            DalController.ProductCacheUpdate(AppConfig.Products);
            DalController.LoginInfoCacheUpdate(AppConfig.Logins);
            DalController.FaxCoverPageCacheUpdate(AppConfig.CoverPages);
            BrandingController.BrandInfo = SetupInterface.GetBrandedAppInfo("CFT", AppConfig.BrandName).Result;
            AppConfig._initDone = true;
            return cloud;
        }

        /// <summary>
        /// The main window, shown: its Load event fills the tabs.
        /// </summary>
        public static frmCFT MainWindow()
        {
            var frm = new frmCFT();
            Answer(() => frm.Show());
            return frm;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo info = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(i => i.Name == method && i.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs a form's click (or other event) handler.
        /// </summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Answers a save file dialog with the path, as a user types it and presses Save.
        /// </summary>
        public static (Type, Action<Form>) SaveAs(string path)
        {
            return (typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic), form =>
            {
                var dialog = Get<FileDialog>(form, "owner");
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        /// <summary>
        /// Selects the tab pages that hold the control, as a user opens them.
        /// </summary>
        public static void ShowTab(Control control)
        {
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            }
        }

        public static T Get<T>(object target, string field)
        {
            Type type = target.GetType();
            FieldInfo info = null;
            while (info == null && type != null)
            {
                info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                type = type.BaseType;
            }
            return (T)info.GetValue(target);
        }

        /// <summary>
        /// Runs the action; each message box it shows is answered, and each dialog of a type given
        /// in dialogs is handed to its handler once, which fills it and closes it. Returns the
        /// texts of the message boxes.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.Yes, params (Type type, Action<Form> handle)[] dialogs)
        {
            var texts = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || handled.Contains(form))
                        continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        handled.Add(form);
                        texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.DialogResult = answer;
                        continue;
                    }
                    var dialog = dialogs.FirstOrDefault(i => i.type == form.GetType());
                    if (dialog.handle != null)
                    {
                        // Posted rather than run here: a tick does not fire again while one runs,
                        // and the handler's own message boxes must be answered.
                        handled.Add(form);
                        Form target = form;
                        form.BeginInvoke(new Action(() => dialog.handle(target)));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }
}
