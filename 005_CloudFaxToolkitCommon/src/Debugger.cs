/*
 * Manages a single debug output window, which is active only while the static Debug flag is true.
 * The window is found by searching Application.OpenForms for a frmDebug rather than holding a
 * reference. Writes go through the form's WriteLine, which marshals to its UI thread, and every
 * exception is swallowed so the caller carries on.
 */
using System.Linq;
using System.Windows.Forms;

namespace CloudFaxToolkit.Common
{
    public static class Debugger
    {
        public static bool Debug = false;

        /// <summary>
        /// By default closes and disposes any existing window first, then opens a new one only if
        /// none is found.
        /// </summary>
        public static void Debug_StartForm(bool destroyexisting = true)
        {
            if (!Debug)
                return;
            

            if(destroyexisting)
            {
                FormInstance_Destroy();
            }
            try
            {

                if (FormInstance_Get() == null)
                {
                    frmDebug f = new frmDebug();
                    f.Show();
                }
            }
            catch { }
        }

        public static void Debug_WriteLine(string message)
        {
            try
            {
                if (Debug && FormInstance_Get() != null)
                {
                    frmDebug f = (frmDebug)FormInstance_Get();

                    f.WriteLine(message);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// First throws when no frmDebug is open; that exception is caught and turned into null.
        /// </summary>
        public static Form FormInstance_Get()
        {
            try
            {
                return Application.OpenForms.OfType<frmDebug>().First();
            }
            catch { return null; }
        }
        public static void FormInstance_Destroy()
        {

            Form frm;
            if ((frm = FormInstance_Get()) != null)
            {
                try
                {
                    frm.Close();
                }
                catch { }
                try
                {
                    frm.Dispose();
                }
                catch { }
            }

        }

        /// <summary>
        /// Closes the window without the explicit Dispose call that FormInstance_Destroy adds.
        /// </summary>
        public static void FormInstance_Form_Close()
        {
            Form frm;
            if ((frm = FormInstance_Get()) != null)
            {
                try
                {
                    frm.Close();
                }
                catch { }
            }

        }
    }
}
