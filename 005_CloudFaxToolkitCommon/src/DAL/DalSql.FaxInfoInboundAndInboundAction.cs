/*
 * Moves inbound fax records, inbound actions and outbound actions between model objects and SQL
 * Server stored procedures. Each public method opens its own pooled connection, calls one
 * procedure by name, and either binds fields through a shared parameter builder or maps result
 * rows through a shared row mapper. Insert, claim and update for the same model reuse one builder,
 * so those procedures must declare the same parameter set. Reading an InboundAction loads its fax
 * record and action config through further lookups per row, so list reads cost extra round trips.
 * Null model values become DBNull on the way in, and DBNull columns leave model properties at
 * their defaults on the way out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Mgt;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        /// <summary>
        /// Builds an OutboundActionConfig from the reader's current row. The caller must already
        /// have advanced the reader with Read(), and the result set must contain every column named
        /// here, or the indexer throws IndexOutOfRangeException. A column holding DBNull leaves
        /// that property at whatever the OutboundActionConfig constructor sets.
        /// </summary>
        private OutboundActionConfig getOutboundActionConfigFromSqlReaderRow(SqlDataReader reader)
        {
            OutboundActionConfig config = new OutboundActionConfig();

            // The column comes back boxed; going through ToString and Guid.Parse yields the same
            // Guid, and a string column would also load as long as it holds a Guid in a standard
            // format.
            if (reader["Id"] != DBNull.Value) config.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["SourceId"] != DBNull.Value) config.SourceId = Guid.Parse(reader["SourceId"].ToString());
            // These direct casts are unboxing, so the SQL type must match exactly: bit for bool
            // and int for the enums and the page count. A smallint or tinyint column would throw
            // InvalidCastException here.
            if (reader["Enabled"] != DBNull.Value) config.Enabled = (bool)reader["Enabled"];
            if (reader["PrintToSourceMfp"] != DBNull.Value) config.PrintToSourceMfp = (bool)reader["PrintToSourceMfp"];
            if (reader["UseResultMetaData"] != DBNull.Value) config.UseResultMetaData = (bool)reader["UseResultMetaData"];
            if (reader["UseFaxImage"] != DBNull.Value) config.UseFaxImage = (bool)reader["UseFaxImage"];
            if (reader["ActionInfo"] != DBNull.Value) config.ActionInfo = reader["ActionInfo"].ToString();
            if (reader["ResultMetaDataFileName"] != DBNull.Value) config.ResultMetaDataFileName = reader["ResultMetaDataFileName"].ToString();
            if (reader["ResultMetaDataFileExt"] != DBNull.Value) config.ResultMetaDataFileExt = reader["ResultMetaDataFileExt"].ToString();
            if (reader["ResultMetaDataSuccessTemplate"] != DBNull.Value) config.ResultMetaDataSuccessTemplate = reader["ResultMetaDataSuccessTemplate"].ToString();
            if (reader["ResultMetaDataFailureTemplate"] != DBNull.Value) config.ResultMetaDataFailureTemplate = reader["ResultMetaDataFailureTemplate"].ToString();
            if (reader["FaxImageFileName"] != DBNull.Value) config.FaxImageFileName = reader["FaxImageFileName"].ToString();
            // A boxed int unboxes straight into an int-based enum, so a stored number with no
            // named member still loads without error, as an undefined enum value.
            if (reader["ActionType"] != DBNull.Value) config.ActionType = (OutboundActionProcessorType)reader["ActionType"];
            if (reader["SourceType"] != DBNull.Value) config.SourceType = (OutboundActionSourceType)reader["SourceType"];
            if (reader["ResultMetaDataFileNameFormat"] != DBNull.Value) config.ResultMetaDataFileNameFormat = (FileNameFormat)reader["ResultMetaDataFileNameFormat"];
            if (reader["FaxImageFileNameFormat"] != DBNull.Value) config.FaxImageFileNameFormat = (FileNameFormat)reader["FaxImageFileNameFormat"];
            if (reader["FaxImageFileType"] != DBNull.Value) config.FaxImageFileType = (FileType)reader["FaxImageFileType"];
            // Unboxing a boxed DateTime to DateTime? is allowed. The DBNull check is still needed
            // because DBNull cannot be cast to DateTime?.
            if (reader["StartUtc"] != DBNull.Value) config.StartUtc = (DateTime?)reader["StartUtc"];
            if (reader["PrintPartialImage"] != DBNull.Value) config.PrintPartialImage = (bool)reader["PrintPartialImage"];
            // Read whatever PrintPartialImage holds, so a page count can be set even when partial
            // printing is off.
            if (reader["PartialPrintPageCount"] != DBNull.Value) config.PartialPrintPageCount = (int)reader["PartialPrintPageCount"];

            return config;
        }


        /// <summary>
        /// FaxInfoInbound
        /// </summary>

        public int FaxInfoInboundClaim(FaxInfoInbound faxInfoInbound)
        {
            // Returns the affected-row count SQL Server reports for the procedure; for example, 1
            // when one row changed and 0 when none matched. ExecuteNonQuery returns -1 instead if
            // the procedure runs with SET NOCOUNT ON. The initial 0 is never returned, because an
            // exception from Open or ExecuteNonQuery propagates to the caller.
            int returnValue = 0;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // The using block disposes the connection, returning it to the ADO.NET pool, even
                // when the procedure throws.
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundClaim", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // Binds the same parameter set as FaxInfoInboundUpdate, so both procedures must
                // declare every parameter the builder adds. An undeclared one makes SQL Server
                // reject the call.
                getFaxInfoInboundAllSqlParameters(faxInfoInbound, cmd);

                // Call the stored procedure
                returnValue = cmd.ExecuteNonQuery();
            }
            return returnValue;
        }
        /// <summary>
        /// Passes every field of the object, not only changed ones; how they are applied is up to
        /// the procedure. No row count is returned, so an id that matches no row goes unnoticed
        /// here.
        /// </summary>
        public void FaxInfoInboundUpdate(FaxInfoInbound faxInfoInbound)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getFaxInfoInboundAllSqlParameters(faxInfoInbound, cmd);

                // Call the stored procedure
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes by WfApiId alone and returns nothing, so deleting an id that does not exist is
        /// silent.
        /// </summary>
        public void FaxInfoInboundDeleteById(Guid wfApiId)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundDeleteById", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@WfApiId", SqlDbType.UniqueIdentifier).Value = wfApiId;

                // Call the stored procedure
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns null when the procedure yields no row. If it yields several, only the first is
        /// mapped and the rest are dropped when the reader is disposed.
        /// getInboundActionFromSqlReaderRow calls this once per action row.
        /// </summary>
        public FaxInfoInbound FaxInfoInboundGetById(Guid wfApiId)
        {
            FaxInfoInbound returnObj = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundGetById", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@WfApiId", SqlDbType.UniqueIdentifier).Value = wfApiId;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        returnObj = getFaxInfoInboundFromSqlReaderRow(reader);
                    }
                }
            }
            return returnObj;
        }
        /// <summary>
        /// Which rows count as undownloaded for the node is decided inside the procedure. This
        /// method maps each returned row in reader order and returns an empty list, not null, when
        /// none match.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetUndownloadedByNode(String nodeName)
        {
            var returnObj = new List<FaxInfoInbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundGetUndownloadedByNode", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // With Size 50, SqlClient sends at most 50 characters of nodeName, so two node
                // names sharing their first 50 characters select the same rows.
                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Each Read advances one row, so the list keeps the order the procedure
                    // returns.
                    while (reader.Read())
                    {
                        FaxInfoInbound fxInfo = getFaxInfoInboundFromSqlReaderRow(reader);
                        returnObj.Add(fxInfo);
                    }
                }
            }
            return returnObj;
        }
        /// <summary>
        /// The row limit and the comparison against nodeClaimUtc both live in the procedure; the
        /// list keeps its row order.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetTopByNodeClaimUtc(DateTime nodeClaimUtc)
        {
            var returnObj = new List<FaxInfoInbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundGetTopByNodeClaimUtc", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // SqlDbType.DateTime cannot hold DateTime.MinValue, so passing it throws a
                // SqlTypeException overflow when the command runs. Values are also rounded to
                // roughly 3.33 ms steps, which can shift an exact boundary comparison.
                cmd.Parameters.Add("@NodeClaimUtc", SqlDbType.DateTime).Value = nodeClaimUtc;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoInbound fxInfo = getFaxInfoInboundFromSqlReaderRow(reader);
                        returnObj.Add(fxInfo);
                    }
                }
            }
            return returnObj;
        }
        /// <summary>
        /// Same shape as the node-claim query but keyed by received time; the same datetime range
        /// and rounding rules apply to txReceivedUtc.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetTopByTxReceivedUtc(DateTime txReceivedUtc)
        {
            var returnObj = new List<FaxInfoInbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundGetTopByTxReceivedUtc", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@TxReceivedUtc", SqlDbType.DateTime).Value = txReceivedUtc;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoInbound fxInfo = getFaxInfoInboundFromSqlReaderRow(reader);
                        returnObj.Add(fxInfo);
                    }
                }
            }
            return returnObj;
        }
        /// <summary>
        /// Returns the rows the procedure reports as still needing actions for this node. Each row
        /// goes through the full mapper, so the list holds complete FaxInfoInbound objects ready
        /// for action creation.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetUncreatedActionsByNode(String nodeName)
        {
            var returnObj = new List<FaxInfoInbound>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoInboundGetUncreatedActionsByNode", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoInbound fxInfo = getFaxInfoInboundFromSqlReaderRow(reader);
                        returnObj.Add(fxInfo);
                    }
                }
            }
            return returnObj;
        }
        /// <summary>
        /// Adds the 26 parameters shared by FaxInfoInboundClaim and FaxInfoInboundUpdate. Strings
        /// and nullable fields become DBNull when null, while the two Guid ids and the three status
        /// enums are assigned as they are, with no DBNull fallback.
        /// </summary>
        private void getFaxInfoInboundAllSqlParameters(FaxInfoInbound faxInfoInbound, SqlCommand cmd)
        {
            cmd.Parameters.Add("@WfApiId", SqlDbType.UniqueIdentifier).Value = faxInfoInbound.WfApiId;
            cmd.Parameters.Add("@TermNumber", SqlDbType.VarChar, 50).Value = faxInfoInbound.TermNumber ?? (object)DBNull.Value;
            cmd.Parameters.Add("@WfProductId", SqlDbType.UniqueIdentifier).Value = faxInfoInbound.WfProductId;
            cmd.Parameters.Add("@OrigNumber", SqlDbType.VarChar, 50).Value = faxInfoInbound.OrigNumber ?? (object)DBNull.Value;
            cmd.Parameters.Add("@OrigCsid", SqlDbType.VarChar, 50).Value = faxInfoInbound.OrigCsid ?? (object)DBNull.Value;
            cmd.Parameters.Add("@TermCsid", SqlDbType.VarChar, 50).Value = faxInfoInbound.TermCsid ?? (object)DBNull.Value;
            // The (object) cast gives both operands of ?? a common type, since int? and DBNull
            // share none. TxTotalPages = 3 sends 3, and null sends SQL NULL.
            cmd.Parameters.Add("@TxTotalPages", SqlDbType.Int).Value = faxInfoInbound.TxTotalPages ?? (object)DBNull.Value;
            cmd.Parameters.Add("@TxReceivedUtc", SqlDbType.DateTime).Value = faxInfoInbound.TxReceivedUtc ?? (object)DBNull.Value;
            // The enum is sent under SqlDbType.Int as its numeric value, which
            // getFaxInfoInboundFromSqlReaderRow unboxes back into CallResult.
            cmd.Parameters.Add("@TxResultStatus", SqlDbType.Int).Value = faxInfoInbound.TxResultStatus;
            cmd.Parameters.Add("@NodeClaim", SqlDbType.VarChar, 50).Value = faxInfoInbound.NodeClaim ?? (object)DBNull.Value;
            cmd.Parameters.Add("@NodeClaimUtc", SqlDbType.DateTime).Value = faxInfoInbound.NodeClaimUtc ?? (object)DBNull.Value;
            // Both image paths are sized at 255 characters, so a longer path is cut to 255 when
            // sent and is read back shortened.
            cmd.Parameters.Add("@ImagePathTiff", SqlDbType.VarChar, 255).Value = faxInfoInbound.ImagePathTiff ?? (object)DBNull.Value;
            cmd.Parameters.Add("@ImagePathPdf", SqlDbType.VarChar, 255).Value = faxInfoInbound.ImagePathPdf ?? (object)DBNull.Value;
            cmd.Parameters.Add("@ImageDownloadStatus", SqlDbType.Int).Value = faxInfoInbound.ImageDownloadStatus;
            cmd.Parameters.Add("@ImageDownloadInfoStr", SqlDbType.VarChar, 255).Value = faxInfoInbound.ImageDownloadInfoStr ?? (object)DBNull.Value;
            cmd.Parameters.Add("@ActionsCreatedStatus", SqlDbType.Int).Value = faxInfoInbound.ActionsCreatedStatus;
            cmd.Parameters.Add("@Custom1", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom1 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom2", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom2 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom3", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom3 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom4", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom4 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom5", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom5 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom6", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom6 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom7", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom7 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom8", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom8 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom9", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom9 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom10", SqlDbType.VarChar, 255).Value = faxInfoInbound.Custom10 ?? (object)DBNull.Value;
        }
        /// <summary>
        /// Does the inverse of getFaxInfoInboundAllSqlParameters, setting each property from the
        /// column of the same name unless that column is DBNull. Every procedure read through this
        /// mapper must return all 26 columns, or the indexer throws IndexOutOfRangeException.
        /// </summary>
        private FaxInfoInbound getFaxInfoInboundFromSqlReaderRow(SqlDataReader reader)
        {
            FaxInfoInbound faxInfo = new FaxInfoInbound();

            // Same ToString and Guid.Parse round trip as in the config mapper, yielding the stored
            // Guid.
            if (reader["WfApiId"] != DBNull.Value) faxInfo.WfApiId = Guid.Parse(reader["WfApiId"].ToString());
            if (reader["TermNumber"] != DBNull.Value) faxInfo.TermNumber = reader["TermNumber"].ToString();
            if (reader["WfProductId"] != DBNull.Value) faxInfo.WfProductId = Guid.Parse(reader["WfProductId"].ToString());
            if (reader["OrigNumber"] != DBNull.Value) faxInfo.OrigNumber = reader["OrigNumber"].ToString();
            if (reader["OrigCsid"] != DBNull.Value) faxInfo.OrigCsid = reader["OrigCsid"].ToString();
            if (reader["TermCsid"] != DBNull.Value) faxInfo.TermCsid = reader["TermCsid"].ToString();
            // Unboxing to int? requires an int column. The DBNull check must come first, because
            // DBNull does not unbox to int?.
            if (reader["TxTotalPages"] != DBNull.Value) faxInfo.TxTotalPages = (int?)reader["TxTotalPages"];
            if (reader["TxReceivedUtc"] != DBNull.Value) faxInfo.TxReceivedUtc = (DateTime?)reader["TxReceivedUtc"];
            if (reader["TxResultStatus"] != DBNull.Value) faxInfo.TxResultStatus = (CallResult)reader["TxResultStatus"];
            if (reader["NodeClaim"] != DBNull.Value) faxInfo.NodeClaim = reader["NodeClaim"].ToString();
            if (reader["NodeClaimUtc"] != DBNull.Value) faxInfo.NodeClaimUtc = (DateTime?)reader["NodeClaimUtc"];
            if (reader["ImagePathTiff"] != DBNull.Value) faxInfo.ImagePathTiff = reader["ImagePathTiff"].ToString();
            if (reader["ImagePathPdf"] != DBNull.Value) faxInfo.ImagePathPdf = reader["ImagePathPdf"].ToString();
            // Status columns unbox to ProcessStatus, so they must be int columns; a number with no
            // named member loads without error.
            if (reader["ImageDownloadStatus"] != DBNull.Value) faxInfo.ImageDownloadStatus = (ProcessStatus)reader["ImageDownloadStatus"];
            if (reader["ImageDownloadInfoStr"] != DBNull.Value) faxInfo.ImageDownloadInfoStr = reader["ImageDownloadInfoStr"].ToString();
            if (reader["ActionsCreatedStatus"] != DBNull.Value) faxInfo.ActionsCreatedStatus = (ProcessStatus)reader["ActionsCreatedStatus"];
            if (reader["Custom1"] != DBNull.Value) faxInfo.Custom1 = reader["Custom1"].ToString();
            if (reader["Custom2"] != DBNull.Value) faxInfo.Custom2 = reader["Custom2"].ToString();
            if (reader["Custom3"] != DBNull.Value) faxInfo.Custom3 = reader["Custom3"].ToString();
            if (reader["Custom4"] != DBNull.Value) faxInfo.Custom4 = reader["Custom4"].ToString();
            if (reader["Custom5"] != DBNull.Value) faxInfo.Custom5 = reader["Custom5"].ToString();
            if (reader["Custom6"] != DBNull.Value) faxInfo.Custom6 = reader["Custom6"].ToString();
            if (reader["Custom7"] != DBNull.Value) faxInfo.Custom7 = reader["Custom7"].ToString();
            if (reader["Custom8"] != DBNull.Value) faxInfo.Custom8 = reader["Custom8"].ToString();
            if (reader["Custom9"] != DBNull.Value) faxInfo.Custom9 = reader["Custom9"].ToString();
            if (reader["Custom10"] != DBNull.Value) faxInfo.Custom10 = reader["Custom10"].ToString();

            return faxInfo;
        }




        /// <summary>
        /// InboundActions
        /// </summary>

        public void InboundActionInsert(InboundAction action)
        {
            // Inserts one action row keyed by its fax record and config ids. A server-side failure
            // such as a rejected duplicate key surfaces here as a SqlException from
            // ExecuteNonQuery.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getInboundActionAllSqlParameters(action, cmd);

                // Call the stored procedure
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Binds the same six parameters as InboundActionInsert. No row count is returned, so an
        /// update that matches no row passes silently.
        /// </summary>
        public void InboundActionUpdate(InboundAction action)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getInboundActionAllSqlParameters(action, cmd);

                // Call the stored procedure
                cmd.ExecuteNonQuery();
            }
        }
        public void InboundActionDelete(InboundAction inboundAction)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionDelete", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // Only the two ids are sent, the same pair InboundActionGet takes as its key. A
                // missing related object sends Guid.Empty instead of NULL.
                if (inboundAction.FaxInfo != null)
                    cmd.Parameters.Add("@FaxInfoInboundId", SqlDbType.UniqueIdentifier).Value = inboundAction.FaxInfo.WfApiId;
                else
                    cmd.Parameters.Add("@FaxInfoInboundId", SqlDbType.UniqueIdentifier).Value = Guid.Empty;
                
                if (inboundAction.ActionConfig != null)
                    cmd.Parameters.Add("@InboundActionConfigId", SqlDbType.UniqueIdentifier).Value = inboundAction.ActionConfig.Id;
                else
                    cmd.Parameters.Add("@InboundActionConfigId", SqlDbType.UniqueIdentifier).Value = Guid.Empty;

                // Call the stored procedure
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the node's incomplete actions as chosen by the procedure. Each row triggers two
        /// further lookups in the mapper, so n rows cost 1 + 2n procedure calls; for example, 10
        /// rows run 21 calls.
        /// </summary>
        public List<InboundAction> InboundActionGetIncomplete(String nodeName)
        {
            var returnObj = new List<InboundAction>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionGetIncomplete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        InboundAction action = getInboundActionFromSqlReaderRow(reader);
                        returnObj.Add(action);
                    }
                }
            }
            return returnObj;
        }

        /// <summary>
        /// Lists all actions of one inbound fax record, and returns an empty list when it has none.
        /// </summary>
        public List<InboundAction> InboundActionGetByFaxInfoInboundId(Guid faxInfoInboundId)
        {
            var returnObj = new List<InboundAction>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionGetByFaxInfoInboundId", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@FaxInfoInboundId", SqlDbType.UniqueIdentifier).Value = faxInfoInboundId;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        InboundAction action = getInboundActionFromSqlReaderRow(reader);
                        returnObj.Add(action);
                    }
                }
            }
            return returnObj;
        }

        /// <summary>
        /// Looks up one action by its composite key of fax id and config id. Returns null when
        /// absent, and maps only the first row if several come back.
        /// </summary>
        public InboundAction InboundActionGet(Guid faxInfoInboundId, Guid inboundActionConfigId)
        {
            InboundAction returnObj = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@faxInfoInboundId", SqlDbType.UniqueIdentifier).Value = faxInfoInboundId;
                cmd.Parameters.Add("@inboundActionConfigId", SqlDbType.UniqueIdentifier).Value = inboundActionConfigId;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        returnObj = getInboundActionFromSqlReaderRow(reader);
                    }                    
                }
            }
            return returnObj;
        }

        /// <summary>
        /// Builds the six parameters used by both InboundActionInsert and InboundActionUpdate. A
        /// null FaxInfo or ActionConfig becomes Guid.Empty rather than DBNull, so the two id
        /// parameters are never NULL from here.
        /// </summary>
        private void getInboundActionAllSqlParameters(InboundAction inboundAction, SqlCommand cmd)
        {
            if (inboundAction.FaxInfo != null)
                cmd.Parameters.Add("@FaxInfoInboundId", SqlDbType.UniqueIdentifier).Value = inboundAction.FaxInfo.WfApiId;
            else
                cmd.Parameters.Add("@FaxInfoInboundId", SqlDbType.UniqueIdentifier).Value = Guid.Empty;

            if (inboundAction.ActionConfig != null)
                cmd.Parameters.Add("@InboundActionConfigId", SqlDbType.UniqueIdentifier).Value = inboundAction.ActionConfig.Id;
            else
                cmd.Parameters.Add("@InboundActionConfigId", SqlDbType.UniqueIdentifier).Value = Guid.Empty;

            // NodeClaim falls back to DBNull when null, like the other nullable fields.
            cmd.Parameters.Add("@NodeClaim", SqlDbType.VarChar, 50).Value = inboundAction.NodeClaim ?? (object)DBNull.Value;
            // Goes through SqlDbType.DateTime, so the same range limit and rounding apply as for
            // the fax record's datetime parameters.
            cmd.Parameters.Add("@NodeClaimUtc", SqlDbType.DateTime).Value = inboundAction.NodeClaimUtc ?? (object)DBNull.Value;
            // Status is sent as its number and read back by getInboundActionFromSqlReaderRow as
            // ProcessStatus.
            cmd.Parameters.Add("@Status", SqlDbType.Int).Value = inboundAction.Status;
            cmd.Parameters.Add("@ProcessInfoStr", SqlDbType.VarChar, 255).Value = inboundAction.ProcessInfoStr ?? (object)DBNull.Value;

        }
        /// <summary>
        /// Builds an InboundAction whose FaxInfo and ActionConfig are full objects loaded by their
        /// ids. Each load opens its own connection, so the caller's reader can stay open on its own
        /// connection without conflict.
        /// </summary>
        private InboundAction getInboundActionFromSqlReaderRow(SqlDataReader reader)
        {
            InboundAction action = new InboundAction();

            // These two id columns are read without a DBNull check, so a NULL id makes Guid.Parse
            // throw FormatException. When FaxInfoInboundGetById finds no row, FaxInfo stays null,
            // and saving this action later sends Guid.Empty for it.
            action.FaxInfo = FaxInfoInboundGetById(Guid.Parse(reader["FaxInfoInboundId"].ToString()));
            action.ActionConfig = InboundActionConfigGetById(Guid.Parse(reader["InboundActionConfigId"].ToString()));

            // The remaining columns follow the usual DBNull-guarded pattern and keep constructor
            // defaults when NULL.
            if (reader["NodeClaim"] != DBNull.Value) action.NodeClaim = reader["NodeClaim"].ToString();
            if (reader["NodeClaimUtc"] != DBNull.Value) action.NodeClaimUtc = (DateTime?)reader["NodeClaimUtc"];
            if (reader["Status"] != DBNull.Value) action.Status = (ProcessStatus)reader["Status"];
            if (reader["ProcessInfoStr"] != DBNull.Value) action.ProcessInfoStr = reader["ProcessInfoStr"].ToString();

            return action;
        }
        /// <summary>
        /// OutboundActions
        /// </summary>

        public void OutboundActionInsert(OutboundAction outboundAction)
        {
            // Writes through getOutboundActionAllSqlParameters, whose parameters must match what
            // OutboundActionInsert declares. Nothing is returned, so server errors surface only as
            // a SqlException.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                getOutboundActionAllSqlParameters(outboundAction, cmd);

                // Call the stored procedure
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Follows the same per-node pattern as InboundActionGetIncomplete, mapping rows through
        /// getOutboundActionFromSqlReaderRow in reader order. Returns an empty list when nothing is
        /// pending.
        /// </summary>
        public List<OutboundAction> OutboundActionGetIncomplete(String nodeName)
        {
            var returnObj = new List<OutboundAction>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionGetIncomplete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // Same 50-character size as the other nodeName parameters, so longer names are cut
                // before the procedure compares them.
                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        OutboundAction action = getOutboundActionFromSqlReaderRow(reader);
                        returnObj.Add(action);
                    }
                }
            }
            return returnObj;
        }

        /// <summary>
        /// Composite-key lookup mirroring InboundActionGet, keyed by outbound fax id and outbound
        /// config id. Returns null when no row matches and maps only the first row when several do.
        /// </summary>
        public OutboundAction OutboundActionGet(Guid faxInfoOutboundId, Guid outboundActionConfigId)
        {
            OutboundAction returnObj = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@faxInfoOutboundId", SqlDbType.UniqueIdentifier).Value = faxInfoOutboundId;
                cmd.Parameters.Add("@outboundActionConfigId", SqlDbType.UniqueIdentifier).Value = outboundActionConfigId;

                // Call the stored procedure
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        returnObj = getOutboundActionFromSqlReaderRow(reader);
                    }
                }
            }
            return returnObj;
        }



    }
}
