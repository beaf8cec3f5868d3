/*
 * Debug window that appends text lines to a multiline box and empties the box when Clear is
 * clicked. WriteLine wraps the message in a GenericArg and hands it to Run_TaskOnSTAThread, so any
 * thread can call it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CloudFaxToolkit.Common
{
    public partial class frmDebug : System.Windows.Forms.Form
    {

        public frmDebug()
        {
            InitializeComponent();
        }

        protected void Set_StatusBar_Priv(GenericArg status)
        {
            
            WriteLine_Priv(status);
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            txtOutput.Text = "";
        }
        public void WriteLine(string message)
        {
            GenericArg a = new GenericArg(WriteLine_Priv, message);
            Run_TaskOnSTAThread(a);
        }

        /// <summary>
        /// Appends CRLF after the text so each call produces its own line.
        /// </summary>
        private void WriteLine_Priv(GenericArg arg)
        {
            this.txtOutput.AppendText(arg.AsString("") + "\r\n");
        }

        /// <summary>
        /// Off the UI thread, Control.Invoke blocks until the UI thread has run the action; on it,
        /// the action runs directly. The callback then runs on the calling thread and the arg is
        /// disposed. Any exception is reported through Debugger.Debug_WriteLine.
        /// </summary>
        public void Run_TaskOnSTAThread(GenericArg arg)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(arg.actionMethod, new object[] { arg });
                }
                else
                {
                    arg.actionMethod.Invoke(arg);
                }

                if (arg.callbackMethod != null)
                {
                    arg.callbackMethod.Invoke(arg);
                }

                try
                {
                    arg.Dispose();
                }
                catch { }
            }
            catch (Exception ex)
            {
                var msgToFormat = "Exception in Run_TaskOnSTAThread({0}) : {1}";
                var msg = String.Format(msgToFormat, arg.actionMethod, ex.Message);
                Debugger.Debug_WriteLine(msg);
            }


        }
    }
}
