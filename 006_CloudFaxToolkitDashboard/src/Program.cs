using System;
using System.Windows.Forms;

namespace CloudFaxToolkit.Dashboard
{
	/// <summary>
	/// Opens the dashboard; frmMain's Load runs the startup steps.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}
