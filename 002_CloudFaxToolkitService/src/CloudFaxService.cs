using System.ComponentModel;
using System.ServiceProcess;
using SELVILOR.SDK.Common;


namespace CloudFaxToolkit.Service
{
	#region Class CloudFaxService

	/// <summary>
	/// Provides service management operations.
	/// </summary>
	public class CloudFaxService : ServiceBase
	{
		#region Private Fields

		// Necessary to manage object's lifetime in the VS designer when animating the lifecycle of the service
		private IContainer components = null;

		#endregion


		#region Construction

		/// <summary>
		/// Instantiates and initialises a new <see cref="CloudFaxService"/>.
		/// </summary>
		public CloudFaxService()
		{
			// This name is what the Service Control Manager uses to identify the service, so it
			// must match the name the service was installed under.
			ServiceName = "CloudFax Toolkit Enterprise";
			// Without CanStop the Service Control Manager cannot stop the service, so OnStop would
			// never run.
			CanStop = true;
			CanPauseAndContinue = false;
			// AutoLog makes the base class write start and stop entries to the Application event
			// log itself.
			AutoLog = true;
		}

		#endregion


		#region Start/Stop Applicaation Logic

		/// <summary>
		/// Start this service.
		/// </summary>
		/// <param name="args"></param>
		protected override void OnStart(string[] args)
		{
			// If Start throws, the exception propagates out of OnStart and the service fails to
			// start.
			FCTrace.WriteLine($"Starting {ServiceName}...");

			// Start the toolkit server
			CloudFaxToolkit.Common.Controllers.ServiceController.Start();
		}

		/// <summary>
		/// Stop this service.
		/// </summary>
		protected override void OnStop()
		{
			FCTrace.WriteLine($"Stopping {ServiceName}...");

			// Stop the toolkit server
			CloudFaxToolkit.Common.Controllers.ServiceController.Stop();
		}

		#endregion

		#region Disposal

		/// <summary>
		/// Dispose of all unmanaged resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Test if managed objects used in this class need to be disposed
			if (disposing && (components != null))
			{
				// Dispose of any Managed Objects here
				components.Dispose();
			}

			// Inform the parent class and the Garbage Collector that we have disposed of ourselves
			base.Dispose(disposing);
		}

		#endregion


		#region Service Service Host Layout

		/// <summary>
		/// Initialise this Service component.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ServiceName = "CloudFaxToolkit.Service";
		}

		#endregion
	}

	#endregion
}
