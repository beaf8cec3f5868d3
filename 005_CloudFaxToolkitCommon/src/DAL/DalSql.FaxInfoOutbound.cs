/*
 * Reads outbound fax records from a SQL Server database and prepares them to be written back,
 * always through stored procedures. Each of the five query methods opens its own connection from
 * the shared connectionString field and calls a procedure of the same name with a single
 * parameter. Every returned row is turned into a FaxInfoOutbound by
 * getFaxInfoOutboundFromSqlReaderRow and collected into a list. The private helper
 * getFaxInfoOutboundAllSqlParameters goes the other way: it adds one typed parameter per
 * FaxInfoOutbound property to a command the caller has already built, and sends null values as
 * database NULL.
 */
namespace CloudFaxToolkit.Common.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public partial class DalSql : IDal
    {
        /// <summary>
        /// Stored procedure return rows that are for notification action, not complete, not error,
        /// sequential (within normal parameters), and not currently being notified
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForNotification(string nodeName)
        {
            // The list is created before anything can fail, so a query that matches no rows still
            // returns an empty list and never null.
            List<FaxInfoOutbound> fiList = new List<FaxInfoOutbound>();

            // A fresh connection is opened per call, so no connection or transaction state is
            // shared between calls. The using block closes it even when the procedure or the row
            // mapping throws; the exception then reaches the caller and no partial list is
            // returned.
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                // With CommandType.StoredProcedure, the command text is just the procedure name,
                // so this string must match the database procedure exactly.
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetFaxesForNotification", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The node name is sent as varchar sized 50. SqlClient trims longer input values
                // to the declared size, so two names that share their first 50 characters select
                // the same rows.
                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                // The reader is forward-only and is disposed before the connection, because its
                // using block is nested inside the connection's.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    // Read returns false once rows run out. With zero rows the loop body never
                    // runs and the empty list from above is returned.
                    while (rdr.Read())
                    {
                        // The mapping helper reads only the reader's current row, so it must run
                        // before the next Read moves the reader on.
                        FaxInfoOutbound fi = this.getFaxInfoOutboundFromSqlReaderRow(rdr);
                        fiList.Add(fi);
                    }
                }
            }

            // By this point the reader and connection are closed, but the list holds fully built
            // objects, so callers never need an open connection.
            return fiList;
        }

        /// <summary>
        /// Works like FaxInfoOutboundGetFaxesForNotification. Only the procedure name differs, so
        /// that procedure alone decides, per node name, which rows count as waiting for a result
        /// print.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForResultPrint(string nodeName)
        {
            List<FaxInfoOutbound> fiList = new List<FaxInfoOutbound>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetFaxesForResultPrint", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        FaxInfoOutbound fi = this.getFaxInfoOutboundFromSqlReaderRow(rdr);
                        fiList.Add(fi);
                    }
                }
            }

            return fiList;
        }

        /// <summary>
        /// Same flow as the other node-keyed queries. The procedure alone decides which faxes are
        /// still due for action creation on the given node.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForActionCreation(string nodeName)
        {
            List<FaxInfoOutbound> fiList = new List<FaxInfoOutbound>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetFaxesForActionCreation", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@nodeName", SqlDbType.VarChar, 50).Value = nodeName;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        FaxInfoOutbound fi = this.getFaxInfoOutboundFromSqlReaderRow(rdr);
                        fiList.Add(fi);
                    }
                }
            }

            return fiList;
        }

        /// <summary>
        /// Keyed by source id rather than node. The result is a list, so zero, one or many rows
        /// with that source id all come back in the order the procedure returns them.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetBySourceId(Guid sourceId)
        {
            List<FaxInfoOutbound> fiList = new List<FaxInfoOutbound>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetBySourceId", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // A Guid is a value type and cannot be null, so Guid.Empty is sent as an ordinary
                // value and matches only rows that actually store it.
                cmd.Parameters.Add("@SourceId", SqlDbType.UniqueIdentifier).Value = sourceId;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        FaxInfoOutbound fi = this.getFaxInfoOutboundFromSqlReaderRow(rdr);
                        fiList.Add(fi);
                    }
                }
            }

            return fiList;
        }
        
        /// <summary>
        /// Takes a timestamp and returns every row the procedure selects for it. Any limit on the
        /// row count or their ordering comes from the procedure, not from this loop.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetTopSyncedByCreatedUtc(DateTime createdUtc)
        {
            List<FaxInfoOutbound> fiList = new List<FaxInfoOutbound>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("FaxInfoOutboundGetTopSyncedByCreatedUtc", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // SQL datetime has a narrower range than .NET DateTime, so a value such as
                // DateTime.MinValue fails when the command executes. Values are also rounded to
                // roughly 3 ms. The DateTime Kind is not checked or converted here, so the caller
                // must already pass UTC.
                cmd.Parameters.Add("@CreatedUtc", SqlDbType.DateTime).Value = createdUtc;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        FaxInfoOutbound fi = this.getFaxInfoOutboundFromSqlReaderRow(rdr);
                        fiList.Add(fi);
                    }
                }
            }

            return fiList;
        }
        
        /// <summary>
        /// Fills a caller-supplied stored-procedure command with every persisted property; the
        /// caller still opens the connection, names the procedure and executes it. SqlClient binds
        /// stored-procedure parameters by name, so each name here must match the procedure's, while
        /// the order of the Add calls does not matter.
        /// </summary>
        private void getFaxInfoOutboundAllSqlParameters(FaxInfoOutbound faxInfoOutbound, SqlCommand cmd)
        {
            // Guid properties such as FaxId are sent as they are; Guid.Empty is stored as a real
            // value, not as NULL.
            cmd.Parameters.Add("@FaxId",                          SqlDbType.UniqueIdentifier).Value = faxInfoOutbound.FaxId;
            // The cast to object lets ?? pick between a string and DBNull.Value, since the two
            // operands need a common type. For example, a null TermNumber becomes SQL NULL, while
            // an empty string stays an empty string. Text longer than the declared size (50 here)
            // is trimmed on the way in.
            cmd.Parameters.Add("@TermNumber",                     SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.TermNumber ?? DBNull.Value;
            cmd.Parameters.Add("@OrigNumber",                     SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.OrigNumber ?? DBNull.Value;
            cmd.Parameters.Add("@OrigCsid",                       SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.OrigCsid ?? DBNull.Value;
            cmd.Parameters.Add("@TermCsid",                       SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.TermCsid ?? DBNull.Value;
            cmd.Parameters.Add("@Header",                         SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Header ?? DBNull.Value;
            cmd.Parameters.Add("@JobName",                        SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.JobName ?? DBNull.Value;
            cmd.Parameters.Add("@BillingCode",                    SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.BillingCode ?? DBNull.Value;
            // FeedbackEmail is sized 50, so a longer address is stored trimmed to its first 50
            // characters.
            cmd.Parameters.Add("@FeedbackEmail",                  SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.FeedbackEmail ?? DBNull.Value;
            cmd.Parameters.Add("@CallBackUrl",                    SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.CallBackUrl ?? DBNull.Value;
            cmd.Parameters.Add("@WfProductId",                    SqlDbType.UniqueIdentifier).Value = faxInfoOutbound.WfProductId;
            cmd.Parameters.Add("@WfUserId",                       SqlDbType.UniqueIdentifier).Value = faxInfoOutbound.WfUserId;
            cmd.Parameters.Add("@FromName",                       SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.FromName ?? DBNull.Value;
            cmd.Parameters.Add("@ToName",                         SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.ToName ?? DBNull.Value;
            // Booleans map to Bit, so true is stored as 1 and false as 0.
            cmd.Parameters.Add("@UseCoversheet",                  SqlDbType.Bit).Value = faxInfoOutbound.UseCoversheet;
            cmd.Parameters.Add("@UseWFDefaultCoversheet",         SqlDbType.Bit).Value = faxInfoOutbound.UseWFDefaultCoversheet;
            cmd.Parameters.Add("@WfCoversheetId",                 SqlDbType.UniqueIdentifier).Value = faxInfoOutbound.WfCoversheetId;
            cmd.Parameters.Add("@CoversheetTo",                   SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetTo ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetToCompany",            SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetToCompany ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetToFax",                SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetToFax ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetToPhone",              SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetToPhone ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetFrom",                 SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetFrom ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromCompany",          SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetFromCompany ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromFax",              SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetFromFax ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromPhone",            SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CoversheetFromPhone ?? DBNull.Value;
            // A size of -1 declares varchar(max), so the coversheet message is not trimmed the way
            // the sized fields are.
            cmd.Parameters.Add("@CoversheetMessage", SqlDbType.VarChar, -1).Value = (object)faxInfoOutbound.CoversheetMessage ?? DBNull.Value;
            cmd.Parameters.Add("@CoversheetMergeFirstFile",       SqlDbType.Bit).Value = faxInfoOutbound.CoversheetMergeFirstFile;
            // The attachment path list is serialized to an XML string first; if the serializer
            // returns null, the column receives NULL instead.
            cmd.Parameters.Add("@AttachmentPaths", SqlDbType.Xml).Value = (object)stringListSerialize(faxInfoOutbound.AttachmentPaths) ?? DBNull.Value;
            // The id history is serialized to XML the same way, and a null result is also sent as
            // NULL.
            cmd.Parameters.Add("@ApiIdHistory", SqlDbType.Xml).Value = (object)guidListSerialize(faxInfoOutbound.ApiIdHistory) ?? DBNull.Value;
            cmd.Parameters.Add("@SourceId",                       SqlDbType.UniqueIdentifier).Value = faxInfoOutbound.SourceId;
            cmd.Parameters.Add("@Source",                         SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Source ?? DBNull.Value;
            // Sent as Int with no null handling; any value the property holds reaches the
            // procedure unchanged.
            cmd.Parameters.Add("@SourceType",                     SqlDbType.Int).Value = faxInfoOutbound.SourceType;
            cmd.Parameters.Add("@MfpName",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.MfpName ?? DBNull.Value;
            cmd.Parameters.Add("@MfpIp",                          SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.MfpIp ?? DBNull.Value;
            cmd.Parameters.Add("@WfApiFaxSendSubmitStatus",       SqlDbType.Int).Value = faxInfoOutbound.WfApiFaxSendSubmitStatus;
            // Timestamps use a ternary instead of ??: when the property is null, DBNull is sent;
            // otherwise the value goes out as SQL datetime, subject to the same range and rounding
            // limits as in the query above.
            cmd.Parameters.Add("@WfApiFaxSendSubmitUtc",          SqlDbType.DateTime).Value = faxInfoOutbound.WfApiFaxSendSubmitUtc != null ? faxInfoOutbound.WfApiFaxSendSubmitUtc : (object)DBNull.Value;
            cmd.Parameters.Add("@WfApiFaxResultRetrieveStatus",   SqlDbType.Int).Value = faxInfoOutbound.WfApiFaxResultRetrieveStatus;
            cmd.Parameters.Add("@WfApiFaxResultRetrieveUtc",      SqlDbType.DateTime).Value = faxInfoOutbound.WfApiFaxResultRetrieveUtc != null ? faxInfoOutbound.WfApiFaxResultRetrieveUtc : (object)DBNull.Value;
            // CreatedUtc follows the same null-to-NULL rule, so an unset creation time is stored
            // as NULL rather than as a default date.
            cmd.Parameters.Add("@CreatedUtc", SqlDbType.DateTime).Value = faxInfoOutbound.CreatedUtc != null ? faxInfoOutbound.CreatedUtc : (object)DBNull.Value;
            cmd.Parameters.Add("@CreationNode",                   SqlDbType.VarChar, 50).Value = (object)faxInfoOutbound.CreationNode ?? DBNull.Value;
            // The Bit flags and their paired Int status fields below are written together, so one
            // update carries both whether a step is wanted and how far it has got.
            cmd.Parameters.Add("@GetResult",                      SqlDbType.Bit).Value = faxInfoOutbound.GetResult;
            cmd.Parameters.Add("@CreateNotificationFile",         SqlDbType.Bit).Value = faxInfoOutbound.CreateNotificationFile;
            cmd.Parameters.Add("@NotificationFileStatus",         SqlDbType.Int).Value = faxInfoOutbound.NotificationFileStatus;
            cmd.Parameters.Add("@PrintResult",                    SqlDbType.Bit).Value = faxInfoOutbound.PrintResult;
            cmd.Parameters.Add("@PrintResultStatus",              SqlDbType.Int).Value = faxInfoOutbound.PrintResultStatus;
            // The transmission job id is sent as-is, with the same Guid.Empty behaviour as FaxId.
            cmd.Parameters.Add("@TxApiJobId",                     SqlDbType.UniqueIdentifier).Value = faxInfoOutbound.TxApiJobId;
            cmd.Parameters.Add("@TxSentUtc", SqlDbType.DateTime).Value = faxInfoOutbound.TxSentUtc != null ? faxInfoOutbound.TxSentUtc : (object)DBNull.Value;
            cmd.Parameters.Add("@TxCompletedUtc", SqlDbType.DateTime).Value = faxInfoOutbound.TxCompletedUtc != null ? faxInfoOutbound.TxCompletedUtc : (object)DBNull.Value;
            cmd.Parameters.Add("@TxResultStatus",                 SqlDbType.Int).Value = faxInfoOutbound.TxResultStatus;
            // A null page count is stored as NULL rather than 0, so a total that is still unknown
            // stays distinct from a total of zero.
            cmd.Parameters.Add("@TxTotalPages", SqlDbType.Int).Value = faxInfoOutbound.TxTotalPages != null ? faxInfoOutbound.TxTotalPages : (object)DBNull.Value;
            cmd.Parameters.Add("@ResubmitCount",                  SqlDbType.Int).Value = faxInfoOutbound.ResubmitCount;
            // Each of the ten custom fields is an optional varchar(255): null becomes NULL and
            // longer text is trimmed to 255 characters.
            cmd.Parameters.Add("@Custom1",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom1 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom2",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom2 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom3",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom3 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom4",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom4 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom5",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom5 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom6",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom6 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom7",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom7 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom8",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom8 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom9",                        SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom9 ?? DBNull.Value;
            cmd.Parameters.Add("@Custom10",                       SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.Custom10 ?? DBNull.Value;
            cmd.Parameters.Add("@GetImages",                      SqlDbType.Bit).Value = faxInfoOutbound.GetImages;
            // The image download status goes out as Int, while the paths below are optional
            // strings, so a status can be saved before any file path exists.
            cmd.Parameters.Add("@ImageDownloadStatus",            SqlDbType.Int).Value = faxInfoOutbound.ImageDownloadStatus;
            cmd.Parameters.Add("@ImageDownloadStatusInfoStr",     SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.ImageDownloadStatusInfoStr ?? DBNull.Value;
            cmd.Parameters.Add("@ImagePdfPath",                   SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.ImagePdfPath ?? DBNull.Value;
            cmd.Parameters.Add("@ImageTiffPath",                  SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.ImageTiffPath ?? DBNull.Value;
            cmd.Parameters.Add("@ActionsCreatedStatus", SqlDbType.Int).Value = faxInfoOutbound.ActionsCreatedStatus;
            cmd.Parameters.Add("@ActionsCreatedInfoStr", SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.ActionsCreatedInfoStr ?? DBNull.Value;
            cmd.Parameters.Add("@WfApiFaxSendSubmitInfoStr",      SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.WfApiFaxSendSubmitInfoStr ?? DBNull.Value;
            cmd.Parameters.Add("@WfApiFaxResultRetrieveInfoStr",  SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.WfApiFaxResultRetrieveInfoStr ?? DBNull.Value;
            cmd.Parameters.Add("@WfApiSyncStateInfoStr",          SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.WfApiSyncStateInfoStr ?? DBNull.Value;
            // Elapsed times are integer milliseconds. A null timing is stored as NULL, which keeps
            // "not measured" apart from a measured 0 ms.
            cmd.Parameters.Add("@WfApiFaxSendSubmitTimeMs",       SqlDbType.Int).Value = faxInfoOutbound.WfApiFaxSendSubmitTimeMs != null ? faxInfoOutbound.WfApiFaxSendSubmitTimeMs : (object)DBNull.Value;
            cmd.Parameters.Add("@WfApiFaxResultRetrieveTimeMs",   SqlDbType.Int).Value = faxInfoOutbound.WfApiFaxResultRetrieveTimeMs != null ? faxInfoOutbound.WfApiFaxResultRetrieveTimeMs : (object)DBNull.Value;
            cmd.Parameters.Add("@WfApiSyncStateTimeMs", SqlDbType.Int).Value = faxInfoOutbound.WfApiSyncStateTimeMs != null ? faxInfoOutbound.WfApiSyncStateTimeMs : (object)DBNull.Value;
            cmd.Parameters.Add("@ImageDownloadAveTimeMs",         SqlDbType.Int).Value = faxInfoOutbound.ImageDownloadAveTimeMs != null ? faxInfoOutbound.ImageDownloadAveTimeMs : (object)DBNull.Value;
            // The sync, download and action-creation timestamps follow the same ternary rule as
            // the earlier timestamps.
            cmd.Parameters.Add("@WfApiSyncStateUtc",              SqlDbType.DateTime).Value = faxInfoOutbound.WfApiSyncStateUtc != null ? faxInfoOutbound.WfApiSyncStateUtc : (object)DBNull.Value;
            cmd.Parameters.Add("@ImageDownloadUtc", SqlDbType.DateTime).Value = faxInfoOutbound.ImageDownloadUtc != null ? faxInfoOutbound.ImageDownloadUtc : (object)DBNull.Value;
            cmd.Parameters.Add("@ActionsCreatedUtc",              SqlDbType.DateTime).Value = faxInfoOutbound.ActionsCreatedUtc != null ? faxInfoOutbound.ActionsCreatedUtc : (object)DBNull.Value;
            // The parameter name is spelled @CoverSheetSubject while the property is
            // CoversheetSubject; only the parameter name has to agree with the procedure.
            cmd.Parameters.Add("@CoverSheetSubject", SqlDbType.VarChar, 255).Value = (object)faxInfoOutbound.CoversheetSubject ?? DBNull.Value;
        }
    }
}
