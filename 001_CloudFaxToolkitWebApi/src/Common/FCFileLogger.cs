/*
 * log4net-backed file logger. The constructor only stores the folder, file name and log name.
 * Init, guarded by a lock, runs once: it resolves and creates the folder, builds the full file
 * path, attaches a size-rolling file appender to the log4net root and fetches the named logger.
 * WriteLine uses that logger, so before Init the null reference throws inside the try and the
 * message is lost. Dispose shuts down log4net for the whole process.
 */
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using SuperCommon;

namespace CloudFaxToolkit.WebApi.Common
{
	public class FCFileLogger : FCBaseLogger
	{
		public const string MODNAME = "FCFileLogger";
		/// <summary>
		/// Lock object that makes Init's check-and-configure step atomic across threads.
		/// </summary>
		protected readonly object sync = new object();
		protected bool initialized = false;
		protected ILog logger;
		/// <summary>
		/// Holds the bare file name until Init replaces it with the combined full path.
		/// </summary>
		public string LogFile = "";
		public string LogFolder = "";
		public string LogName = "";

		public FCFileLogger()
			: this(Config.Config.LogFolder, Config.Config.LogFileName ?? "CloudFaxToolKit.log", "FileLog")
		{
		}

		public FCFileLogger(string folder, string filename, string logname = "FileLog")
			: base()
		{
			FCTrace.WriteLine("FCFileLogger constructor called.", FCFileLogger.MODNAME, LogSeverity.Info, LogVerbocity.Verbose);

			this.LogFolder = folder;
			this.LogFile = filename;
			this.LogName = logname;
		}

		public override void Init()
		{
			FCTrace.WriteLine("FCFileLogger.Init() called.", FCFileLogger.MODNAME, LogSeverity.Info, LogVerbocity.Verbose);

			lock (sync)
			{
				// Returning early keeps a second Init from attaching another appender to the root,
				// which would write every line twice.
				if (initialized) return;

				this.LogFolder = FileHelper.GetLocalWorkingFolder(this.LogFolder, "c");
				FCTrace.WriteLine("Selected Log folder is : " + this.LogFolder, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
				if (!System.IO.Directory.Exists(this.LogFolder))
				{
					System.IO.Directory.CreateDirectory(this.LogFolder);
					FCTrace.WriteLine("Fixed Log folder is : " + this.LogFolder, MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
				}
				// Combined only after the folder is resolved. If LogFile is already a rooted path,
				// Path.Combine returns it unchanged.
				this.LogFile = System.IO.Path.Combine(this.LogFolder, this.LogFile);

				var hier = (Hierarchy)LogManager.GetRepository();

				var patternLayout = new PatternLayout();
				// The layout writes only the message and CRLF, so the timestamp comes from the row
				// text FCLogMessage builds.
				patternLayout.ConversionPattern = "%m \r\n";
				patternLayout.ActivateOptions();

				var ap = new RollingFileAppender();
				ap.AppendToFile = true;
				ap.PreserveLogFileNameExtension = true;
				ap.File = this.LogFile;
				ap.Layout = patternLayout;
				// Rolls by size at 2MB and keeps up to 100 backups. With StaticLogFileName,
				// writing always goes to the same name. CountDirection 1 gives newer backups
				// higher numbers, and PreserveLogFileNameExtension puts the number before the
				// extension.
				ap.MaxSizeRollBackups = 100; //log retention
				ap.MaximumFileSize = "2MB";
				ap.RollingStyle = RollingFileAppender.RollingMode.Size;
				ap.StaticLogFileName = true;
				ap.CountDirection = 1; //count up
				ap.ActivateOptions();

				// The appender sits on the root, so loggers from this repository with any name,
				// not just LogName, write to this file.
				hier.Root.AddAppender(ap);

				// Info is the lowest level WriteLine uses, so all four levels it calls reach the
				// file.
				hier.Root.Level = Level.Info;

				hier.Configured = true;

				logger = LogManager.GetLogger(this.LogName);
				this.initialized = true;
				FCTrace.WriteLine("Log created: " + this.LogName + " at " + this.LogFolder, FCFileLogger.MODNAME, LogSeverity.Info, LogVerbocity.Verbose);
			}
		}

		public override void WriteLine(FCLogMessage msg)
		{
			try
			{
				var K = msg.ToDelimitedRowString("|", null);

				if (msg.Severity == LogSeverity.Info || msg.Severity == LogSeverity.Status)
					logger.Info(K);
				else
					if (msg.Severity == LogSeverity.Warning)
					logger.Warn(K);
				else
						if (msg.Severity == LogSeverity.Error)
					logger.Error(K);
				else
							if (msg.Severity == LogSeverity.UnhandledError)
					logger.Fatal(K);
				else
					logger.Info(K);
			}
			catch { }
		}

		/// <summary>
		/// Same filter-then-write path as the base class.
		/// </summary>
		public override void WriteLine(FCLogMessage msg, LogVerbocity verbocityFilter)
		{
			if (LogHelper.CheckFilter(verbocityFilter))
			{
				WriteLine(msg);
			}
		}

		#region DISPOSE   ...
		protected bool disposedValue = false; // To detect redundant calls
		/// <summary>
		/// LogManager.Shutdown closes all log4net appenders in the process, not only this logger's.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposedValue)
			{
				if (disposing)
				{
					LogManager.Shutdown();
					initialized = false;
					logger = null;
				}

				this.disposedValue = true;
			}
		}
		/// <summary>
		/// Hides the base Dispose rather than overriding it, so only calls made through an
		/// FCFileLogger-typed reference run this shutdown.
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);
		}
		#endregion//DISPOSE   ...
	}
}
