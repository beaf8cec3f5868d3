/*
 * Reads fax records for one node from SQL Server through ADO.NET, in both the outbound and inbound
 * directions. The count and list methods pass a direction string ('Out' or 'In'), the node name
 * and a column name to shared stored procedures, which do the filtering and grouping. The rows
 * they return are converted by the row mapper for each fax type. The two claim methods instead run
 * inline T-SQL that picks one ready fax, stamps it with the caller's node in Custom8, Custom9 and
 * Custom10, and returns it, so each call hands at most one fax to a node. Every method opens and
 * disposes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {

        #region FaxInfo Count

        /// <summary>
        /// Thin wrappers that fix the direction argument of FaxInfo_Count to 'Out' or 'In'.
        /// </summary>
        public Dictionary<string,int> FaxInfoOutbound_Count(string nodeName, string groupbyColumnName)
        {
            return FaxInfo_Count(nodeName, groupbyColumnName, "Out");
        }
        public Dictionary<string, int> FaxInfoInbound_Count(string nodeName, string groupbyColumnName)
        {
            return FaxInfo_Count(nodeName, groupbyColumnName, "In");
        }

        /// <summary>
        /// Returns one entry per distinct value of groupbyColumnName for the node, mapped to the
        /// row count the stored procedure reports for it. The procedure's first column must be a
        /// string or NULL and its second an int; otherwise GetString or GetInt32 throws
        /// InvalidCastException. No rows yield an empty dictionary.
        /// </summary>
        public Dictionary<string,int> FaxInfo_Count(string nodeName, string groupbyColumnName, string dir)
        {
            Dictionary<string, int> results = new Dictionary<string, int>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("[dbo].[FaxInfo_Count_GroupByColumn]", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Direction", SqlDbType.VarChar).Value = dir;
                cmd.Parameters.Add("@Node", SqlDbType.VarChar).Value = nodeName;
                cmd.Parameters.Add("@ColumnName", SqlDbType.VarChar).Value = groupbyColumnName;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string columnValue = "";
                        // A database NULL group is stored under the literal key "null". For
                        // example, rows (NULL, 4) and ('Sent', 7) give {"null": 4, "Sent": 7}.
                        if(reader.GetValue(0) == DBNull.Value)
                        {
                            columnValue = "null";
                        }
                        else
                        {
                            columnValue = reader.GetString(0);
                        }
                        
                        Int32 count = reader.GetInt32(1);
                        
                        // Dictionary.Add throws ArgumentException on a repeated key. That happens
                        // if the procedure returns the same value twice, or a real 'null' string
                        // alongside a NULL group.
                        results.Add(columnValue,count);
                    }
                }
            }

            return results;
        }

        #endregion

        #region FaxInfo List By Column Value Null

        public List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnIsNull(string nodeName, string columnName, bool not)
        {
            List<FaxInfoOutbound> results = new List<FaxInfoOutbound>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("[dbo].[FaxInfo_List_ByColumnValue_IsNull]", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Direction", SqlDbType.VarChar).Value = "Out";
                cmd.Parameters.Add("@Node", SqlDbType.VarChar).Value = nodeName;
                cmd.Parameters.Add("@ColumnName", SqlDbType.VarChar).Value = columnName;
                cmd.Parameters.Add("@Not", SqlDbType.Bit).Value = not;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a FaxInfoOutbound through the shared outbound mapper,
                        // so this list and the claim method build their objects the same way.
                        FaxInfoOutbound faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);
                        results.Add(faxInfoOutbound);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Inbound twin of the method above; it differs only in the 'In' direction and the inbound
        /// mapper.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInbound_List_ByColumnIsNull(string nodeName, string columnName, bool not)
        {
            List<FaxInfoInbound> results = new List<FaxInfoInbound>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("[dbo].[FaxInfo_List_ByColumnValue_IsNull]", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Direction", SqlDbType.VarChar).Value = "In";
                cmd.Parameters.Add("@Node", SqlDbType.VarChar).Value = nodeName;
                cmd.Parameters.Add("@ColumnName", SqlDbType.VarChar).Value = columnName;
                cmd.Parameters.Add("@Not", SqlDbType.Bit).Value = not;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoInbound faxInfoInbound = getFaxInfoInboundFromSqlReaderRow(reader);

                        results.Add(faxInfoInbound);
                    }
                }
            }

            return results;
        }

        #endregion

        #region FaxInfo Select

        public List<FaxInfoOutbound> FaxInfoOutbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not)
        {
            List<FaxInfoOutbound> results = new List<FaxInfoOutbound>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("[dbo].[FaxInfo_List_ByColumnValue_String]", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Direction", SqlDbType.VarChar).Value = "Out";
                cmd.Parameters.Add("@Node", SqlDbType.VarChar).Value = nodeName;
                cmd.Parameters.Add("@ColumnName", SqlDbType.VarChar).Value = columnName;
                // columnValue always travels as a varchar, whatever the type of the named column.
                cmd.Parameters.Add("@ColumnValue", SqlDbType.VarChar).Value = columnValue;
                cmd.Parameters.Add("@Not", SqlDbType.Bit).Value = not;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);
                        
                        results.Add(faxInfoOutbound);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Same query for inbound faxes, with direction 'In'.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInbound_List_ByColumnValue(string nodeName, string columnName, string columnValue, bool not)
        {
            List<FaxInfoInbound> results = new List<FaxInfoInbound>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("[dbo].[FaxInfo_List_ByColumnValue_String]", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Direction", SqlDbType.VarChar).Value = "In";
                cmd.Parameters.Add("@Node", SqlDbType.VarChar).Value = nodeName;
                cmd.Parameters.Add("@ColumnName", SqlDbType.VarChar).Value = columnName;
                cmd.Parameters.Add("@ColumnValue", SqlDbType.VarChar).Value = columnValue;
                cmd.Parameters.Add("@Not", SqlDbType.Bit).Value = not;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoInbound faxInfoInbound = getFaxInfoInboundFromSqlReaderRow(reader);
                        
                        results.Add(faxInfoInbound);
                    }
                }
            }

            return results;
        }

        #endregion

        #region FaxInfo Claim

        /// <summary>
        /// Claims one inbound fax whose images are downloaded (ImageDownloadStatus = 1) and that is
        /// not yet claimed (Custom10 null). It marks the fax as claimed by nodeName and returns it,
        /// or returns null when none qualify. A claimed row's Custom10 is no longer null, so later
        /// calls move on to other rows.
        /// </summary>
        public FaxInfoInbound FaxConnect_FaxInfoInbound_ClaimFax(string nodeName)
        {
            // The batch first stamps one eligible row with a fresh random token through UPDATE
            // TOP(1). It then looks up that row's WfApiId by the token, so it finds the row it
            // just marked rather than re-running the eligibility test. The second UPDATE replaces
            // the token with 'In_Claimed' and records the UTC claim time in Custom8 and the node
            // in Custom9. If nothing qualified, @id stays null, the later statements touch no rows
            // and the final SELECT is empty. The UPDATE statements return no result sets, so the
            // reader sees only the final SELECT.
            string sql = @"
declare @temp nvarchar(255) = cast(newid() as nvarchar(255))
declare @id uniqueidentifier 

update top(1) [FaxInfoInbound]
set [Custom10] = @temp
where [Custom10] is null
and [ImageDownloadStatus] = 1

set @id = (
select top(1) [WfApiId]
from [FaxInfoInbound]
where [Custom10] = @temp
)

update [FaxInfoInbound]
set [Custom8] = getutcdate(),
[Custom9] = @NodeName,
[Custom10] = 'In_Claimed'
where [WfApiId] = @id

select * from [FaxInfoInbound]
where [WfApiId] = @id
";

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand(sql, cn);
                cmd.CommandType = System.Data.CommandType.Text;

                // A null node name is stored in Custom9 as an empty string rather than as NULL.
                cmd.Parameters.Add("@NodeName", SqlDbType.VarChar, 255).Value = (object)nodeName ?? string.Empty;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    try
                    {
                        // Only the first returned row is mapped; any further rows with the same
                        // WfApiId are ignored.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            FaxInfoInbound faxInfoInbound = getFaxInfoInboundFromSqlReaderRow(reader);

                            return faxInfoInbound;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Outbound counterpart: claims one fax whose Custom10 is 'Out_Sent' and whose
        /// WfApiFaxResultRetrieveStatus is 1, finds it again by FaxId, and re-marks it
        /// 'Out_Claimed'. A claimed fax no longer matches 'Out_Sent', so later calls move on to
        /// other rows.
        /// </summary>
        public FaxInfoOutbound FaxConnect_FaxInfoOutbound_ClaimFax(string nodeName)
        {
            // The steps match the inbound batch: a random token marks one row, that token locates
            // the row's FaxId, and the final UPDATE sets the claim time, node and state. When no
            // row qualifies, the final SELECT is empty and the method returns null.
            string sql = @"
declare @temp nvarchar(255) = cast(newid() as nvarchar(255))
declare @id uniqueidentifier 

update top(1) [FaxInfoOutbound]
set [Custom10] = @temp
where [Custom10] = 'Out_Sent'
and [WfApiFaxResultRetrieveStatus] = 1

set @id = (
select top(1) [FaxId]
from [FaxInfoOutbound]
where [Custom10] = @temp
)

update [FaxInfoOutbound]
set [Custom8] = getutcdate(),
[Custom9] = @NodeName,
[Custom10] = 'Out_Claimed'
where [FaxId] = @id

select * from [FaxInfoOutbound]
where [FaxId] = @id
";

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand(sql, cn);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add("@NodeName", SqlDbType.VarChar, 255).Value = (object)nodeName ?? string.Empty;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    try
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            FaxInfoOutbound faxInfoOutbound = getFaxInfoOutboundFromSqlReaderRow(reader);
                            return faxInfoOutbound;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }

        #endregion
    }
}
