/*
 * Reads and writes two SQLite tables, FaxInfoInbound and InboundAction, over short-lived
 * connections built from connectionString. Each public method here opens its own connection, runs
 * one parameterized statement and disposes the connection before returning. Fax rows are mapped by
 * getFaxInfoInboundFromSqlReaderRow and action rows by getInboundActionFromSqlReaderRow, while the
 * two get...AllSqlParameters helpers turn an object back into named parameters. GUIDs are bound as
 * their ToString text and timestamps as "yyyy-MM-dd HH:mm:ss" text, so stored values must use the
 * same text layout for equality and cutoff filters to match. The NodeClaim column and the status
 * columns decide which rows each query returns, and mapping an action row runs a further fax
 * lookup on a new connection.
 */
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        #region FaxInfoInbound

        /// <summary>
        /// Looks up one fax by its key and returns null when no row matches; if several rows share
        /// the key, only the first one the reader yields is mapped.
        /// </summary>
        public FaxInfoInbound FaxInfoInboundGetById(Guid wfApiId)
        {
            FaxInfoInbound fileInfo = null;

            // A new connection per call means no connection state is shared between calls, and the
            // using block closes it even when the query or the row mapping throws.
            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                // The column list must contain every column that getFaxInfoInboundFromSqlReaderRow
                // reads by name, because a column absent from the result makes that lookup fail;
                // the same list is repeated in each fax query below.
                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                    + " [WfApiId] "
                    + " ,[TermNumber] "
                    + " ,WfProductId "
                    + " ,[OrigNumber] "
                    + " ,[TermCsid] "
                    + " ,[OrigCsid] "
                    + " ,[TxTotalPages] "
                    + " ,[TxReceivedUtc] "
                    + " ,[TxResultStatus] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,ImagePathTiff "
                    + " ,ImagePathPdf "
                    + " ,[ImageDownloadStatus] "
                    + " ,[ImageDownloadInfoStr] "
                    + " ,ActionsCreatedStatus "

                    + " ,Custom1 "
                    + " ,Custom2 "
                    + " ,Custom3 "
                    + " ,Custom4 "
                    + " ,Custom5 "
                    + " ,Custom6 "
                    + " ,Custom7 "
                    + " ,Custom8 "
                    + " ,Custom9 "
                    + " ,Custom10 "

                    + "FROM FaxInfoInbound WHERE WfApiId = @WfApiId "
                    , cnn);

                // The GUID is bound as its ToString text (hyphenated, 36 characters), so the
                // stored WfApiId must be text in that same form for the equality to find the row.
                cmd.Parameters.AddWithValue("@WfApiId", wfApiId.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        fileInfo = getFaxInfoInboundFromSqlReaderRow(reader);
                    }
                }
            }

            return fileInfo;
        }

        /// <summary>
        /// Returns every fax claimed by nodeName whose ImageDownloadStatus column holds 0, in
        /// whatever order SQLite yields them since there is no ORDER BY; the list is empty, not
        /// null, when nothing matches.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetUndownloadedByNode(string nodeName)
        {
            var list = new List<FaxInfoInbound>();

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                    + " [WfApiId] "
                    + " ,[TermNumber] "
                    + " ,WfProductId "
                    + " ,[OrigNumber] "
                    + " ,[TermCsid] "
                    + " ,[OrigCsid] "
                    + " ,[TxTotalPages] "
                    + " ,[TxReceivedUtc] "
                    + " ,[TxResultStatus] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,ImagePathTiff "
                    + " ,ImagePathPdf "
                    + " ,[ImageDownloadStatus] "
                    + " ,[ImageDownloadInfoStr] "
                    + " ,ActionsCreatedStatus "

                    + " ,Custom1 "
                    + " ,Custom2 "
                    + " ,Custom3 "
                    + " ,Custom4 "
                    + " ,Custom5 "
                    + " ,Custom6 "
                    + " ,Custom7 "
                    + " ,Custom8 "
                    + " ,Custom9 "
                    + " ,Custom10 "

                    + "FROM FaxInfoInbound WHERE NodeClaim = @nodeName AND ImageDownloadStatus = 0 "
                    , cnn);

                // The node name is compared with SQL = against the stored NodeClaim, so it must
                // equal the stored value under the column's collation.
                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = getFaxInfoInboundFromSqlReaderRow(reader);
                        list.Add(row);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns at most 100 fax rows whose NodeClaimUtc is at or before the cutoff; rows with a
        /// NULL NodeClaimUtc never qualify, and without ORDER BY which 100 come back is left to
        /// SQLite, so a larger set is only fully covered by repeated calls once earlier rows no
        /// longer match.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetTopByNodeClaimUtc(DateTime nodeClaimUtc)
        {
            var list = new List<FaxInfoInbound>();

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                    + " [WfApiId] "
                    + " ,[TermNumber] "
                    + " ,WfProductId "
                    + " ,[OrigNumber] "
                    + " ,[TermCsid] "
                    + " ,[OrigCsid] "
                    + " ,[TxTotalPages] "
                    + " ,[TxReceivedUtc] "
                    + " ,[TxResultStatus] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,ImagePathTiff "
                    + " ,ImagePathPdf "
                    + " ,[ImageDownloadStatus] "
                    + " ,[ImageDownloadInfoStr] "
                    + " ,ActionsCreatedStatus "

                    + " ,Custom1 "
                    + " ,Custom2 "
                    + " ,Custom3 "
                    + " ,Custom4 "
                    + " ,Custom5 "
                    + " ,Custom6 "
                    + " ,Custom7 "
                    + " ,Custom8 "
                    + " ,Custom9 "
                    + " ,Custom10 "

                    + "FROM FaxInfoInbound WHERE NodeClaimUtc <= @NodeClaimUtc limit 100 "
                    , cnn);

                // The DateTime is formatted as given, with no time-zone conversion and only to
                // whole seconds, so the caller must pass a value in the same zone as the stored
                // ones; against stored text in the same fixed-width layout the ordering holds,
                // e.g. "...10:05:09" sorts before "...10:05:10".
                cmd.Parameters.AddWithValue("@NodeClaimUtc", nodeClaimUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = getFaxInfoInboundFromSqlReaderRow(reader);
                        list.Add(row);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same batch rule as the NodeClaimUtc query, applied to TxReceivedUtc: at most 100 rows at
        /// or before the cutoff, in no guaranteed order, and rows with a NULL TxReceivedUtc never
        /// qualify.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetTopByTxReceivedUtc(DateTime txReceivedUtc)
        {
            var list = new List<FaxInfoInbound>();

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                    + " [WfApiId] "
                    + " ,[TermNumber] "
                    + " ,WfProductId "
                    + " ,[OrigNumber] "
                    + " ,[TermCsid] "
                    + " ,[OrigCsid] "
                    + " ,[TxTotalPages] "
                    + " ,[TxReceivedUtc] "
                    + " ,[TxResultStatus] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,ImagePathTiff "
                    + " ,ImagePathPdf "
                    + " ,[ImageDownloadStatus] "
                    + " ,[ImageDownloadInfoStr] "
                    + " ,ActionsCreatedStatus "

                    + " ,Custom1 "
                    + " ,Custom2 "
                    + " ,Custom3 "
                    + " ,Custom4 "
                    + " ,Custom5 "
                    + " ,Custom6 "
                    + " ,Custom7 "
                    + " ,Custom8 "
                    + " ,Custom9 "
                    + " ,Custom10 "

                    + "FROM FaxInfoInbound WHERE TxReceivedUtc <= @TxReceivedUtc limit 100 "
                    , cnn);

                // Formatted to the same seconds-precision text that
                // getFaxInfoInboundAllSqlParameters writes for TxReceivedUtc, so values stored
                // through that helper compare consistently with this cutoff.
                cmd.Parameters.AddWithValue("@TxReceivedUtc", txReceivedUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = getFaxInfoInboundFromSqlReaderRow(reader);
                        list.Add(row);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Selects this node's faxes whose ImageDownloadStatus is 1 and ActionsCreatedStatus is 0;
        /// since FaxInfoInboundGetUndownloadedByNode requires ImageDownloadStatus 0, a row can be
        /// returned by at most one of the two queries at a time.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetUncreatedActionsByNode(string nodeName)
        {
            List<FaxInfoInbound> list = new List<FaxInfoInbound>();

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                     + " [WfApiId] "
                    + " ,[TermNumber] "
                    + " ,WfProductId "
                    + " ,[OrigNumber] "
                    + " ,[TermCsid] "
                    + " ,[OrigCsid] "
                    + " ,[TxTotalPages] "
                    + " ,[TxReceivedUtc] "
                    + " ,[TxResultStatus] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,ImagePathTiff "
                    + " ,ImagePathPdf "
                    + " ,[ImageDownloadStatus] "
                    + " ,[ImageDownloadInfoStr] "
                    + " ,ActionsCreatedStatus "

                    + " ,Custom1 "
                    + " ,Custom2 "
                    + " ,Custom3 "
                    + " ,Custom4 "
                    + " ,Custom5 "
                    + " ,Custom6 "
                    + " ,Custom7 "
                    + " ,Custom8 "
                    + " ,Custom9 "
                    + " ,Custom10 "

                    + "FROM FaxInfoInbound WHERE ImageDownloadStatus = 1 AND ActionsCreatedStatus = 0 AND NodeClaim = @nodeName",
                cnn);

                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoInbound row = getFaxInfoInboundFromSqlReaderRow(reader);
                        list.Add(row);
                    }
                }
            }

            return list;
        }

        private void getFaxInfoInboundAllSqlParameters(FaxInfoInbound faxInfoInbound, SQLiteCommand cmd)
        {
            // Both GUID columns are written as text, matching how the lookups above bind WfApiId
            // for their WHERE clauses.
            cmd.Parameters.AddWithValue("@WfApiId", faxInfoInbound.WfApiId.ToString());
            cmd.Parameters.AddWithValue("@TermNumber", faxInfoInbound.TermNumber ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@WfProductId", faxInfoInbound.WfProductId.ToString());
            cmd.Parameters.AddWithValue("@OrigNumber", faxInfoInbound.OrigNumber ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@OrigCsid", faxInfoInbound.OrigCsid ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@TermCsid", faxInfoInbound.TermCsid ?? (object)DBNull.Value);
            // Boxing before ?? lets a null TxTotalPages fall through to DBNull.Value; a non-null
            // value is bound as its number.
            cmd.Parameters.AddWithValue("@TxTotalPages", (object)faxInfoInbound.TxTotalPages ?? DBNull.Value);
            // Timestamps are written in the same "yyyy-MM-dd HH:mm:ss" layout the cutoff queries
            // bind, dropping fractional seconds; e.g. a time of 10:05:09.750 is stored as
            // 10:05:09.
            cmd.Parameters.AddWithValue("@TxReceivedUtc", faxInfoInbound.TxReceivedUtc == null ? (object)DBNull.Value : faxInfoInbound.TxReceivedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            // The status values are bound with no null fallback; the list queries above select
            // rows by comparing ImageDownloadStatus and ActionsCreatedStatus with 0 and 1.
            cmd.Parameters.AddWithValue("@TxResultStatus", faxInfoInbound.TxResultStatus);

            cmd.Parameters.AddWithValue("@NodeClaim", faxInfoInbound.NodeClaim ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@NodeClaimUtc", faxInfoInbound.NodeClaimUtc == null ? (object)DBNull.Value : faxInfoInbound.NodeClaimUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@ImagePathTiff", faxInfoInbound.ImagePathTiff ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ImagePathPdf", faxInfoInbound.ImagePathPdf ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ImageDownloadStatus", faxInfoInbound.ImageDownloadStatus);
            cmd.Parameters.AddWithValue("@ImageDownloadInfoStr", faxInfoInbound.ImageDownloadInfoStr ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ActionsCreatedStatus", faxInfoInbound.ActionsCreatedStatus);

            cmd.Parameters.AddWithValue("@Custom1", faxInfoInbound.Custom1 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom2", faxInfoInbound.Custom2 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom3", faxInfoInbound.Custom3 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom4", faxInfoInbound.Custom4 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom5", faxInfoInbound.Custom5 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom6", faxInfoInbound.Custom6 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom7", faxInfoInbound.Custom7 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom8", faxInfoInbound.Custom8 ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Custom9", faxInfoInbound.Custom9 ?? (object)DBNull.Value);

            cmd.Parameters.AddWithValue("@Custom10", faxInfoInbound.Custom10 ?? (object)DBNull.Value);
            // Stores TermNumber with its characters reversed under a parameter of its own; a null
            // result from Helpers.ReverseString is bound as NULL.
            cmd.Parameters.AddWithValue("@TermNumberReversed", Helpers.ReverseString(faxInfoInbound.TermNumber) ?? (object)DBNull.Value);

        }

        /// <summary>
        /// Builds a FaxInfoInbound from the reader's current row by column name, so it depends on
        /// which columns are selected but not on their order; a NULL column leaves the property at
        /// whatever the FaxInfoInbound constructor set.
        /// </summary>
        private FaxInfoInbound getFaxInfoInboundFromSqlReaderRow(SQLiteDataReader reader)
        {
            FaxInfoInbound fileInfo = new FaxInfoInbound();

            // Guid.Parse throws FormatException if the stored text is not a GUID, and the
            // exception propagates out of the calling query, losing any rows already collected.
            if (reader["WfApiId"] != DBNull.Value) fileInfo.WfApiId = Guid.Parse(reader["WfApiId"].ToString());
            if (reader["TermNumber"] != DBNull.Value) fileInfo.TermNumber = reader["TermNumber"].ToString();
            if (reader["WfProductId"] != DBNull.Value) fileInfo.WfProductId = Guid.Parse(reader["WfProductId"].ToString());
            if (reader["OrigNumber"] != DBNull.Value) fileInfo.OrigNumber = reader["OrigNumber"].ToString();
            if (reader["OrigCsid"] != DBNull.Value) fileInfo.OrigCsid = reader["OrigCsid"].ToString();
            if (reader["TermCsid"] != DBNull.Value) fileInfo.TermCsid = reader["TermCsid"].ToString();
            // This unboxing cast, like the DateTime and ProcessStatus casts below, succeeds only
            // when the provider returns exactly that type (or, for an enum, its underlying integer
            // type); any other boxed type throws InvalidCastException.
            if (reader["TxTotalPages"] != DBNull.Value) fileInfo.TxTotalPages = (int)reader["TxTotalPages"];

            if (reader["TxReceivedUtc"] != DBNull.Value) fileInfo.TxReceivedUtc = (DateTime)reader["TxReceivedUtc"];
            if (reader["TxResultStatus"] != DBNull.Value) fileInfo.TxResultStatus = (SELVILOR.SDK.Models.CallResult)reader["TxResultStatus"];

            if (reader["NodeClaim"] != DBNull.Value) fileInfo.NodeClaim = reader["NodeClaim"].ToString();
            if (reader["NodeClaimUtc"] != DBNull.Value) fileInfo.NodeClaimUtc = (DateTime)reader["NodeClaimUtc"];
            if (reader["ImagePathTiff"] != DBNull.Value) fileInfo.ImagePathTiff = reader["ImagePathTiff"].ToString();
            if (reader["ImagePathPdf"] != DBNull.Value) fileInfo.ImagePathPdf = reader["ImagePathPdf"].ToString();
            if (reader["ImageDownloadStatus"] != DBNull.Value) fileInfo.ImageDownloadStatus = (ProcessStatus)reader["ImageDownloadStatus"];
            if (reader["ImageDownloadInfoStr"] != DBNull.Value) fileInfo.ImageDownloadInfoStr = reader["ImageDownloadInfoStr"].ToString();
            if (reader["ActionsCreatedStatus"] != DBNull.Value) fileInfo.ActionsCreatedStatus = (ProcessStatus)reader["ActionsCreatedStatus"];

            if (reader["Custom1"] != DBNull.Value) fileInfo.Custom1 = reader["Custom1"].ToString();
            if (reader["Custom2"] != DBNull.Value) fileInfo.Custom2 = reader["Custom2"].ToString();
            if (reader["Custom3"] != DBNull.Value) fileInfo.Custom3 = reader["Custom3"].ToString();
            if (reader["Custom4"] != DBNull.Value) fileInfo.Custom4 = reader["Custom4"].ToString();
            if (reader["Custom5"] != DBNull.Value) fileInfo.Custom5 = reader["Custom5"].ToString();
            if (reader["Custom6"] != DBNull.Value) fileInfo.Custom6 = reader["Custom6"].ToString();
            if (reader["Custom7"] != DBNull.Value) fileInfo.Custom7 = reader["Custom7"].ToString();
            if (reader["Custom8"] != DBNull.Value) fileInfo.Custom8 = reader["Custom8"].ToString();
            if (reader["Custom9"] != DBNull.Value) fileInfo.Custom9 = reader["Custom9"].ToString();
            if (reader["Custom10"] != DBNull.Value) fileInfo.Custom10 = reader["Custom10"].ToString();

            return fileInfo;
        }

        #endregion

        #region InboundAction
        /// <summary>
        /// Inserts one action row keyed by its fax's WfApiId and its config's Id; the six values
        /// come from getInboundActionAllSqlParameters, so that helper's parameter names must match
        /// this VALUES list.
        /// </summary>
        public void InboundActionInsert(InboundAction action)
        {
            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "INSERT INTO InboundAction("
                    + " FaxInfoInboundId "
                    + " ,InboundActionConfigId "
                    + " ,NodeClaim "
                    + " ,NodeClaimUtc "
                    + " ,Status "
                    + " ,ProcessInfoStr "
                    + " ) VALUES("
                    + " @FaxInfoInboundId "
                    + " ,@InboundActionConfigId "
                    + " ,@NodeClaim "
                    + " ,@NodeClaimUtc "
                    + " ,@Status "
                    + " ,@ProcessInfoStr "
                    + " ) "
                    , cnn);

                // Runs without an explicit transaction, so in SQLite's autocommit mode the row is
                // committed as soon as the statement returns.
                getInboundActionAllSqlParameters(action, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rewrites NodeClaim, NodeClaimUtc, Status and ProcessInfoStr of the row identified by the
        /// fax id and config id pair; the key columns cannot be changed here, and when no row
        /// matches nothing is written and no error is raised, since the affected-row count is
        /// ignored.
        /// </summary>
        public void InboundActionUpdate(InboundAction action)
        {

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE InboundAction SET "
                    + " NodeClaim = @NodeClaim "
                    + " ,NodeClaimUtc = @NodeClaimUtc "
                    + " ,Status = @Status "
                    + " ,ProcessInfoStr = @ProcessInfoStr "

                    + " WHERE FaxInfoInboundId = @FaxInfoInboundId "
                    + " AND InboundActionConfigId = @InboundActionConfigId "
                    , cnn);

                // Reuses the full parameter set: the two id parameters feed the WHERE clause and
                // the other four feed the SET list.
                getInboundActionAllSqlParameters(action, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the action row for this fax and config pair, binding only the two key
        /// parameters; no other field of inboundAction is read.
        /// </summary>
        public void InboundActionDelete(InboundAction inboundAction)
        {
            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "DELETE FROM InboundAction "
                    + " WHERE FaxInfoInboundId = @FaxInfoInboundId "
                    + " AND InboundActionConfigId = @InboundActionConfigId "
                    , cnn);

                // A missing FaxInfo or ActionConfig is bound as Guid.Empty's text rather than
                // NULL, the same substitution getInboundActionAllSqlParameters makes, so update
                // and delete build the same key for the same object.
                if (inboundAction.FaxInfo != null) cmd.Parameters.AddWithValue("@FaxInfoInboundId", inboundAction.FaxInfo.WfApiId.ToString());
                else cmd.Parameters.AddWithValue("@FaxInfoInboundId", Guid.Empty.ToString());
                if (inboundAction.ActionConfig != null) cmd.Parameters.AddWithValue("@InboundActionConfigId", inboundAction.ActionConfig.Id.ToString());
                else cmd.Parameters.AddWithValue("@InboundActionConfigId", Guid.Empty.ToString());

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns all actions recorded for one fax, in no set order; each mapped row also reloads
        /// its fax and its config, so a fax with n actions costs n further fax lookups.
        /// </summary>
        public List<InboundAction> InboundActionGetByFaxInfoInboundId(Guid faxInfoInboundId)
        {
            List<InboundAction> list = new List<InboundAction>();

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                    + " [FaxInfoInboundId] "
                    + " ,[InboundActionConfigId] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,[Status] "
                    + " ,[ProcessInfoStr] "
                    + " FROM InboundAction WHERE FaxInfoInboundId = @FaxInfoInboundId ",
                cnn);

                cmd.Parameters.AddWithValue("@FaxInfoInboundId", faxInfoInboundId.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        InboundAction row = getInboundActionFromSqlReaderRow(reader);
                        list.Add(row);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns this node's actions whose Status column holds 0; like the other list queries it
        /// yields an empty list rather than null when none match.
        /// </summary>
        public List<InboundAction> InboundActionGetIncomplete(string nodeName)
        {
            List<InboundAction> list = new List<InboundAction>();

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                    + " [FaxInfoInboundId] "
                    + " ,[InboundActionConfigId] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,[Status] "
                    + " ,[ProcessInfoStr] "
                    + " FROM InboundAction WHERE NodeClaim = @nodeName AND Status = 0 ",
                cnn);

                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        InboundAction row = getInboundActionFromSqlReaderRow(reader);
                        list.Add(row);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Fetches the single action for a fax and config pair, or null when none exists; if
        /// duplicate rows share the pair, only the first one the reader yields is returned.
        /// </summary>
        public InboundAction InboundActionGet(Guid faxInfoInboundId, Guid inboundActionConfigId)
        {
            InboundAction list = null;

            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT "
                    + " [FaxInfoInboundId] "
                    + " ,[InboundActionConfigId] "
                    + " ,[NodeClaim] "
                    + " ,[NodeClaimUtc] "
                    + " ,[Status] "
                    + " ,[ProcessInfoStr] "
                    + " FROM [InboundAction] WHERE FaxInfoInboundId = @FaxInfoInboundId "
                    + " AND InboundActionConfigId = @InboundActionConfigId "
                    , cnn);

                cmd.Parameters.AddWithValue("@FaxInfoInboundId", faxInfoInboundId.ToString());
                cmd.Parameters.AddWithValue("@InboundActionConfigId", inboundActionConfigId.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        list = getInboundActionFromSqlReaderRow(reader);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Binds the six InboundAction parameters used by insert and update; both keys are taken
        /// from the referenced FaxInfo and ActionConfig objects rather than from fields of the
        /// action itself.
        /// </summary>
        private void getInboundActionAllSqlParameters(InboundAction inboundAction, SQLiteCommand cmd)
        {
            if (inboundAction.FaxInfo != null) cmd.Parameters.AddWithValue("@FaxInfoInboundId", inboundAction.FaxInfo.WfApiId.ToString());
            else cmd.Parameters.AddWithValue("@FaxInfoInboundId", Guid.Empty.ToString());
            if (inboundAction.ActionConfig != null) cmd.Parameters.AddWithValue("@InboundActionConfigId", inboundAction.ActionConfig.Id.ToString());
            else cmd.Parameters.AddWithValue("@InboundActionConfigId", Guid.Empty.ToString());

            cmd.Parameters.AddWithValue("@NodeClaim", inboundAction.NodeClaim);
            // Uses the same seconds-precision text layout as the fax timestamps, and NULL when no
            // claim time is set.
            cmd.Parameters.AddWithValue("@NodeClaimUtc", inboundAction.NodeClaimUtc == null ? (object)DBNull.Value : inboundAction.NodeClaimUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            // InboundActionGetIncomplete selects rows by comparing this Status column with 0.
            cmd.Parameters.AddWithValue("@Status", inboundAction.Status);
            cmd.Parameters.AddWithValue("@ProcessInfoStr", inboundAction.ProcessInfoStr ?? (object)DBNull.Value);
        }

        /// <summary>
        /// Maps one InboundAction row: the two key columns are turned back into full objects by
        /// separate lookups, while the remaining four columns are copied directly.
        /// </summary>
        private InboundAction getInboundActionFromSqlReaderRow(SQLiteDataReader reader)
        {
            InboundAction action = new InboundAction();

            // Each lookup opens its own connection while the caller's reader is still open on
            // another, so mapping a row costs extra round trips; FaxInfo ends up null when no fax
            // row has that id, because FaxInfoInboundGetById returns null then.
            action.FaxInfo = FaxInfoInboundGetById(Guid.Parse(reader["FaxInfoInboundId"].ToString()));
            action.ActionConfig = InboundActionConfigGetById(Guid.Parse(reader["InboundActionConfigId"].ToString()));

            // A NULL NodeClaim, NodeClaimUtc, Status or ProcessInfoStr column leaves that property
            // at the value the InboundAction constructor set.
            if (reader["NodeClaim"] != DBNull.Value) action.NodeClaim = reader["NodeClaim"].ToString();
            if (reader["NodeClaimUtc"] != DBNull.Value) action.NodeClaimUtc = (DateTime)reader["NodeClaimUtc"];

            if (reader["Status"] != DBNull.Value) action.Status = (ProcessStatus)reader["Status"];
            if (reader["ProcessInfoStr"] != DBNull.Value) action.ProcessInfoStr = reader["ProcessInfoStr"].ToString();

            return action;
        }
        #endregion

    }
}
