/*
 * Holds the wizard's shared state and drives navigation between its steps. Init keeps the main
 * form, creates one instance of every step control and builds the Install step list; LoadWizard
 * can later rebuild that list for another wizard type from the same instances, so a step keeps its
 * field values when it reappears. The Next and Back handlers walk the current list and skip steps
 * whose CanLoad is false, and every step change goes through LoadControl(ISetupCtrl). Init must
 * run before any other member, because the step lists and the form reference start out null.
 */
namespace CloudFaxToolkit.Setup
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public static class AppHelper
    {
        /// <summary>
        /// Set by Init. Every form helper and every navigation method calls through it.
        /// </summary>
        public static frmMain Form = null;

        /// <summary>
        /// The single pool of step instances. LoadWizard only picks entries from it and never
        /// creates new ones.
        /// </summary>
        private static List<ISetupCtrl> AllControls = null;
        /// <summary>
        /// The ordered steps of the current wizard. The fatal error step is always the last entry.
        /// </summary>
        public static List<ISetupCtrl> SetupControls = null;
        /// <summary>
        /// Null if the list holds no welcome step, since FirstOrDefault returns the default value.
        /// </summary>
        public static ISetupCtrl StartupControl => SetupControls.FirstOrDefault(i => i is ctrl_Welcome);
        public static ISetupCtrl FatalControl => SetupControls.FirstOrDefault(i => i is ctrl_End_FatalError);

        public static void Init(frmMain frm)
        {
            Form = frm;

            AllControls = new List<ISetupCtrl>();
            AllControls.Add(new ctrl_Welcome());
            AllControls.Add(new ctrl_TermsAndService());
            AllControls.Add(new ctrl_Discovery());
            AllControls.Add(new ctrl_WizardTypeSelect());
            AllControls.Add(new ctrl_SelectComponent());
            AllControls.Add(new ctrl_SelectDbType());
            AllControls.Add(new ctrl_SelectInstallFolder());
            AllControls.Add(new ctrl_SelectDbConn_File());
            AllControls.Add(new ctrl_SelectDbConn_Sql());
            AllControls.Add(new ctrl_SelectExistingInstall());
            AllControls.Add(new ctrl_DeployFiles());
            AllControls.Add(new ctrl_Install_Redistributables());
            AllControls.Add(new ctrl_DeployDb());
            AllControls.Add(new ctrl_UninstallCleanup());
            AllControls.Add(new ctrl_ServiceInstall());
            AllControls.Add(new ctrl_ServiceUnInstall());
            AllControls.Add(new ctrl_ServiceControl_Start());
            AllControls.Add(new ctrl_ServiceControl_Stop());
            AllControls.Add(new ctrl_End_Install());
            AllControls.Add(new ctrl_End_FatalError());
            AllControls.Add(new ctrl_End_UnInstall());

            LoadWizard(WizardType.Install);
        }
        /// <summary>
        /// The list is rebuilt in this order: four shared opening steps, the steps for the given
        /// type, and then the fatal error step. A type that no case matches gets only the opening
        /// steps and the error step. First throws if the pool lacks a type, so this must not run
        /// before Init.
        /// </summary>
        public static void LoadWizard(WizardType type)
        {
            SetupControls = new List<ISetupCtrl>();
            SetupControls.Add(AllControls.First(i => i is ctrl_Welcome));
            SetupControls.Add(AllControls.First(i => i is ctrl_TermsAndService));
            SetupControls.Add(AllControls.First(i => i is ctrl_Discovery));
            SetupControls.Add(AllControls.First(i => i is ctrl_WizardTypeSelect));

            switch (type)
            {
                case WizardType.Install:
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectComponent));
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectDbType));
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectInstallFolder));
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectDbConn_File));
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectDbConn_Sql));
                    SetupControls.Add(AllControls.First(i => i is ctrl_DeployFiles));
                    SetupControls.Add(AllControls.First(i => i is ctrl_Install_Redistributables));
                    SetupControls.Add(AllControls.First(i => i is ctrl_DeployDb));
                    SetupControls.Add(AllControls.First(i => i is ctrl_ServiceInstall));
                    SetupControls.Add(AllControls.First(i => i is ctrl_End_Install));
                    break;
                // The update path stops the service before it changes the database and files, and
                // restarts it only after they have been deployed.
                case WizardType.Update:
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectExistingInstall));
                    SetupControls.Add(AllControls.First(i => i is ctrl_ServiceControl_Stop));
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectDbConn_Sql));
                    SetupControls.Add(AllControls.First(i => i is ctrl_DeployDb));
                    SetupControls.Add(AllControls.First(i => i is ctrl_DeployFiles));
                    SetupControls.Add(AllControls.First(i => i is ctrl_Install_Redistributables));
                    SetupControls.Add(AllControls.First(i => i is ctrl_ServiceControl_Start));
                    SetupControls.Add(AllControls.First(i => i is ctrl_End_Install));
                    break;
                case WizardType.UnInstall:
                    SetupControls.Add(AllControls.First(i => i is ctrl_SelectExistingInstall));
                    SetupControls.Add(AllControls.First(i => i is ctrl_ServiceControl_Stop));
                    SetupControls.Add(AllControls.First(i => i is ctrl_ServiceUnInstall));
                    SetupControls.Add(AllControls.First(i => i is ctrl_UninstallCleanup));
                    SetupControls.Add(AllControls.First(i => i is ctrl_End_UnInstall));
                    break;
            }

            SetupControls.Add(AllControls.First(i => i is ctrl_End_FatalError));
        }

        #region Form Helper Methods

        /// <summary>
        /// Trim throws on a null text.
        /// </summary>
        public static void SetStatusText(string text, Color? foreColor = null, Color? backColor = null)
        {
            Form.SetStatusText(text.Trim(), foreColor, backColor);
        }

        public static void UpdateButtonState()
        {
            Form.UpdateButtonState();
        }

        #endregion

        #region Control Methods
        /// <summary>
        /// This is -1 when the current control is not in the list, for example after LoadWizard has
        /// swapped the list. The next forward walk then starts at index 0.
        /// </summary>
        private static int ControlIdx { get { return SetupControls.IndexOf(Form.CurrentControl); } }
        /// <summary>
        /// Steps forward to the first step whose CanLoad is true. For example, if the current step
        /// is at index 3, index 4 cannot load and index 5 can, then index 5 is loaded. Running past
        /// the end throws inside the try, and the catch ends the walk without changing steps.
        /// Because the fatal error step is last, the walk reaches it unless its CanLoad is false.
        /// </summary>
        public static void LoadNextControl()
        {
            ISetupCtrl next = null;

            int i = ControlIdx;

            while (next == null)
            {
                i++;
                try
                {
                    if (SetupControls[i].CanLoad)
                    {
                        next = SetupControls[i];
                    }
                }
                catch
                {
                    next = null;
                    break;
                }
            }

            if (next != null)
            {
                LoadControl(next);
            }
        }

        /// <summary>
        /// Mirrors LoadNextControl backwards. Reaching index -1 throws and is caught, so from the
        /// first step nothing changes.
        /// </summary>
        public static void LoadPrevControl()
        {
            ISetupCtrl next = null;

            int i = ControlIdx;
            while (next == null)
            {
                i--;
                try
                {
                    if (SetupControls[i].CanLoad)
                    {
                        next = SetupControls[i];
                    }
                }
                catch
                {
                    next = null;
                    break;
                }
            }

            if (next != null)
            {
                LoadControl(next);
            }
        }

        /// <summary>
        /// An index outside the list is not caught here, so it throws to the caller.
        /// </summary>
        public static void LoadControl(int idx)
        {
            var control = SetupControls[idx];
            if (!control.CanLoad)
            {
                return;
            }
            LoadControl(SetupControls[idx]);
        }

        /// <summary>
        /// Init runs before the form is given the new control, and the button state is refreshed
        /// afterwards for that new current control.
        /// </summary>
        public static void LoadControl(ISetupCtrl ctrl)
        {
            ctrl.Init();
            Form.CurrentControl = ctrl;

            UpdateButtonState();
        }
        #endregion

        /// <summary>
        /// The exception and the log text are stored first, so they are already set when the fatal
        /// step's Init runs. The fatal step is loaded directly and its CanLoad is not checked.
        /// </summary>
        public static void SetErrorControl(Exception e, string messageBoxHistory)
        {
            FatalError = e;
            FatalDescription = messageBoxHistory;
            LoadControl(FatalControl);
            SetStatusText("An error has occured", Color.Red);
        }

        public static Exception FatalError = null;
        public static string FatalDescription = string.Empty;
        
        /// <summary>
        /// A shared list that starts empty.
        /// </summary>
        public static List<CftInstall> CFTInstalls = new List<CftInstall>();
    }
}
