/*
 * Performs Windows management actions on a local or remote machine, mostly by building wmic.exe
 * command lines: reading the OS caption, listing, starting, stopping and recycling services, and
 * listing, killing or creating processes. Every wmic line starts with the prefix from
 * GetWmicLeadString, which adds optional node, user and password switches. Console variants hand
 * the whole line to cmd.exe through RunInConsole and return at once. The NoConsole variants strip
 * the executable name, run wmic through RunProcess, and parse its RAWXML or text output.
 * RestartMachine, unless given Reboot_WMIC, connects through System.Management instead and invokes
 * Reboot on Win32_OperatingSystem.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Management;
using System.Xml;
using System.Diagnostics;

namespace SELVILOR.SDK.Common
{
    public class FCManagement
    {
        /// <summary>
        /// This name is removed from the lead string whenever wmic is started directly rather than
        /// through cmd.exe.
        /// </summary>
        const string WMIC_EXE = "wmic.exe";

        /// <summary>
        /// Most methods act only when cmd has their matching value. The listing methods use it to
        /// choose between a WF-filtered list and a full list. Reboot selects the System.Management
        /// path in RestartMachine.
        /// </summary>
        public enum MgtCommand
        {
            Reboot,
            Reboot_WMIC,
            ShowAllService_WMIC,
            ShowWfService_WMIC,
            StartService_WMIC,
            StopService_WMIC,
            RecycleService_WMIC,
            ShowAllProcess_WMIC,
            ShowWfProcess_WMIC,
            KillProcess_WMIC,
            CreateProcess_WMIC,
            GetOSType_WMIC,
        }

        public static OSVersion OSType(string machineName, string username = "", string password = "",
            MgtCommand cmd = MgtCommand.GetOSType_WMIC)
        {
            // For example, machine "SRV1" without credentials gives wmic.exe /NODE:"SRV1" followed
            // by blank parts and OS get caption,version. Removing the executable name and trimming
            // leaves the arguments passed to wmic.
            string args = GetWmicLeadString(machineName, username, password) + "OS get caption,version";
            CommandObj cmdObj = new CommandObj();
            string output = cmdObj.Run(WMIC_EXE, args.Replace(WMIC_EXE, "").Trim(), "", "");
            // Tests run in order and the first match wins. "Windows 2000 Server" must be tested
            // before "Windows 2000" because the shorter text is contained in the longer one.
            // Output matching none of the texts returns Unknown.
            if (output.Contains("Windows 7"))
                return OSVersion.Win7;
            else if (output.Contains("Windows 8"))
                return OSVersion.Win8;
            else if (output.Contains("Server 2003"))
                return OSVersion.Win2003Server;
            else if (output.Contains("Server 2008"))
                return OSVersion.Win2008Server;
            else if (output.Contains("Windows XP"))
                return OSVersion.WinXP;
            else if (output.Contains("Windows 2000 Server"))
                return OSVersion.Win2KServer;
            else if (output.Contains("Windows 2000"))
                return OSVersion.Win2KPro;
            else if (output.Contains("Windows Vista"))
                return OSVersion.WinVista;
            else
                return OSVersion.Unknown;
        }

        public static void ShowService(string machineName, string username = "", string password = "",
            MgtCommand cmd = MgtCommand.ShowWfService_WMIC, bool leaveopen = true)
        {
            // {0} receives either a WQL where clause or nothing.
            string args = GetWmicLeadString(machineName, username, password) + "service {0} get caption,name,state";
            // WQL LIKE with % matches any caption beginning with WF. Any cmd other than
            // ShowWfService_WMIC drops the filter and lists every service.
            string filter = "where \"caption like 'WF%'\"";
            if (cmd != MgtCommand.ShowWfService_WMIC)
                filter = "";
            args = String.Format(args, filter);
            RunInConsole(args, leaveopen);
        }

        public static void Reboot(string machineName, string username = "", string password = "",
            MgtCommand cmd = MgtCommand.Reboot_WMIC, bool leaveopen = true)
        {
            // With any other cmd value this method does nothing.
            if (cmd == MgtCommand.Reboot_WMIC)
            {
                string args = GetWmicLeadString(machineName, username, password) + "os where primary=TRUE call reboot";
                RunInConsole(args, leaveopen);
            }
        }

        public static void StartService(string machineName, string username = "", string password = "",
            string serviceCaption = "",
            MgtCommand cmd = MgtCommand.StartService_WMIC, bool leaveopen = true)
        {
            // A blank caption does nothing. Double quotes are removed from the caption so it stays
            // inside the quoted where value.
            if (cmd == MgtCommand.StartService_WMIC && serviceCaption.Trim() != "")
            {
                string args = GetWmicLeadString(machineName, username, password) +
                              "service where caption=\"{0}\" call startservice";
                args = String.Format(args, serviceCaption.Trim().Replace("\"", ""));
                RunInConsole(args, leaveopen);
            }
        }

        public static void StopService(string machineName, string username = "", string password = "",
            string serviceCaption = "",
            MgtCommand cmd = MgtCommand.StopService_WMIC, bool leaveopen = true)
        {
            if (cmd == MgtCommand.StopService_WMIC && serviceCaption.Trim() != "")
            {
                string args = GetWmicLeadString(machineName, username, password) +
                              "service where caption=\"{0}\" call stopservice";
                args = String.Format(args, serviceCaption.Trim().Replace("\"", ""));
                RunInConsole(args, leaveopen);
            }
        }

        public static void RecycleService(string machineName, string username = "", string password = "",
            string serviceCaption = "",
            MgtCommand cmd = MgtCommand.RecycleService_WMIC, bool leaveopen = true)
        {
            if (cmd == MgtCommand.RecycleService_WMIC && serviceCaption.Trim() != "")
            {
                string stopCmd = String.Format(
                    GetWmicLeadString(machineName, username, password) +
                    "service where caption=\"{0}\" call stopservice", serviceCaption.Trim().Replace("\"", ""));
                string startCmd = String.Format(
                    GetWmicLeadString(machineName, username, password) +
                    "service where caption=\"{0}\" call startservice", serviceCaption.Trim().Replace("\"", ""));
                // cmd.exe runs commands joined by a single & one after the other, so the start
                // command runs whether or not the stop command succeeded.
                string args = stopCmd + " & " + startCmd;
                RunInConsole(args, leaveopen);
            }
        }

        public static void KillProcess(string machineName, string username = "", string password = "",
            string processName = "winword.exe",
            MgtCommand cmd = MgtCommand.KillProcess_WMIC, bool leaveopen = true)
        {
            // The where clause matches by name, so every process with that name on the target is
            // terminated; the default name is winword.exe.
            if (cmd == MgtCommand.KillProcess_WMIC && processName.Trim() != "")
            {
                string args = GetWmicLeadString(machineName, username, password) +
                              "process where name=\"{0}\" call terminate";
                args = String.Format(args, processName.Trim().Replace("\"", ""));
                RunInConsole(args, leaveopen);
            }
        }

        /// <summary>
        /// Restarts the current machine
        /// </summary>
        public static void RestartMachine()
        {
            // Passes MgtCommand.Reboot, which selects the System.Management path. If
            // Config.LocalHostName equals Environment.MachineName, the local namespace is used.
            RestartMachine(Config.LocalHostName, "", "", MgtCommand.Reboot);
        }

        /// <summary>
        /// Restarts the given machine
        /// </summary>
        /// <param name="machineName">The machine to restart</param>
        /// <param name="username">A username with the privilages to restart the machines involved</param>
        /// <param name="password">A password</param>
        public static void RestartMachine(string machineName, string username = "", string password = "",
            MgtCommand cmd = MgtCommand.Reboot)
        {
            ManagementScope scope = null;
            ConnectionOptions options = null;
            ObjectQuery objectQuery = null;
            ManagementObjectSearcher mgtSearcher = null;

            // Reboot_WMIC hands off to the console wmic reboot and returns; every other value
            // continues with System.Management below.
            if (cmd == MgtCommand.Reboot_WMIC)
            {
                Reboot(machineName, username, password, cmd);
                return;
            }

            try
            {
                options = new ConnectionOptions();
                options.Impersonation = ImpersonationLevel.Impersonate;
                // Win32_OperatingSystem.Reboot requires the shutdown privilege to be enabled on
                // the connection, which EnablePrivileges does.
                options.EnablePrivileges = true;
                // The comparison ignores case. A local connection is made without credentials
                // because WMI rejects explicit credentials on local connections.
                if (machineName.ToUpper() == Environment.MachineName.ToUpper())
                    scope = new ManagementScope(@"\ROOT\CIMV2", options);
                else
                {
                    // A remote connection with an empty user name runs as the current user.
                    if (username.Length > 0)
                    {
                        options.Username = username;
                        options.Password = password;
                    }

                    scope = new ManagementScope(@"\\" + machineName + @"\ROOT\CIMV2", options);
                }

                scope.Connect();
                objectQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                mgtSearcher = new ManagementObjectSearcher(scope, objectQuery);
                // Each operating system instance the query returns is logged and then rebooted.
                foreach (ManagementObject x in mgtSearcher.Get())
                {
                    FCTrace.WriteLine(
                        "Restarting " + machineName + " with " + username + "'s credentials...",
                        LogSeverity.Info,
                        LogVerbocity.Verbose);

                    FCTrace.WriteLine("Caption = " + x.GetPropertyValue("Caption")?.ToString(),
                        LogSeverity.Info, LogVerbocity.Verbose);

                    FCTrace.WriteLine("Version = " + x.GetPropertyValue("Version")?.ToString(),
                        LogSeverity.Info, LogVerbocity.Verbose);

                    ManagementBaseObject outParams = x.InvokeMethod("Reboot", null, null);
                }
            }
            catch (Exception ex)
            {
                // Connection, access and query errors reach the caller.
                throw ex;
            }
        }

        #region C# Method

        /// <summary>
        /// Runs wmic directly, waits for it to finish, and returns one ServiceStatus per instance
        /// in the XML output; an empty list means nothing matched.
        /// </summary>
        public static List<ServiceStatus> NoConsole_GetServices(string machineName, string username = "",
            string password = "",
            MgtCommand cmd = MgtCommand.ShowWfService_WMIC)
        {
            List<ServiceStatus> servlist = new List<ServiceStatus>();
            string args = GetWmicLeadString(machineName, username, password) + "service {0} get caption,name,state";
            string filter = "where \"caption like 'WF%'\"";
            if (cmd != MgtCommand.ShowWfService_WMIC)
                filter = "";
            args = String.Format(args, filter);
            // RAWXML makes wmic write CIM XML in which each result is a RESULTS/CIM/INSTANCE
            // element holding PROPERTY elements with VALUE children, as queried below.
            string xmlArgs = args + " /FORMAT:RAWXML";
            xmlArgs = xmlArgs.Replace(WMIC_EXE, "").Trim();

            string result = RunProcess(WMIC_EXE, xmlArgs);

            XmlDocument xmlDoc = new XmlDocument();
            // If wmic writes anything other than well-formed XML, for example nothing at all,
            // LoadXml throws and the exception reaches the caller.
            xmlDoc.LoadXml(result);
            XmlNodeList nodes = xmlDoc.SelectNodes("//RESULTS/CIM/INSTANCE");

            for (int i = 0; i < nodes.Count; i++)
            {
                string caption = "";
                // Each property is read in its own try block. When a PROPERTY or VALUE node is
                // missing, SelectSingleNode returns null and the access throws, which leaves an
                // empty string instead of losing the whole row.
                try
                {
                    caption = nodes[i].SelectSingleNode("PROPERTY[@NAME='Caption']/VALUE").InnerText;
                }
                catch
                {

                }

                string name = "";
                try
                {
                    name = nodes[i].SelectSingleNode("PROPERTY[@NAME='Name']/VALUE").InnerText;
                }
                catch
                {

                }

                string state = "";
                try
                {
                    state = nodes[i].SelectSingleNode("PROPERTY[@NAME='State']/VALUE").InnerText;
                }
                catch
                {

                }

                ServiceStatus svc = new ServiceStatus()
                {
                    ServerName = machineName,
                    ServiceName = name,
                    ServiceCaption = caption,
                    ServiceState = state,
                };
                servlist.Add(svc);
            }

            return servlist;
        }

        public static List<ProcessStatus> NoConsole_GetProcesses(string machineName, string username = "",
            string password = "",
            MgtCommand cmd = MgtCommand.ShowWfProcess_WMIC)
        {
            List<ProcessStatus> proclist = new List<ProcessStatus>();
            // Uses the same WF caption filter and RAWXML parsing as NoConsole_GetServices, but
            // requests five process properties.
            string args = GetWmicLeadString(machineName, username, password) +
                          "process {0} get processid,name,caption,description,commandline";
            string filter = "where \"caption like 'WF%'\"";
            if (cmd != MgtCommand.ShowWfProcess_WMIC)
                filter = "";
            args = String.Format(args, filter);
            string xmlArgs = args + " /FORMAT:RAWXML";
            xmlArgs = xmlArgs.Replace(WMIC_EXE, "").Trim();

            string result = RunProcess(WMIC_EXE, xmlArgs);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(result);
            XmlNodeList nodes = xmlDoc.SelectNodes("//RESULTS/CIM/INSTANCE");

            for (int i = 0; i < nodes.Count; i++)
            {
                string caption = "";
                try
                {
                    caption = nodes[i].SelectSingleNode("PROPERTY[@NAME='Caption']/VALUE").InnerText;
                }
                catch
                {

                }

                string name = "";
                try
                {
                    name = nodes[i].SelectSingleNode("PROPERTY[@NAME='Name']/VALUE").InnerText;
                }
                catch
                {

                }

                string desc = "";
                try
                {
                    desc = nodes[i].SelectSingleNode("PROPERTY[@NAME='Description']/VALUE").InnerText;
                }
                catch
                {

                }

                string cmdLine = "";
                try
                {
                    cmdLine = nodes[i].SelectSingleNode("PROPERTY[@NAME='CommandLine']/VALUE").InnerText;
                }
                catch
                {

                }

                int pid = 0;
                try
                {
                    // The id stays 0 when missing or not an integer, and an id of 0 makes
                    // NoConsole_KillProcess fall back to matching by name.
                    pid = int.Parse(nodes[i].SelectSingleNode("PROPERTY[@NAME='ProcessId']/VALUE").InnerText);
                }
                catch
                {

                }

                ProcessStatus proc = new ProcessStatus()
                {
                    ServerName = machineName,
                    ProcessName = name,
                    ProcessCaption = caption,
                    ProcessDesc = desc,
                    ProcessCmdLine = cmdLine,
                    ProcessId = pid
                };
                proclist.Add(proc);
            }

            return proclist;
        }

        public static bool NoConsole_KillProcess(ProcessStatus process, string username = "", string password = "",
            MgtCommand cmd = MgtCommand.KillProcess_WMIC)
        {
            bool retVal = false;
            // ProcessName must be non-blank even when a process id is available.
            if (cmd == MgtCommand.KillProcess_WMIC && process.ProcessName.Trim() != "")
            {
                string argTemplate = "";
                string args = "";
                // A non-zero id targets exactly one process. With id 0 the name form is used,
                // which terminates every process with that name.
                if (process.ProcessId != 0)
                {
                    argTemplate = GetWmicLeadString(process.ServerName, username, password) +
                                  "process where processid={0} call terminate";
                    args = String.Format(argTemplate, process.ProcessId.ToString());
                }
                else
                {
                    argTemplate = GetWmicLeadString(process.ServerName, username, password) +
                                  "process where name=\"{0}\" call terminate";
                    args = String.Format(argTemplate, process.ProcessName.Trim().Replace("\"", ""));
                }

                string procArgs = args;
                procArgs = procArgs.Replace(WMIC_EXE, "").Trim();

                string myOutput = RunProcess(WMIC_EXE, procArgs);
                // Success is detected by searching wmic's output for its success text; with
                // several matched processes, one success is enough to return true.
                if (myOutput.Contains("Method execution successful"))
                    retVal = true;
            }

            return retVal;
        }

        public static bool NoConsole_CreateProcess(ProcessStatus process, string username = "", string password = "",
            MgtCommand cmd = MgtCommand.CreateProcess_WMIC)
        {
            bool retVal = false;
            // A blank command line returns false without running anything.
            if (cmd == MgtCommand.CreateProcess_WMIC && process.ProcessCmdLine.Trim() != "")
            {
                // The command line is placed inside double quotes as the single argument to
                // process call create, and success is detected the same way as for killing a
                // process.
                string argTemplate = GetWmicLeadString(process.ServerName, username, password) +
                                     "process call create \"{0}\"";
                string args = String.Format(argTemplate, process.ProcessCmdLine.Trim());

                string procArgs = args;
                procArgs = procArgs.Replace(WMIC_EXE, "").Trim();

                string myOutput = RunProcess(WMIC_EXE, procArgs);
                if (myOutput.Contains("Method execution successful"))
                    retVal = true;
            }

            return retVal;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Builds the wmic prefix with optional switches. For example, machine "SRV1" with user
        /// "adm" and no password gives wmic.exe /NODE:"SRV1" /USER:"adm" with trailing spaces; each
        /// empty part leaves only its surrounding spaces.
        /// </summary>
        private static string GetWmicLeadString(string machineName, string username = "", string password = "")
        {
            string origLead = "wmic.exe {0} {1} {2} ";
            string machineLead = "/NODE:\"{0}\"";
            string userLead = "/USER:\"{0}\"";
            string passLead = "/PASSWORD:\"{0}\"";

            // Each value is trimmed and has double quotes removed so it stays inside its quoted
            // switch. A blank value omits the switch entirely.
            if (machineName.Trim() != "")
                machineLead = String.Format(machineLead, machineName.Trim().Replace("\"", ""));
            else
                machineLead = "";

            if (username.Trim() != "")
                userLead = String.Format(userLead, username.Trim().Replace("\"", ""));
            else
                userLead = "";

            if (password.Trim() != "")
                passLead = String.Format(passLead, password.Trim().Replace("\"", ""));
            else
                passLead = "";

            return String.Format(origLead, machineLead, userLead, passLead);
        }

        /// <summary>
        /// Starts cmd.exe with the full wmic line and returns without waiting for it. /K keeps the
        /// console window open after the command finishes, and /C closes it.
        /// </summary>
        private static void RunInConsole(string commandline, bool leaveopen = true)
        {
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            if (leaveopen)
                p.StartInfo.Arguments = "/K " + commandline;
            else
                p.StartInfo.Arguments = "/C " + commandline;

            p.Start();
        }

        private static void Read(StreamReader reader)
        {
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    int i;
                    while ((i = reader.Read()) >= 0)
                        Console.Write((char)i);
                }
            }).Start();
        }

        /// <summary>
        /// Starts the program with redirected streams and no shell, collects its output, and
        /// returns only the text written to standard output.
        /// </summary>
        public static string RunProcess(string programName, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(programName, args);
            info.CreateNoWindow = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.UseShellExecute = false;

            Process procTest = Process.Start(info);
            // Closing standard input gives the child an end of input, so it cannot block waiting
            // to read from it.
            procTest.StandardInput.Close();
            string myOutput = "";
            string myError = "";
            // ReadToEnd on each stream returns only when that stream closes. The loop repeats
            // until the process reports that it has exited.
            do
            {
                myOutput += procTest.StandardOutput.ReadToEnd();
                myError += procTest.StandardError.ReadToEnd();
            } while (procTest.HasExited == false);

            procTest.Dispose();
            return myOutput;
        }

        #endregion
    }

    public class ServiceStatus
    {
        public string ServerName = "";
        public string ServiceCaption = "";
        public string ServiceName = "";
        public string ServiceState = "";

        /// <summary>
        /// WMI reports states such as Running and Stopped, and lowercasing makes the comparison
        /// ignore case. Transitional states such as Start Pending make both Started and Stopped
        /// false.
        /// </summary>
        public bool Started
        {
            get { return ServiceState.ToLower() == "running"; }
        }

        public bool Stopped
        {
            get { return ServiceState.ToLower() == "stopped"; }
        }
    }

    /// <summary>
    /// One process row; the kill method uses ServerName, ProcessId and ProcessName, and the create
    /// method uses ServerName and ProcessCmdLine.
    /// </summary>
    public class ProcessStatus
    {
        public string ServerName = "";
        public int ProcessId = 0;
        public string ProcessCaption = "";
        public string ProcessName = "";
        public string ProcessDesc = "";
        public string ProcessCmdLine = "";
    }

}
