/*
 * Provides the logging, configuration and process-wide helpers used across the toolkit. Config
 * lazily reads app settings and host facts such as user, process and IP addresses, and caches
 * them. Every logger funnels its WriteLine overloads through FCBaseLogger, which builds an
 * FCLogMessage and checks its verbosity against Config.LogVerbocity before handing it to a sink:
 * console, Trace, debug form, a log4net rolling file or CSV, or nothing. LogHelper.GetLogger picks
 * the sink from a LogType, and the caller must call Init before writing, since the file-based
 * loggers only get their log4net logger there.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;

using SuperCommon;
using CloudFaxToolkit.WebApi.Common;

using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using CloudFaxToolkit.Common;

#endregion

namespace SELVILOR.SDK.Common
	{
	#region Config

	/// <summary>
	/// Each setting is cached in a static field on first read. A "" or null field means "not read
	/// yet", so a setting that resolves to that value is read again on every access.
	/// </summary>
	public static class Config
		{
		private static string _localHostName = "";

		private static string _processName = "";
		private static string _windowsUserName = "";
		private static string _appVersion = null;

		/// <summary>
		/// A nullable field lets a parsed or fallback value be cached once and never re-read.
		/// </summary>
		private static LogVerbocity? _logVerbocity = null;

		private static LogType? _logType = null;

		private static string _logFolder = "";

		private static string _logFileName = null;

		public static LogVerbocity LogVerbocity
			{
			get
				{
				if (!_logVerbocity.HasValue)
					{
					try
						{
						// Enum.Parse throws on a missing (null) or unknown setting, so any such
						// value falls back to Verbose. Matching ignores case, so "verbose" and
						// "Verbose" both parse.
						_logVerbocity = (LogVerbocity)Enum.Parse(typeof(LogVerbocity), ConfigurationManager.AppSettings["LogVerbosity"], true);
						}
					catch
						{
						_logVerbocity = LogVerbocity.Verbose;
						}
					}
				return _logVerbocity.Value;
				}
			}

		public static LogType LogType
			{
			get
				{
				if (!_logType.HasValue)
					{
					try
						{
						// A missing or unparsable "LogType" setting gives Trace. The setter
						// overrides both the setting and the fallback.
						_logType = (LogType)Enum.Parse(typeof(LogType), ConfigurationManager.AppSettings["LogType"], true);
						}
					catch
						{
						_logType = LogType.Trace;
						}
					}
				return _logType.Value;
				}

			set
				{
				_logType = value;
				}
			}

		public static string LogFolder
			{
			get
				{
				// "LogFolder" is tried first and "LogPath" only when the first is null or empty;
				// the hard-coded folder is the last resort.
				if (string.IsNullOrEmpty(_logFolder))
					{
					try
						{
						_logFolder = ConfigurationManager.AppSettings["LogFolder"];
						}
					catch
						{
						}
					}

				if (string.IsNullOrEmpty(_logFolder))
					{
					try
						{
						_logFolder = ConfigurationManager.AppSettings["LogPath"];
						}
					catch
						{
						}
					}

				if (string.IsNullOrEmpty(_logFolder))
					{
					_logFolder = @"c:\CloudFaxToolkitLog";
					}

				return _logFolder;
				}

			set
				{
				_logFolder = value;
				}
			}

		public static string LogFileName
			{
			get
				{
				if (_logFileName == null)
					{
					try
						{
						// When the key is absent, AppSettings yields null, so the sentinel stays
						// null and the lookup repeats on every access. FCFileLogger then
						// substitutes its own default name.
						_logFileName = ConfigurationManager.AppSettings["LogFileName"];
						}
					catch
						{
						_logFileName = null;
						}
					}
				return _logFileName;
				}
			}

		public static string LocalHostName
			{
			get
				{
				if (_localHostName == "")
					{
					_localHostName = Dns.GetHostName();
					}
				return _localHostName;
				}
			}

		public static IPAddress[] LocalIpAddresses
			{
			get
				{
				return Dns.GetHostAddresses(LocalHostName);
				}
			}

		public static List<IPAddress> LocalIpAddressesV4
			{
			get
				{
				// Keeps only InterNetwork (IPv4) entries from a fresh DNS lookup; nothing here is
				// cached.
				return Dns.GetHostAddresses(LocalHostName).ToList().Where(i => i.AddressFamily == AddressFamily.InterNetwork).ToList();
				}
			}

		public static IPAddress LocalIpAddressV4
			{
			get
				{
				try
					{
					// An empty list throws here and the catch turns that, or a DNS failure, into
					// null, so callers must handle a null address.
					return LocalIpAddressesV4[0];
					}
				catch
					{
					return null;
					}
				}
			}

		public static OSVersion LocalOSVersion
			{
			get
				{
				// The checks run in order and the first substring match wins: server years are
				// tested before client names, and "Windows 8.1" contains "Windows 8" and maps to
				// Win8. A name matching none gives Unknown.
				var name = OSVersionInfo.Name;

				if (name.Contains("2000"))
					{
					return OSVersion.Win2KServer;
					}
				if (name.Contains("2003"))
					{
					return OSVersion.Win2003Server;
					}
				if (name.Contains("2008"))
					{
					return OSVersion.Win2008Server;
					}
				if (name.Contains("2012"))
					{
					return OSVersion.Win2012Server;
					}
				if (name.Contains("2016"))
					{
					return OSVersion.Win2016Server;
					}
				if (name.Contains("XP"))
					{
					return OSVersion.WinXP;
					}
				if (name.Contains("Vista"))
					{
					return OSVersion.WinVista;
					}
				if (name.Contains("Windows 7"))
					{
					return OSVersion.Win7;
					}
				if (name.Contains("Windows 8"))
					{
					return OSVersion.Win8;
					}
				if (name.Contains("Windows 10"))
					{
					return OSVersion.Win10;
					}
				return OSVersion.Unknown;
				}
			}

		public static string ProcessName
			{
			get
				{
				if (_processName == "")
					{
					_processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
					}
				return _processName;
				}
			}

		public static string WindowsUserName
			{
			get
				{
				if (_windowsUserName == "")
					{
					_windowsUserName = Environment.UserDomainName + "\\" + Environment.UserName;
					}
				return _windowsUserName;
				}
			}

		public static string AppVersion
			{
			get
				{
				if (_appVersion == null)
					{
					try
						{
						Version v = Assembly.GetEntryAssembly().GetName().Version;
						DateTime compileTime = new DateTime(2000, 1, 1).Add(new TimeSpan(864000000000*v.Build + 20000000*v.Revision));
						_appVersion = compileTime.ToString("yyyy.MMdd.HHmm");
						}
					catch
						{
						// Any failure, such as having no entry assembly, caches this text, so the
						// lookup is not retried.
						_appVersion = "Error determining version.";
						}
					}
				return _appVersion;
				}
			}
		}

	#endregion


	#region OS Error mode management

	/// <summary>
	/// Meant for a using block: the constructor sets the process error mode and keeps the previous
	/// one that SetErrorMode returns, and Dispose restores it. Dispose is an explicit interface
	/// member, so it runs only through IDisposable, which a using statement provides.
	/// </summary>
	public struct ChangeErrorMode : IDisposable
		{
		private int _oldMode;

		public ChangeErrorMode(ErrorModes mode)
			{
			_oldMode = SetErrorMode((int)mode);
			}

		void IDisposable.Dispose()
			{
			SetErrorMode(_oldMode);
			}

		[DllImport("kernel32.dll")]
		private static extern int SetErrorMode(int newMode);
		}

	#endregion


	#region ExceptionHandler

	public static class ExceptionHelper
		{
		public static void HandleUnhandledExceptions()
			{
			AppDomain domain = AppDomain.CurrentDomain;
			// Each call adds one more handler, so calling this twice publishes every unhandled
			// exception twice.
			domain.UnhandledException += UnhandledExceptionHandler;
			}

		public static void UnhandledExceptionHandler(Object sender, UnhandledExceptionEventArgs args)
			{
			// ExceptionObject is cast to Exception; the event carries it as object.
			FCException e = new FCException("UnhandledException", StatusType.UnhandledError, "ExceptionHelper.UnhandledExceptionHandler", (Exception)args.ExceptionObject);
			e.Publish();
			}
		}

	#endregion


	#region FCBaseLogger

	/// <summary>
	/// Every convenience overload wraps its arguments in an FCLogMessage and goes through
	/// WriteLine(msg, verbocity), which applies the verbosity filter. Only then is the abstract
	/// WriteLine(msg) called, and subclasses put the actual output there.
	/// </summary>
	public abstract class FCBaseLogger : ILogger, IDisposable
		{
		public const string MODNAME = "FCBaseLogger";

		public abstract void Init();

		public abstract void WriteLine(FCLogMessage msg);

		public virtual void WriteLine(string message, LogSeverity severity, LogVerbocity verbocity)
			{
			WriteLine(new FCLogMessage(message, "", severity), verbocity);
			}

		public virtual void WriteLine(List<string> messages, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose)
			{
			// Each string becomes its own message and is filtered on its own, all with the same
			// severity and verbosity.
			messages.ForEach(i => WriteLine(new FCLogMessage(i, "", severity), verbocity));
			}

		public virtual void WriteLine(string message, string moduleName, LogSeverity severity, LogVerbocity verbocity)
			{
			WriteLine(new FCLogMessage(message, moduleName, severity), verbocity);
			}

		public virtual void WriteLine(string message, string moduleName, string user, LogSeverity severity, LogVerbocity verbocity)
			{
			WriteLine(new FCLogMessage(message, moduleName, severity, user), verbocity);
			}

		public virtual void WriteLine(Exception e, string moduleName = "", string user = "", LogSeverity severity = LogSeverity.Error, LogVerbocity verbocity = LogVerbocity.Silent)
			{
			WriteLine(new FCLogMessage(e, moduleName, severity, user), verbocity);
			}

		public virtual void WriteLine(FCLogMessage msg, LogVerbocity verbocity)
			{
			if (LogHelper.CheckFilter(verbocity))
				{
				WriteLine(msg);
				}
			}

		public virtual void Dispose()
			{
			}
		}

	#endregion

	#region FCConsoleLogger

	public class FCConsoleLogger : FCBaseLogger
		{
		public const string MODNAME = "FCConsoleLogger";

		public FCConsoleLogger()
			{
			}

		public override void Init()
			{
			}

		/// <summary>
		/// The row uses "|" with no quoting. A console write failure is swallowed so that logging
		/// never throws into the caller.
		/// </summary>
		public override void WriteLine(FCLogMessage msg)
			{
			try
				{
				Console.WriteLine(msg.ToDelimitedRowString("|", ""));
				}
			catch
				{
				}
			}

		public override void Dispose()
			{
			}
		}

	#endregion


	#region FCCsvLogger

	public class FCCsvLogger : FCFileLogger
		{
		public const string MODNAME = "FCCsvLogger";

		public FCCsvLogger() : this(Config.LogFolder, "CloudFaxToolKit.csv", "CsvLog")
			{
			}

		public FCCsvLogger(string folder, string filename, string logname = "CsvLog") : base(folder, filename, logname)
			{
			try
				{
				FCLogMessage msg = new FCLogMessage();
				logger.Info(msg.ToDelimitedColumnString());
				}
			catch
				{
				}
			}

		/// <summary>
		/// Uses the default comma separator with double-quote wrapping, unlike the pipe format of
		/// the base file logger. The severity-to-log4net level mapping is the same.
		/// </summary>
		public override void WriteLine(FCLogMessage msg)
			{
			try
				{
				string message = msg.ToDelimitedRowString();

				if (msg.Severity == LogSeverity.Info || msg.Severity == LogSeverity.Status)
					{
					logger.Info(message);
					}
				else if (msg.Severity == LogSeverity.Warning)
					{
					logger.Warn(message);
					}
				else if (msg.Severity == LogSeverity.Error)
					{
					logger.Error(message);
					}
				else if (msg.Severity == LogSeverity.UnhandledError)
					{
					logger.Fatal(message);
					}
				else
					{
					logger.Info(message);
					}
				}
			catch
				{
				}
			}
		}

	#endregion

	#region FCDebugFormLogger

	public class FCDebugFormLogger : FCBaseLogger
		{
		public const string MODNAME = "FCConsoleLogger";

		public FCDebugFormLogger()
			{
			}

		public override void Init()
			{
			// Switches on the debug output and opens the debug form before any WriteLine is sent
			// to it.
			Debugger.Debug = true;
			Debugger.Debug_StartForm(true);
			}

		public override void WriteLine(FCLogMessage msg)
			{
			try
				{
				Debugger.Debug_WriteLine(msg.ToDelimitedRowString("|", ""));
				}
			catch
				{
				}
			}

		public override void Dispose()
			{
			}
		}

	#endregion

	#region FCFileLogger

	public class FCFileLogger : FCBaseLogger
		{
		public const string MODNAME = "FCFileLogger";
		protected ILog logger;

		/// <summary>
		/// The default file name applies only when the LogFileName setting is absent.
		/// </summary>
		public FCFileLogger() : this(Config.LogFolder, Config.LogFileName ?? "CloudFaxToolKit.log", "FileLog")
			{
			}

		/// <summary>
		/// Guarded by sync, so Init configures log4net once per instance even if called
		/// concurrently.
		/// </summary>
		protected bool initialized = false;
		protected object sync = new object();

		public string LogFolder = "";
		public string LogFile = "";
		public string LogName = "";

		#region IDisposable Support

		protected bool disposedValue; // To detect redundant calls

		public FCFileLogger(string folder, string filename, string logname = "FileLog")
			{
			FCTrace.WriteLine("FCFileLogger constructor called.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
			LogFolder = folder;
			LogFile = filename;
			LogName = logname;
			}

		/// <summary>
		/// Must run before WriteLine: until then logger is null, and WriteLine's catch silently
		/// drops every message.
		/// </summary>
		public override void Init()
			{
			FCTrace.WriteLine("FCFileLogger.Init() called.", MODNAME, LogSeverity.Info, LogVerbocity.Verbose);

			lock (sync)
				{
				if (initialized)
					{
					return;
					}

				LogFolder = FileHelper.GetLocalWorkingFolder(LogFolder, "c");
				FCTrace.WriteLine("Selected Log folder is : " + LogFolder, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);

				if (!Directory.Exists(LogFolder))
					{
					Directory.CreateDirectory(LogFolder);
					FCTrace.WriteLine("Fixed Log folder is : " + LogFolder, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
					}

				// LogFile holds a bare name until here and a full path afterwards.
				LogFile = Path.Combine(LogFolder, LogFile);

				Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();

				PatternLayout patternLayout = new PatternLayout();
				// Writes only the message text followed by a space and CRLF; the timestamp and
				// other fields are already inside the delimited row.
				patternLayout.ConversionPattern = "%m \r\n";
				patternLayout.ActivateOptions();

				RollingFileAppender roller = new RollingFileAppender();
				roller.AppendToFile = true;
				roller.PreserveLogFileNameExtension = true;
				roller.File = LogFile;
				roller.Layout = patternLayout;
				// The file rolls when it exceeds 2MB and at most 100 numbered backups are kept.
				// With StaticLogFileName, writing always goes to the same file name.
				// PreserveLogFileNameExtension puts the backup number before the extension. With
				// CountDirection 1, newer backups get higher numbers.
				roller.MaxSizeRollBackups = 100;
				roller.MaximumFileSize = "2MB";
				roller.RollingStyle = RollingFileAppender.RollingMode.Size;
				roller.StaticLogFileName = true;
				roller.CountDirection = 1;
				roller.ActivateOptions();

				// At root level Info, log4net passes Info, Warn, Error and Fatal, which covers
				// every level WriteLine maps severities to.
				hierarchy.Root.Level = Level.Info;
				hierarchy.Root.Additivity = false;
				hierarchy.Configured = true;

				// Loggers are keyed by LogName, so two instances with the same name share one
				// log4net logger and its appenders. Turning off additivity keeps these lines out
				// of any root appenders.
				logger = LogManager.GetLogger(LogName);

				((Logger)logger.Logger).Additivity = false;
				((Logger)logger.Logger).AddAppender(roller);
				initialized = true;
				FCTrace.WriteLine("Log created: " + LogName + " at " + LogFile, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
				}
			}

		public override void WriteLine(FCLogMessage msg)
			{
			try
				{
				// A null escape means fields are joined with "|" and not wrapped in quotes.
				string message = msg.ToDelimitedRowString("|", null);

				// Status maps to Info and UnhandledError to Fatal; any severity not listed is
				// logged at Info.
				if (msg.Severity == LogSeverity.Info || msg.Severity == LogSeverity.Status)
					{
					logger.Info(message);
					}
				else if (msg.Severity == LogSeverity.Warning)
					{
					logger.Warn(message);
					}
				else if (msg.Severity == LogSeverity.Error)
					{
					logger.Error(message);
					}
				else if (msg.Severity == LogSeverity.UnhandledError)
					{
					logger.Fatal(message);
					}
				else
					{
					logger.Info(message);
					}
				}
			catch
				{
				}
			}

		public override void WriteLine(FCLogMessage msg, LogVerbocity verbocityFilter)
			{
			if (LogHelper.CheckFilter(verbocityFilter))
				{
				WriteLine(msg);
				}
			}

		protected virtual void Dispose(bool disposing)
			{
			if (!disposedValue)
				{
				if (disposing)
					{
					// LogManager.Shutdown closes all log4net appenders in the process, not only
					// this instance's, so other file loggers stop writing too.
					LogManager.Shutdown();
					initialized = false;
					logger = null;
					}
				disposedValue = true;
				}
			}

		/// <summary>
		/// Declared with new, so it runs only through an FCFileLogger-typed reference. Through
		/// FCBaseLogger, ILogger or IDisposable, the empty base Dispose runs.
		/// </summary>
		public new void Dispose()
			{
			Dispose(true);
			}

		#endregion
		}

	#endregion


	#region FCLogMessage

	[Serializable]
	public class FCLogMessage
		{
		/// <summary>
		/// Set when the object is created, including by Parse, which does not restore a logged
		/// date.
		/// </summary>
		public DateTime UtcDate = DateTime.UtcNow;

		public string Message = "";
		public LogSeverity Severity = LogSeverity.Status;
		public string MachineName = "";
		public string ProcessName = "";
		public string ModuleName = "";
		public string UserName = "";

		public FCLogMessage()
			{
			}

		public FCLogMessage(string message, string moduleName = null, LogSeverity? severity = null, string user = null, string machineName = null, string processName = null)
			{
			Message = message;

			ModuleName = string.IsNullOrEmpty(moduleName) ? "" : moduleName;
			Severity = severity ?? LogSeverity.Status;
			// Null or empty arguments fall back to the process-wide Config values, so every
			// message carries user, machine and process.
			UserName = string.IsNullOrEmpty(user) ? Config.WindowsUserName : user;
			MachineName = string.IsNullOrEmpty(machineName) ? Config.LocalHostName : machineName;
			ProcessName = string.IsNullOrEmpty(processName) ? Config.ProcessName : processName;
			}

		/// <summary>
		/// The message text is "Exception: " followed by the exception's full ToString, including
		/// its stack trace.
		/// </summary>
		public FCLogMessage(Exception e, string moduleName = null, LogSeverity? severity = null, string user = null, string machineName = null, string processName = null) : this("Exception: " + e.ToString(), moduleName, severity, user, machineName,
			processName)
			{
			}

		public static FCLogMessage Parse(string traceLine)
			{
			// if the logged message was not one of ours, return null, aka ignore it.
			if (traceLine.IndexOf("<WfT>") == -1)
				{
				return null;
				}

			FCLogMessage lm = new FCLogMessage();

			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// With no resolver, LoadXml does not fetch external entities or DTDs.
			doc.XmlResolver = null;
			doc.LoadXml(traceLine);
			System.Xml.XmlNode node = null;
			// Every element is assumed present: a missing one leaves node null and the InnerText
			// access throws. An unknown severity name makes Enum.Parse throw. Malformed XML throws
			// from LoadXml.
			node = doc.SelectSingleNode("/WfT/Msg");
			lm.Message = node.InnerText;
			node = doc.SelectSingleNode("/WfT/Sev");
			lm.Severity = (LogSeverity)Enum.Parse(typeof(LogSeverity), node.InnerText);
			node = doc.SelectSingleNode("/WfT/HN");
			lm.MachineName = node.InnerText;
			node = doc.SelectSingleNode("/WfT/PN");
			lm.ProcessName = node.InnerText;
			node = doc.SelectSingleNode("/WfT/MN");
			lm.ModuleName = node.InnerText;
			node = doc.SelectSingleNode("/WfT/U");
			lm.UserName = node.InnerText;

			return lm;
			}

		public override string ToString()
			{
			return ToXMLString();
			}

		public string ToXMLString()
			{
			string s = "<WfT><Msg>{0}</Msg><Sev>{1}</Sev><HN>{2}</HN><PN>{3}</PN><MN>{4}</MN><U>{5}</U></WfT>";
			// Text fields are XML-escaped so that Parse can read them back. Severity is written as
			// its enum name, which Enum.Parse in Parse expects.
			s = string.Format(s, System.Security.SecurityElement.Escape(Message), Severity.ToString(), System.Security.SecurityElement.Escape(MachineName), System.Security.SecurityElement.Escape(ProcessName), System.Security.SecurityElement.Escape(ModuleName), System.Security.SecurityElement.Escape(UserName));
			return s;
			}

		public string ToDelimitedRowString(string delimiter = ",", string escape = "\"")
			{
			// Field order is date, message, severity, machine, process, module, user, the same
			// order as ToDelimitedColumnString's header. With the defaults, each field is wrapped
			// in quotes, e.g. "x","Status",...
			string s = string.Join(delimiter, new[]
				{
					AddEscape(UtcDate.ToShortDateString() + " " + UtcDate.ToShortTimeString(), escape),
					AddEscape(Message, escape),
					AddEscape(Severity.ToString(), escape),
					AddEscape(MachineName, escape),
					AddEscape(ProcessName, escape),
					AddEscape(ModuleName, escape),
					AddEscape(UserName, escape)
				});

			return s;
			}

		public string ToDelimitedColumnString(string delimiter = ",", string escape = "\"")
			{
			// Produces the header row matching ToDelimitedRowString's column order, using the
			// short element names from the XML form.
			string s = string.Join(delimiter, new[]
				{
					AddEscape("Dtm", escape),
					AddEscape("Msg", escape),
					AddEscape("Sev", escape),
					AddEscape("HN", escape),
					AddEscape("PN", escape),
					AddEscape("MN", escape),
					AddEscape("U", escape)
				});

			return s;
			}

		private string AddEscape(string item, string escape = null)
			{
			// A null or empty escape leaves the item as is; otherwise the escape is added on both
			// sides without changing the item's content.
			if (string.IsNullOrEmpty(escape))
				{
				return item;
				}
			return escape + item + escape;
			}
		}

	#endregion


	#region FCNullLogger

	/// <summary>
	/// Overrides every overload, not just the abstract one, so no FCLogMessage is built and no
	/// filter runs.
	/// </summary>
	public class FCNullLogger : FCBaseLogger
		{
		public const string MODNAME = "FCNullLogger";

		public FCNullLogger()
			{
			}

		public override void Init()
			{
			}

		public override void WriteLine(string message, LogSeverity severity, LogVerbocity verbocity)
			{
			}

		public override void WriteLine(List<string> messages, LogSeverity severity = LogSeverity.Info, LogVerbocity verbocity = LogVerbocity.Verbose)
			{
			}

		public override void WriteLine(string message, string moduleName, LogSeverity severity, LogVerbocity verbocity)
			{
			}

		public override void WriteLine(string message, string moduleName, string user, LogSeverity severity, LogVerbocity verbocity)
			{
			}

		public override void WriteLine(Exception e, string moduleName = "", string user = "", LogSeverity severity = LogSeverity.Error, LogVerbocity verbocity = LogVerbocity.Silent)
			{
			}

		public override void WriteLine(FCLogMessage msg, LogVerbocity verbocity)
			{
			}

		public override void WriteLine(FCLogMessage msg)
			{
			}

		public override void Dispose()
			{
			}
		}

	#endregion


	#region FCTraceLogger

	public class FCTraceLogger : FCBaseLogger
		{
		public const string MODNAME = "FCTraceLogger";

		public FCTraceLogger()
			{
			}

		public override void Init()
			{
			}

		public override void WriteLine(FCLogMessage msg)
			{
			try
				{
				// Writes the XML form, so a trace listener can turn the line back into a message
				// with FCLogMessage.Parse.
				System.Diagnostics.Trace.WriteLine(msg.ToXMLString());
				}
			catch
				{
				}
			}

		public override void Dispose()
			{
			}
		}

	#endregion


	#region loghelpers

	public static class LogHelper
		{
		public static bool CheckFilter(LogVerbocity verbocity)
			{
			// A message passes when its verbosity is at most the configured level by enum order. A
			// higher Config.LogVerbocity therefore lets more messages through.
			return verbocity <= Config.LogVerbocity;
			}

		public static ILogger GetLogger(LogType type)
			{
			// The returned logger is not initialized, so the caller must call Init before writing.
			// Any unlisted LogType falls back to the console logger.
			switch (type)
				{
				case LogType.Console:
					return new FCConsoleLogger();
				case LogType.Csv:
					return new FCCsvLogger();
				case LogType.File:
					return new FCFileLogger();
				case LogType.Null:
					return new FCNullLogger();
				case LogType.Trace:
					return new FCTraceLogger();
				case LogType.DebugForm:
					return new FCDebugFormLogger();
				default:
					return new FCConsoleLogger();
				}
			}
		}

	#endregion
	}
