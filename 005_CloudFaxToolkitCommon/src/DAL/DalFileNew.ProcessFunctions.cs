/*
 * Converts Process records between SQLite rows and command parameters. getProcessFromSqlReaderRow
 * builds a Process column by column from a reader row. getProcessAllSqlParameters binds every
 * Process field to a named parameter on a command the caller has already created. Both helpers use
 * the same names, so a field added to one needs matching handling in the other.
 */
using System;
using System.Xml.Serialization;
using System.ServiceProcess;
using System.Security.Principal;
using System.Data.SQLite;
using SuperCommon;

namespace CloudFaxToolkit.Common.DAL
{
	public partial class DalFileNew : IDal
	{
		/// <summary>
		/// Each column is copied only when it is not DBNull, so a null column leaves the value that
		/// new Process() set.
		/// </summary>
		private Process getProcessFromSqlReaderRow(SQLiteDataReader reader)
		{
			Process process = new Process();
			// Id is stored as text and must be a GUID string, because Guid.Parse throws
			// FormatException otherwise.
			if (reader["Id"] != DBNull.Value)  process.Id = Guid.Parse(reader["Id"].ToString());
			if (reader["Arguments"] != DBNull.Value)  process.Arguments = reader["Arguments"].ToString();
			if (reader["ProcessType"] != DBNull.Value)  process.ProcessType = (ProcessType)reader["ProcessType"];
			if (reader["IntervalSecs"] != DBNull.Value)  process.IntervalSecs = (int)reader["IntervalSecs"];
			if (reader["NextStartUtc"] != DBNull.Value)  process.NextStartUtc = ((DateTime)reader["NextStartUtc"]);  
			if (reader["LastCompletedUtc"] != DBNull.Value)  process.LastCompletedUtc = ((DateTime)reader["LastCompletedUtc"]);  
			if (reader["NodeClaim"] != DBNull.Value)  process.NodeClaim = reader["NodeClaim"].ToString();
			if (reader["Status"] != DBNull.Value)  process.Status = (ProcessStatus)reader["Status"];
			if (reader["StatusInfo"] != DBNull.Value)  process.StatusInfo = reader["StatusInfo"].ToString();

			return process;
		}

		private void getProcessAllSqlParameters(Process process, SQLiteCommand cmd)
		{
			cmd.Parameters.AddWithValue("@Id", process.Id.ToString());
			// The cast to object lets the string and DBNull.Value share one type in the ??
			// expression, so a null string is bound as DBNull.
			cmd.Parameters.AddWithValue("@Arguments", process.Arguments ?? (object)DBNull.Value);
			cmd.Parameters.AddWithValue("@ProcessType", process.ProcessType);
			cmd.Parameters.AddWithValue("@IntervalSecs", process.IntervalSecs);
			// Timestamps are bound as text to whole-second precision, so a value at 12:30:45.900
			// is stored as 12:30:45 and the fraction is lost. A null timestamp becomes DBNull.
			cmd.Parameters.AddWithValue("@NextStartUtc", (process.NextStartUtc == null ? (object)DBNull.Value : (process.NextStartUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"))));
			cmd.Parameters.AddWithValue("@LastCompletedUtc", (process.LastCompletedUtc == null ? (object)DBNull.Value : (process.LastCompletedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"))));
			cmd.Parameters.AddWithValue("@NodeClaim", process.NodeClaim ?? (object)DBNull.Value);
			cmd.Parameters.AddWithValue("@Status", process.Status);
			cmd.Parameters.AddWithValue("@StatusInfo", process.StatusInfo ?? (object)DBNull.Value);
		}
	}
}
