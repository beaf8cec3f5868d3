using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace CloudFaxToolkit.Common.DAL
{
	public partial class DalFileNew : IDal
	{
		// The node column of each table: outbound faxes belong to the node that created them,
		// inbound faxes to the node that claimed them.
		private const string outboundNodeColumn = "CreationNode";
		private const string inboundNodeColumn = "NodeClaim";

		#region FaxInfo Count

		public Dictionary<string, int> FaxInfoOutbound_Count(string nodeName, string groupbyColumnName)
		{
			return FaxInfo_Count("FaxInfoOutbound", outboundNodeColumn, nodeName, groupbyColumnName);
		}

		public Dictionary<string, int> FaxInfoInbound_Count(string nodeName, string groupbyColumnName)
		{
			return FaxInfo_Count("FaxInfoInbound", inboundNodeColumn, nodeName, groupbyColumnName);
		}

		/// <summary>
		/// Counts the node's faxes per distinct value of the column. A NULL value is counted under
		/// the key "null".
		/// </summary>
		private Dictionary<string, int> FaxInfo_Count(string table, string nodeColumn, string nodeName, string groupbyColumnName)
		{
			Dictionary<string, int> results = new Dictionary<string, int>();

			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				string column = faxInfoColumn(conn, table, groupbyColumnName);
				SQLiteCommand cmd = new SQLiteCommand("SELECT " + column + " ,COUNT(*) FROM [" + table + "] WHERE [" + nodeColumn + "] = @Node GROUP BY " + column, conn);
				cmd.Parameters.AddWithValue("@Node", nodeName);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						string columnValue = reader.IsDBNull(0) ? "null" : Convert.ToString(reader.GetValue(0));
						results.Add(columnValue, Convert.ToInt32(reader.GetValue(1)));
					}
				}
			}

			return results;
		}

		#endregion

		#region FaxInfo List By Column Value Null

		/// <summary>
		/// The node's outbound faxes whose column is NULL, or is not NULL when not is true.
		/// </summary>
		public List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnIsNull(string nodeName, string columnName, bool not)
		{
			List<FaxInfoOutbound> results = new List<FaxInfoOutbound>();

			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM [FaxInfoOutbound] WHERE [" + outboundNodeColumn + "] = @Node AND " + faxInfoColumn(conn, "FaxInfoOutbound", columnName) + (not ? " IS NOT NULL" : " IS NULL"), conn);
				cmd.Parameters.AddWithValue("@Node", nodeName);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						results.Add(getFaxInfoOutboundFromSqlReaderRow(reader));
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Inbound version of the IS NULL listing, with the same meaning for not.
		/// </summary>
		public List<FaxInfoInbound> FaxInfoInbound_List_ByColumnIsNull(string nodeName, string columnName, bool not)
		{
			List<FaxInfoInbound> results = new List<FaxInfoInbound>();

			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM [FaxInfoInbound] WHERE [" + inboundNodeColumn + "] = @Node AND " + faxInfoColumn(conn, "FaxInfoInbound", columnName) + (not ? " IS NOT NULL" : " IS NULL"), conn);
				cmd.Parameters.AddWithValue("@Node", nodeName);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						results.Add(getFaxInfoInboundFromSqlReaderRow(reader));
					}
				}
			}

			return results;
		}

		#endregion

		#region FaxInfo Select

		/// <summary>
		/// The node's outbound faxes whose column equals columnValue, or differs from it (NULL
		/// included) when not is true.
		/// </summary>
		public List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not)
		{
			List<FaxInfoOutbound> results = new List<FaxInfoOutbound>();

			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM [FaxInfoOutbound] WHERE [" + outboundNodeColumn + "] = @Node AND " + faxInfoColumn(conn, "FaxInfoOutbound", columnName) + (not ? " IS NOT @ColumnValue" : " IS @ColumnValue"), conn);
				cmd.Parameters.AddWithValue("@Node", nodeName);
				cmd.Parameters.AddWithValue("@ColumnValue", columnValue);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						results.Add(getFaxInfoOutboundFromSqlReaderRow(reader));
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Inbound version of the column value listing.
		/// </summary>
		public List<FaxInfoInbound> FaxInfoInbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not)
		{
			List<FaxInfoInbound> results = new List<FaxInfoInbound>();

			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM [FaxInfoInbound] WHERE [" + inboundNodeColumn + "] = @Node AND " + faxInfoColumn(conn, "FaxInfoInbound", columnName) + (not ? " IS NOT @ColumnValue" : " IS @ColumnValue"), conn);
				cmd.Parameters.AddWithValue("@Node", nodeName);
				cmd.Parameters.AddWithValue("@ColumnValue", columnValue);

				using (SQLiteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						results.Add(getFaxInfoInboundFromSqlReaderRow(reader));
					}
				}
			}

			return results;
		}

		#endregion

		#region FaxInfo Claim

		/// <summary>
		/// Claims one downloaded inbound fax that no node has claimed yet (Custom10 NULL): Custom8
		/// gets the claim time, Custom9 the node, Custom10 'In_Claimed'. Returns null when none is left.
		/// </summary>
		public FaxInfoInbound FaxConnect_FaxInfoInbound_ClaimFax(string nodeName)
		{
			string id = claimFax("FaxInfoInbound", "WfApiId", "[Custom10] IS NULL AND [ImageDownloadStatus] = 1", "In_Claimed", nodeName);
			return id == null ? null : FaxInfoInboundGetById(Guid.Parse(id));
		}

		/// <summary>
		/// Claims one sent outbound fax whose result has been retrieved (Custom10 'Out_Sent') the same
		/// way, setting Custom10 to 'Out_Claimed'. Returns null when none is left.
		/// </summary>
		public FaxInfoOutbound FaxConnect_FaxInfoOutbound_ClaimFax(string nodeName)
		{
			string id = claimFax("FaxInfoOutbound", "FaxId", "[Custom10] = 'Out_Sent' AND [WfApiFaxResultRetrieveStatus] = 1", "Out_Claimed", nodeName);
			return id == null ? null : FaxInfoOutboundGetById(Guid.Parse(id));
		}

		/// <summary>
		/// Marks the first row the condition selects as claimed, inside one write transaction so
		/// that two nodes never claim the same row. Returns the row's key, or null.
		/// </summary>
		private string claimFax(string table, string keyColumn, string condition, string claimedMarker, string nodeName)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connectionString))
			{
				conn.Open();

				using (SQLiteTransaction transaction = conn.BeginTransaction())
				{
					SQLiteCommand select = new SQLiteCommand("SELECT [" + keyColumn + "] FROM [" + table + "] WHERE " + condition + " LIMIT 1", conn, transaction);
					object key = select.ExecuteScalar();
					if (key == null || key == DBNull.Value)
					{
						return null;
					}

					SQLiteCommand update = new SQLiteCommand("UPDATE [" + table + "] SET [Custom8] = @ClaimUtc ,[Custom9] = @NodeName ,[Custom10] = @Claimed WHERE [" + keyColumn + "] = @Key", conn, transaction);
					update.Parameters.AddWithValue("@ClaimUtc", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
					update.Parameters.AddWithValue("@NodeName", (object)nodeName ?? string.Empty);
					update.Parameters.AddWithValue("@Claimed", claimedMarker);
					update.Parameters.AddWithValue("@Key", key.ToString());
					update.ExecuteNonQuery();

					transaction.Commit();
					return key.ToString();
				}
			}
		}

		#endregion

		/// <summary>
		/// A column name can't be a parameter: it is taken only when the table has such a column, and
		/// bracketed.
		/// </summary>
		private static string faxInfoColumn(SQLiteConnection conn, string table, string columnName)
		{
			SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM pragma_table_info(@Table) WHERE name = @Column COLLATE NOCASE", conn);
			cmd.Parameters.AddWithValue("@Table", table);
			cmd.Parameters.AddWithValue("@Column", columnName);
			if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
			{
				throw new ArgumentException("No column " + columnName + " in " + table + ".", "columnName");
			}
			return "[" + columnName + "]";
		}
	}
}
