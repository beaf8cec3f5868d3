using System.ServiceProcess;
using SELVILOR.SDK.Common;


namespace CloudFaxToolkit.Service
{
	#region Class Program

	/// <summary>
	/// Responsible for bootstrapping the application.
	/// </summary>
	static class Program
	{
		#region Main

		/// <summary>
		/// The Service application's main entry point.
		/// </summary>
		static void Main()
		{
			// Registered before any service object is created so exceptions during construction or
			// startup are also caught.
			ExceptionHelper.HandleUnhandledExceptions();

			ServiceBase[] ServicesToRun = new ServiceBase[]
			{
				new CloudFaxService()
			};

			// Blocks until every service in the array has stopped.
			ServiceBase.Run(ServicesToRun);
		}

		#endregion
	}

	#endregion
}
