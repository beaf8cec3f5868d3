using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;

namespace CloudFaxToolkit.Setup {
    public static class SvcHelper {

		/// <summary>
		/// The CFT service of this machine, as the configurator's service panel shows and drives it.
		/// </summary>
		public static CftServiceHostController CftServiceHost { get; } = new CftServiceHostController("CloudFax Toolkit Enterprise");

		/// <summary>
		/// Domain validation is tried first and machine validation second. Errors in either step
		/// count as failure, so a machine that isn't on a domain falls through to the local
		/// accounts.
		/// </summary>
		public static bool CheckUserCreds(string userName, string password) {
			bool result = false;

			try {
				if (!result) {
					using (PrincipalContext pc = new PrincipalContext(ContextType.Domain)) {
						result = pc.ValidateCredentials(userName, password);
					}
				}
			} catch {
				result = false;
			}

			try {
				if (!result) {
					using (PrincipalContext pc = new PrincipalContext(ContextType.Machine)) {
						result = pc.ValidateCredentials(userName, password);
					}
				}
			} catch {
				result = false;
			}
			

			return result;
		}
		/// <summary>
		/// Create a Window Service
		/// </summary>
		/// <param name="hostname">If null,  then it will try localhost </param>
		/// <param name="serviceName"></param>
		/// <param name="userName">.\LocalUserName or DOMAIN\DomainUser</param>
		/// <param name="password"></param>
		/// <returns></returns>
		public static CftResult<bool> ServiceCreate(string serviceName, string executablePath, string displayName, string userName, string password, string hostname = "") {


			string cmdCreatePath = "";
			if (!string.IsNullOrEmpty(hostname)) {

				// Strip any backslashes the user typed, then prefix the UNC marker for the sc command.
				// Testing localhost will return "" so we don't want to append the "\\" in that situation
				hostname = @"\\" + hostname.Replace(@"\", "");

				cmdCreatePath = QuoteArgument(hostname) + "  create  " + QuoteArgument(serviceName) + "  binPath= " + QuoteArgument(executablePath) + "  obj= " + QuoteArgument(userName) + "  password= " + QuoteArgument(password) + "  DisplayName= " + QuoteArgument(displayName) + "  start= auto";
			} else {
				cmdCreatePath = "create  " + QuoteArgument(serviceName) + "  binPath= " + QuoteArgument(executablePath) + "  obj= " + QuoteArgument(userName) + "  password= " + QuoteArgument(password) + "  DisplayName= " + QuoteArgument(displayName) + "  start= auto";
			}

			try {
				string output = RunCommandAsAdmin(cmdCreatePath).Replace("\r\n", "");
				// Success is found by searching sc.exe's output for its success text. Any other
				// output is returned as the exception message.
				if (output.ToLower().Contains("createservice success")) {
					return new CftResult<bool>(true);
				} else {
					return new CftResult<bool>(false, new Exception(output));
				}
			} catch (Exception ex) {
				return new CftResult<bool>(false, ex);
			}
		}

		/// <summary>
		/// Delete a Window Service
		/// </summary>
		/// <param name="hostname">If null,  then it will try localhost </param>
		/// <returns>same as last parameter</returns>
		public static CftResult<bool> ServiceDelete(string serviceName, string hostname = "") {

			string cmdCreatePath = "";
			if (!string.IsNullOrEmpty(hostname)) {

				// Strip any backslashes the user typed, then prefix the UNC marker for the sc command.
				// Testing localhost will return "" so we don't want to append the "\\" in that situation
				hostname = @"\\" + hostname.Replace(@"\", "");

				cmdCreatePath = QuoteArgument(hostname) + "  delete " + QuoteArgument(serviceName) + " ";
			} else {
				cmdCreatePath = "delete " + QuoteArgument(serviceName) + " ";
			}

			try {
				string output = RunCommandAsAdmin(cmdCreatePath).Replace("\r\n", "");
				if (output.ToLower().Contains("deleteservice success")) {
					return new CftResult<bool>(true);
				} else {
					return new CftResult<bool>(false, new Exception(output));
				}


			} catch (Exception ex) {
				return new CftResult<bool>(false, ex);
			}
		}

		private static string QuoteArgument(string value) {
			// Follows Windows command-line quoting: backslashes in front of a quote are doubled
			// and the quote is escaped. For example, a\" becomes a\\\".
			string escaped = Regex.Replace(value ?? "", @"(\\*)""", @"$1$1\""");
			// Trailing backslashes are doubled so that the closing quote is not escaped. For
			// example, C:\dir\ becomes "C:\dir\\".
			escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
			return "\"" + escaped + "\"";
		}

		private static string RunCommandAsAdmin(string command) {

			string output = "";
			try {

				// Run sc.exe directly with the given arguments, no shell in between.
				ProcessStartInfo processStartInfo = new ProcessStartInfo();

				// UseShellExecute has to be false to redirect output, so the window style has no
				// effect here.
				processStartInfo.UseShellExecute = false; // Important, as we use RedirectStandardOutput
				processStartInfo.RedirectStandardOutput = true;
				processStartInfo.WindowStyle = ProcessWindowStyle.Hidden; //Change to Normal to see the window
				processStartInfo.WorkingDirectory = @"C:\Windows\System32"; ;
				processStartInfo.FileName = @"C:\Windows\system32\sc.exe";

				processStartInfo.Arguments = command;


				Process process = new Process();
				process.StartInfo = processStartInfo;
				// The output is read to the end before the sleep, which avoids a deadlock on a
				// full pipe. The fixed 5-second wait then runs after every sc call.
				process.Start();

				// Get the output
				output = process.StandardOutput.ReadToEnd();

				// wait a bit
				Thread.Sleep(5000);

				// Close process
				process.Close();

			} catch (Exception ex) {
				throw ex;
			}

			return output;

		}

		/// <summary>
		/// hostname is optional host name, if null then localhost is default.
		/// </summary>
		public static List<ServiceController> GetControllerList(string hostName = "", bool throwException = true) {
			try {
				if (string.IsNullOrEmpty(hostName)) {
					hostName = System.Environment.MachineName;
				}
				var ret = ServiceController.GetServices(hostName).ToList();
				return ret;
			} catch (Exception ex) {
				if (throwException) {
					throw ex;
				} else {
					return new List<ServiceController>();
				}
			}
		}
		/// <summary>
		/// hostname is optional host name, if null then localhost is default.
		/// </summary>
		public static ServiceController FindService(string serviceName, string hostName = "", bool exact = false) {

			List<ServiceController> list = GetControllerList(hostName, true);


			ServiceController ret = null;
			if (exact) {
				ret = list.FirstOrDefault(i => i.ServiceName == serviceName);
				if (ret != null) {
					list.Remove(ret);
				}
			} else {
				ret = list.FirstOrDefault(i => i.ServiceName.Contains(serviceName));
				if (ret != null) {
					list.Remove(ret);
				}
			}


			list.ForEach(i => i.Dispose());
			return ret;
		}
		/// <summary>
		/// hostname is optional host name, if null then localhost is default.
		/// </summary>
		public static List<ServiceController> FindAllServices(string serviceName, string hostName = "") {

			List<ServiceController> list = GetControllerList(hostName, true);

			var ret = list.Where(i => i.ServiceName.Contains(serviceName)).ToList();
			foreach (var item in ret) {
				list.Remove(item);
			}

			list.ForEach(i => i.Dispose());
			return ret;
		}
		/// <summary>
		/// Null-safe service status; NonInstalled when there is no service or the status can't be read.
		/// </summary>
		public static CftServiceStatus GetStatus(this ServiceController obj) {
			if (obj == null) return CftServiceStatus.NonInstalled;
			try {
				// The cast relies on CftServiceStatus sharing the numeric values of
				// ServiceControllerStatus.
				return (CftServiceStatus)obj.Status;
			} catch {
				return CftServiceStatus.NonInstalled;
			}
		}
		/// <summary>
		/// Null-safe service type.
		/// </summary>
		public static ServiceTypeExtended ServiceType(this ServiceController obj) {
			return (ServiceTypeExtended)(obj == null ? default(System.ServiceProcess.ServiceType) : obj.ServiceType);
		}
		/// <summary>
		/// Null-safe service name; empty when there is no service.
		/// </summary>
		public static string ServiceName(this ServiceController obj) {
			return obj == null ? string.Empty : obj.ServiceName;
		}

		/// <summary>
		/// This finds all processes that have the directory  the app is running in set as the start directory.  That way we know
		/// where it originated from.
		/// </summary>
		public static CftResult<List<Process>> GetRunningProcessesContainingStartDirectory(string dirPath) {

			List<Process> ret = new List<Process>();

			try {
				// Reading MainModule can throw for some processes (e.g. ones that already exited), so each one is checked on its own.
				foreach (Process process in Process.GetProcesses()) {

					try {
						if (process.MainModule.FileName.ToLower().Contains("cloudfaxtoolkit.setup.exe")) {
							continue;
						}
					
						FileInfo fi = new FileInfo(process.MainModule.FileName);
						// A plain substring would let "HeaderFooter1" match "HeaderFooter", so the
						// exact check follows.
						if (fi.Directory.FullName.ToLower().Contains(dirPath.ToLower())) {

							// If the dir path is exact, then we are good.
							// If the dir path is a parent of another directory, then we need to check the
							// parent tree to make sure its matching.   The issue is send folder could be
							// service files folder is : HeaderFooter   or HeaderFooter1.  Only we want is the exact.
							if (fi.Directory.FullName.ToLower() == dirPath.ToLower() || CheckParentDirectoryTree(fi.Directory.FullName, dirPath))
								ret.Add(process);
						}
					
					} catch {


					}
					
				}
			} catch (Exception ex) {
				return new CftResult<List<Process>>(ret, ex);
			}
			return new CftResult<List<Process>>(ret);

		}
		
		/// <summary>
		/// This might be recursive, but we don't run it all the time.  We mofify dirPath to only get to the parent
		/// directory.  If it has no parent it returns false, if it does, it passes it back in.  This means we always
		/// run once.  This means that dirPath already had checked for equality already, so we can just get the parent.
		/// </summary>
		private static bool CheckParentDirectoryTree(string dirPath, string matchPath) {
			bool ret = false;
			try {
				DirectoryInfo parentDir = Directory.GetParent(dirPath);
				if (parentDir == null) {
					// do nothing, we are all done checking
				} else {
					if (parentDir.FullName.ToLower() == matchPath.ToLower())
						ret = true;
					else
						ret = CheckParentDirectoryTree(parentDir.FullName, matchPath);
				}

			} catch {

			}
			return ret;
		}
	}

	/// <summary>
	/// A service found by name. Refresh looks it up again and reads its status (NonInstalled when
	/// there is none); Start and Stop send the command to the service that Refresh found.
	/// </summary>
	public class CftServiceHostController {
		private readonly string _serviceName;
		private ServiceController _service;

		public CftServiceHostController(string serviceName) {
			_serviceName = serviceName;
		}

		public CftServiceStatus Status { get; private set; } = CftServiceStatus.NonInstalled;

		public void Refresh() {
			_service?.Dispose();
			_service = SvcHelper.FindService(_serviceName);
			Status = _service.GetStatus();
		}

		public void Start() {
			Found.Start();
		}

		public void Stop() {
			Found.Stop();
		}

		private ServiceController Found => _service ?? throw new InvalidOperationException("The service " + _serviceName + " is not installed.");
	}
}
