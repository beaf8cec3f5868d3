/*
 * Serializable record of one log entry. It has three text forms. The XML form from ToXMLString
 * (also ToString) is what FCTrace writes and what Parse reads back. The delimited row form is used
 * by the file, CSV and console loggers, and the matching header form gives the column names. The
 * full constructor fills any blank user, machine or process name from Config, so callers only need
 * to pass a message.
 */
using System;
using System.Linq;
using System.Xml;
using CloudFaxToolkit.WebApi.Config;

namespace CloudFaxToolkit.WebApi.Common
{
	[Serializable]
	public class FCLogMessage
	{
		/// <summary>
		/// Set when the object is created. The XML form does not carry it, so a parsed message gets
		/// the time it was parsed.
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

		/// <summary>
		/// A null or empty moduleName becomes "" and a missing severity becomes Info, while the
		/// parameterless constructor leaves Status. A blank user, machine or process name is taken
		/// from Config.
		/// </summary>
		public FCLogMessage(
			string message,
			string moduleName = null,
			LogSeverity? severity = null,
			string user = null,
			string machineName = null,
			string processName = null
		)
		{
			this.Message = message;
			this.ModuleName = string.IsNullOrEmpty(moduleName) ? "" : moduleName;
			this.Severity = severity.HasValue ? severity.Value : LogSeverity.Info;
			this.UserName = string.IsNullOrEmpty(user) ? Config.Config.WindowsUserName : user;
			this.MachineName = string.IsNullOrEmpty(machineName) ? Config.Config.LocalHostName : machineName;
			this.ProcessName = string.IsNullOrEmpty(processName) ? Config.Config.ProcessName : processName;
		}

		/// <summary>
		/// Stores "Exception: " followed by e.ToString(). A null e throws before the other
		/// constructor runs.
		/// </summary>
		public FCLogMessage(
			Exception e,
			string moduleName = null,
			LogSeverity? severity = null,
			string user = null,
			string machineName = null,
			string processName = null
		) : this("Exception: " + e.ToString(), moduleName, severity, user, machineName, processName)
		{
		}

		/// <summary>
		/// Returns null when the text has no "&lt;WfT&gt;". Otherwise all six child elements must
		/// be present, and Sev must hold a LogSeverity name. A missing node throws
		/// NullReferenceException and a bad name throws from Enum.Parse. XmlResolver is null, so no
		/// external resources are loaded.
		/// </summary>
		public static FCLogMessage Parse(string traceLine)
		{
			if (traceLine.IndexOf("<WfT>") == -1)
				return null;

			FCLogMessage ret = new FCLogMessage();

			var doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(traceLine);
			XmlNode item = null;
			item = doc.SelectSingleNode("/WfT/Msg");
			ret.Message = item.InnerText;
			item = doc.SelectSingleNode("/WfT/Sev");
			ret.Severity = (LogSeverity)Enum.Parse(typeof(LogSeverity), item.InnerText);
			item = doc.SelectSingleNode("/WfT/HN");
			ret.MachineName = item.InnerText;
			item = doc.SelectSingleNode("/WfT/PN");
			ret.ProcessName = item.InnerText;
			item = doc.SelectSingleNode("/WfT/MN");
			ret.ModuleName = item.InnerText;
			item = doc.SelectSingleNode("/WfT/U");
			ret.UserName = item.InnerText;

			return ret;
		}

		public override string ToString()
		{
			string ret = ToXMLString();
			return ret;
		}

		public string ToXMLString()
		{
			// String fields are escaped with SecurityElement.Escape, and LoadXml in Parse turns
			// the entities back into text. Severity is an enum name, so it is inserted as is.
			string ret = "<WfT><Msg>{0}</Msg><Sev>{1}</Sev><HN>{2}</HN><PN>{3}</PN><MN>{4}</MN><U>{5}</U></WfT>";
			ret = string.Format(
				ret,
				System.Security.SecurityElement.Escape(Message),
				this.Severity.ToString(),
				System.Security.SecurityElement.Escape(this.MachineName),
				System.Security.SecurityElement.Escape(this.ProcessName),
				System.Security.SecurityElement.Escape(this.ModuleName),
				System.Security.SecurityElement.Escape(this.UserName)
			);
			return ret;
		}

		/// <summary>
		/// Seven fields in a fixed order: the UTC date and time in the current culture's short
		/// formats, then message, severity, machine, process, module and user. A null or empty
		/// escape leaves them bare. With the default quote, "a" and "b" with delimiter "," give
		/// "a","b".
		/// </summary>
		public string ToDelimitedRowString(string delimiter = ",", string escape = "\"")
		{
			return string.Join(delimiter, new[] {
								AddEscape(this.UtcDate.ToShortDateString()+" "+ this.UtcDate.ToShortTimeString(), escape) ,
								AddEscape(this.Message, escape) ,
								AddEscape(this.Severity.ToString(), escape) ,
								AddEscape(this.MachineName, escape) ,
								AddEscape(this.ProcessName, escape) ,
								AddEscape(this.ModuleName, escape) ,
								AddEscape(this.UserName, escape)
								});
		}

		/// <summary>
		/// Header names in the same order as the fields in ToDelimitedRowString.
		/// </summary>
		public string ToDelimitedColumnString(string delimiter = ",", string escape = "\"")
		{
			return string.Join(delimiter, new[] {
								AddEscape("Dtm", escape) ,
								AddEscape("Msg", escape) ,
								AddEscape("Sev", escape) ,
								AddEscape("HN", escape) ,
								AddEscape("PN", escape) ,
								AddEscape("MN", escape) ,
								AddEscape("U", escape)
								});
		}

		/// <summary>
		/// Only wraps the item in the escape string. Characters inside the item are left unchanged.
		/// </summary>
		private string AddEscape(string item, string escape = null)
		{
			if (string.IsNullOrEmpty(escape))
				return item;
			else
				return escape + item + escape;
		}
	}
}
