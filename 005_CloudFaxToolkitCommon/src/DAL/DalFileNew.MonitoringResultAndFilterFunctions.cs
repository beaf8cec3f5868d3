/*
 * Reads and writes rows of a local SQLite database for leases, monitoring results, alerts, drop
 * files, inbound and outbound faxes, their actions and volume metrics. Each public method opens
 * its own connection from connectionString, runs one parameterised command and disposes the
 * connection before returning, so no connection or transaction is shared between calls.
 * Row-to-object mapping goes through per-table reader helpers, each of which copies a column only
 * when it is not DBNull and leaves the object's default otherwise. The filter methods build SQL
 * text from optional arguments, and each optional clause is paired with a parameter added under
 * the same condition.
 */
namespace CloudFaxToolkit.Common.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.IO;
    using System.Xml.Serialization;

    public partial class DalFileNew : IDal
    {
        #region Lease Methods
        /// <summary>
        /// Maps the current row of an open reader to a Lease; the caller must have called Read and
        /// the row must contain all six named columns, or the indexer throws. Any NULL column
        /// leaves that property at the value a new Lease gives it.
        /// </summary>
        public Lease getLeaseFromSqlReaderRow(SQLiteDataReader reader)
        {
            Lease item = new Lease();

            // Id is stored as text, so it is parsed back; text that is not a GUID makes Guid.Parse
            // throw FormatException.
            if (reader["Id"] != System.DBNull.Value)
                item.Id = System.Guid.Parse(reader["Id"].ToString());

            if (reader["Type"] != System.DBNull.Value)
                item.Type = (Lease.LeaseType)reader["Type"];

            if (reader["NodeClaim"] != System.DBNull.Value)
                item.NodeClaim = reader["NodeClaim"].ToString();

            if (reader["LeaseInfo"] != System.DBNull.Value)
                item.LeaseInfo = reader["LeaseInfo"].ToString();

            if (reader["StartUtc"] != System.DBNull.Value)
                item.StartUtc = (DateTime)reader["StartUtc"];

            if (reader["ExpireUtc"] != System.DBNull.Value)
                item.ExpireUtc = (DateTime)reader["ExpireUtc"];

            return item;
        }
        #endregion //Lease Methods

        #region MonitoringResult Methods
        /// <summary>
        /// Adds one MonitoringResult row; the Id comes from the object, so inserting the same Id
        /// twice depends on the table's constraints to reject or accept it.
        /// </summary>
        public void MonitoringResultInsert(MonitoringResult monitoringResult)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "INSERT INTO MonitoringResult ( " +
                        "Id " +
                        ",MonitoringType " +
                        ",Description " +
                        ",MonitoringResultInfo " +
                    ") VALUES ( " +
                        "@Id " +
                        ",@MonitoringType " +
                        ",@Description " +
                        ",@MonitoringResultInfo " +
                    ") ", conn);

                // Insert and update share one parameter builder, so the placeholder names in both
                // SQL texts must stay the same as the names it adds.
                getMonitoringResultAllSqlParameters(monitoringResult, cmd);

                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Rewrites every stored column of the row whose Id matches; the Id itself is set to the
        /// same value it is matched on, so it cannot be changed here.
        /// </summary>
        public void MonitoringResultUpdate(MonitoringResult monitoringResult)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("UPDATE MonitoringResult SET " +
                    "Id = @Id " +
                    ",MonitoringType = @MonitoringType " +
                    ",Description = @Description " +
                    ",MonitoringResultInfo = @MonitoringResultInfo " +
                    "WHERE Id = @Id "
                    , conn);

                getMonitoringResultAllSqlParameters(monitoringResult, cmd);

                // The affected-row count is not checked, so updating an Id that has no row
                // finishes silently with no change.
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Only the Id of the passed object is used; the other properties play no part in choosing
        /// the row.
        /// </summary>
        public void MonitoringResultDelete(MonitoringResult monitoringResult)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM MonitoringResult WHERE Id = @Id", conn);
                // The Id is bound as its default string form, the same form the insert writes, so
                // the text comparison in WHERE matches.
                cmd.Parameters.AddWithValue("@Id", monitoringResult.Id.ToString());

                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns every monitoring result of one type, or an empty list when none match; rows come
        /// back in whatever order SQLite produces, as there is no ORDER BY.
        /// </summary>
        public List<MonitoringResult> MonitoringResultGetByType(MonitoringType monitoringType)
        {
            List<MonitoringResult> list = new List<MonitoringResult>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT [Id] " +
                    ",[MonitoringType] " +
                    ",[Description] " +
                    ",[MonitoringResultInfo] " +
                    "FROM MonitoringResult " +
                    "WHERE MonitoringType = @MonitoringType "
                    , conn);
                cmd.Parameters.AddWithValue("@MonitoringType", monitoringType);


                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getMonitoringResultFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same column list and mapping as the by-type query, without a WHERE clause, so the whole
        /// table is loaded into memory.
        /// </summary>
        public List<MonitoringResult> MonitoringResultGetAll()
        {
            List<MonitoringResult> list = new List<MonitoringResult>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT [Id] " +
                    ",[MonitoringType] " +
                    ",[Description] " +
                    ",[MonitoringResultInfo] " +
                    "FROM MonitoringResult "
                    , conn);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getMonitoringResultFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Returns null when no row has the given Id; if more than one did, only the first row read
        /// would be mapped.
        /// </summary>
        public MonitoringResult MonitoringResultGet(Guid id)
        {
            MonitoringResult item = null;

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT [Id] " +
                    ",[MonitoringType] " +
                    ",[Description] " +
                    ",[MonitoringResultInfo] " +
                    "FROM MonitoringResult WHERE Id = @Id "
                    , conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        item = getMonitoringResultFromSqlReaderRow(reader);
                    }
                }
            }

            return item;
        }
        /// <summary>
        /// Binds all four columns; null Description or MonitoringResultInfo becomes DBNull.Value so
        /// the column is written as SQL NULL.
        /// </summary>
        private void getMonitoringResultAllSqlParameters(MonitoringResult monitoringResult, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", monitoringResult.Id.ToString());
            cmd.Parameters.AddWithValue("@MonitoringType", monitoringResult.MonitoringType);
            cmd.Parameters.AddWithValue("@Description", (object)monitoringResult.Description ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@MonitoringResultInfo", (object)monitoringResult.MonitoringResultInfo ?? System.DBNull.Value);
        }
        /// <summary>
        /// Mirror of the parameter builder: each column read here corresponds to one bound there,
        /// so adding a column means changing both, plus the SELECT lists.
        /// </summary>
        private MonitoringResult getMonitoringResultFromSqlReaderRow(SQLiteDataReader reader)
        {
            MonitoringResult item = new MonitoringResult();

            if (reader["Id"] != System.DBNull.Value)
                item.Id = System.Guid.Parse(reader["Id"].ToString());

            if (reader["MonitoringType"] != System.DBNull.Value)
                item.MonitoringType = (MonitoringType)reader["MonitoringType"];

            if (reader["Description"] != System.DBNull.Value)
                item.Description = reader["Description"].ToString();

            if (reader["MonitoringResultInfo"] != System.DBNull.Value)
                item.MonitoringResultInfo = reader["MonitoringResultInfo"].ToString();

            return item;
        }
        #endregion //MonitoringResult Methods


        #region XML UTILITY METHODS

        /// <summary>
        /// Turns a string list into an XML document string; the list must not be null, because
        /// GetType is called on it first.
        /// </summary>
        private string stringListSerialize(List<string> myList)
        {
            StringWriter xmlStringWriter = new StringWriter();
            XmlSerializer xmlSerializer = new XmlSerializer(myList.GetType());

            // Writing through a StringWriter makes the XML declaration name UTF-16, which is fine
            // for storing as text but matters if the string is later written out as bytes.
            xmlSerializer.Serialize(xmlStringWriter, myList);
            return xmlStringWriter.ToString();
        }
        /// <summary>
        /// Reverses stringListSerialize; the input must be XML of the same List&lt;string&gt;
        /// shape, otherwise XmlSerializer throws InvalidOperationException, and a null string
        /// throws from the StringReader constructor.
        /// </summary>
        private List<string> stringListDeserialize(string data)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(List<string>));
            List<string> list = (List<string>)deserializer.Deserialize(new StringReader(data));
            return list;
        }

        /// <summary>
        /// Same pattern as the string list version, for GUID lists; the list must not be null.
        /// </summary>
        private string guidListSerialize(List<Guid> myList)
        {
            StringWriter xmlStringWriter = new StringWriter();
            XmlSerializer xmlSerializer = new XmlSerializer(myList.GetType());

            xmlSerializer.Serialize(xmlStringWriter, myList);
            return xmlStringWriter.ToString();
        }
        /// <summary>
        /// Reverses guidListSerialize; data must come from that method or match its XML shape.
        /// </summary>
        private List<Guid> guidListDeserialize(string data)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(List<Guid>));
            List<Guid> list = (List<Guid>)deserializer.Deserialize(new StringReader(data));
            return list;
        }
        #endregion


        /// <summary>
        /// Returns alerts created strictly between the two bounds, newest first; both bounds are
        /// exclusive, so an alert created exactly at startUtc or endUtc is left out.
        /// </summary>
        public List<Alert> AlertGetByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Alert> list = new List<Alert>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT [Id] ,[CreatedUtc] ,[Controller] ,[NodeName] ,[Message] FROM Alert WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc ORDER BY CreatedUtc desc "
                    , conn);
                // Bounds are bound as text with whole seconds and no time zone conversion, so
                // 10:15:30.750 becomes "10:15:30" and the caller must already pass UTC values.
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getAlertFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns drop files whose NodeClaimedUtc is strictly between the bounds, newest first;
        /// status narrows the result to one ParseProcessStatus when given and is ignored when null.
        /// </summary>
        public List<DropFileInfo> DropFileInfoGetByFilter(DateTime startUtc, DateTime endUtc, int? status = null)
        {
            List<DropFileInfo> list = new List<DropFileInfo>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                string sql =
                    "SELECT [Id] ,[OriginalFullPath] ,[DropDirectoryPath] ,[NodeClaim] ,[NodeClaimedUtc] ,[ParseFileType] ,[ParseProcessStatus] ,[ParseInfoStr] ,[CurrentFullPath] ,[SourceFolderConfigId] FROM DropFileInfo WHERE NodeClaimedUtc > @StartUtc AND NodeClaimedUtc < @EndUtc ";
                // The SQL clause and the parameter below are added under the same condition, so
                // each placeholder in the text has a bound value.
                if (status.HasValue)
                    sql += "AND ParseProcessStatus = @Status ";
                sql += "ORDER BY NodeClaimedUtc desc ";

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                if (status.HasValue)
                    cmd.Parameters.AddWithValue("@Status", status);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getDropFileInfoFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns inbound faxes received strictly between the bounds, newest first, with optional
        /// filters on the terminating number and on image download status.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetByFilter(System.DateTime startUtc, System.DateTime endUtc, string faxNumber = null, int? imageDownloadStatus = null)
        {
            List<FaxInfoInbound> list = new List<FaxInfoInbound>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                string sql =
                    "SELECT [WfApiId] ,[TermNumber] ,[WfProductId] ,[OrigNumber] ,[TermCsid] ,[OrigCsid] ,[TxTotalPages] ,[TxReceivedUtc] ,[TxResultStatus] ,[NodeClaim] ,[NodeClaimUtc] ,[ImagePathTiff] ,[ImagePathPdf] ,[ImageDownloadStatus] ,[ImageDownloadInfoStr] ,[ActionsCreatedStatus] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] FROM [FaxInfoInbound] WHERE TxReceivedUtc > @StartUtc AND TxReceivedUtc < @EndUtc ";
                    // A null or empty faxNumber adds no number filter; otherwise surrounding
                    // spaces are trimmed before choosing how to match.
                    if (!string.IsNullOrEmpty(faxNumber))
                    {
                        faxNumber = faxNumber.Trim();
                        // Picks the match mode from where the first "%" is: "%1234" hits position
                        // 0 and uses the reversed column, "555%" hits position 3 and uses LIKE on
                        // TermNumber, and "5551234" has none and uses equality.
                        if (faxNumber.IndexOf("%") >= 0)
                        {
                            if (faxNumber.IndexOf("%") == 0)
                            {
                                // A pattern starting with a wildcard is matched against
                                // TermNumberReversed with the pattern passed through
                                // Helpers.ReverseString, so the wildcard ends up in a form that
                                // column can match.
                                sql += "AND TermNumberReversed like @TermNumber ";
                                faxNumber = Helpers.ReverseString(faxNumber);
                            }
                            else
                                sql += "AND TermNumber like @TermNumber ";
                        }
                        else
                            sql += "AND TermNumber = @TermNumber ";
                    }                        
                    // Shares the @Status placeholder name with no other clause here, so the single
                    // parameter added below serves it.
                    if (imageDownloadStatus.HasValue)
                        sql += "AND ImageDownloadStatus = @Status ";
                    sql += "ORDER BY [TxReceivedUtc] desc";


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                // The number parameter is added whenever faxNumber is non-null, using the trimmed
                // or reversed value computed above.
                if (faxNumber != null)
                    cmd.Parameters.AddWithValue("@TermNumber", faxNumber);
                if (imageDownloadStatus.HasValue)
                    cmd.Parameters.AddWithValue("@Status", imageDownloadStatus);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getFaxInfoInboundFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns outbound faxes created strictly between the bounds, newest first; faxNumber and
        /// apiSubmitStatus are optional filters and the two flags each add a fixed condition.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetByFilter(System.DateTime startUtc, System.DateTime endUtc, bool hideSynced, bool showFailed, string faxNumber = null, int? apiSubmitStatus = null)
        {
            List<FaxInfoOutbound> list = new List<FaxInfoOutbound>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                string sql =
                    "SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,[MfpName] ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[GetResult] ,[CreatedUtc] ,[CreationNode] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,[ResubmitCount] ,[ApiIdHistory] ,[CreateNotificationFile] ,[NotificationFileStatus] ,[PrintResult] ,[PrintResultStatus] " +
                    ", GetImages " +
                    ", ImageDownloadStatus " +
                    ", ImageDownloadStatusInfoStr " +
                    ", ImagePdfPath " +
                    ", ImageTiffPath " +
                    ", ActionsCreatedStatus " +
                    ", ActionsCreatedInfoStr " +
                    ", WfApiFaxSendSubmitInfoStr " +
                    ", WfApiFaxSendSubmitTimeMs " +
                    ", WfApiFaxResultRetrieveInfoStr " +
                    ", WfApiFaxResultRetrieveTimeMs " +
                    ", WfApiSyncStateUtc " +
                    ", WfApiSyncStateTimeMs " +
                    ", WfApiSyncStateInfoStr " +
                    ", ImageDownloadUtc " +
                    ", ImageDownloadAveTimeMs " +
                    ", ActionsCreatedUtc " +
                    ", CoverSheetSubject " +
                    "FROM [FaxInfoOutbound] WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc ";
                // Unlike the inbound query, the number is matched only by equality and without
                // trimming, so "%" here is taken literally.
                if (faxNumber != null)
                    sql += "AND TermNumber = @TermNumber ";
                if (apiSubmitStatus.HasValue)
                    sql += "AND WfApiFaxSendSubmitStatus = @Status ";
                // hideSynced leaves out rows whose SourceType is 5; when false, rows of every
                // source type are kept.
                if (hideSynced)
                    sql += "AND sourcetype != 5 ";
                // showFailed keeps only rows with WfApiFaxResultRetrieveStatus 1 and a non-zero
                // TxResultStatus; both flags can be combined with each other and with the other
                // filters.
                if (showFailed)
                    sql += "AND WfApiFaxResultRetrieveStatus = 1 AND TxResultStatus != 0 ";
                sql += "ORDER BY CreatedUtc Desc";


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                if (faxNumber != null)
                    cmd.Parameters.AddWithValue("@TermNumber", faxNumber);
                if (apiSubmitStatus.HasValue)
                    cmd.Parameters.AddWithValue("@Status", apiSubmitStatus);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getFaxInfoOutboundFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns inbound actions claimed strictly between the bounds, newest first; the outer
        /// join keeps actions whose config row is missing, with that table's columns NULL.
        /// </summary>
        public List<InboundAction> InboundActionGetByFilter(System.DateTime startUtc, System.DateTime endUtc, string faxNumber = null, int? actionStatus = null)
        {
            List<InboundAction> list = new List<InboundAction>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                string sql =
                    "SELECT [FaxInfoInboundId] ,[InboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr] FROM [InboundAction] LEFT OUTER JOIN InboundActionConfig iac on iac.id = inboundactionconfigid WHERE NodeClaimUtc > @StartUtc AND NodeClaimUtc < @EndUtc ";
                // FaxNumber is not among the selected columns; SQLite resolves it from the joined
                // tables, and a config-less action never matches because its joined values are
                // NULL.
                if (faxNumber != null)
                    sql += "AND FaxNumber = @FaxNumber ";
                if (actionStatus.HasValue)
                    sql += "AND Status = @Status ";
                sql += "ORDER BY NodeClaimUtc desc";


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                if (faxNumber != null)
                    cmd.Parameters.AddWithValue("@FaxNumber", faxNumber);
                if (actionStatus.HasValue)
                    cmd.Parameters.AddWithValue("@Status", actionStatus);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getInboundActionFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns outbound actions claimed strictly between the bounds, newest first, optionally
        /// narrowed by status, source type and source id.
        /// </summary>
        public List<OutboundAction> OutboundActionGetByFilter(System.DateTime startUtc, System.DateTime endUtc, int? sourceType = null, Guid sourceId = new Guid(), int? actionStatus = null)
        {
            List<OutboundAction> list = new List<OutboundAction>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                string sql =
                    "SELECT [FaxInfoOutboundId] ,[OutboundActionConfigId] ,[NodeClaim] ,[NodeClaimUtc] ,[Status] ,[ProcessInfoStr] FROM [OutboundAction] LEFT OUTER JOIN OutboundActionConfig oac on oac.id = outboundactionconfigid WHERE NodeClaimUtc > @StartUtc AND NodeClaimUtc < @EndUtc ";
                if (actionStatus.HasValue)
                    sql += "AND Status = @Status ";
                if (sourceType.HasValue)
                    sql += "AND SourceType = @SourceType ";
                // sourceId defaults to an empty Guid, which is the signal for no source filter, so
                // the all-zero Guid itself cannot be searched for.
                if (sourceId != new Guid())
                    sql += "AND SourceId = @SourceId ";
                sql += "ORDER BY NodeClaimUtc desc";


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                if (actionStatus.HasValue)
                    cmd.Parameters.AddWithValue("@Status", actionStatus);
                if (sourceType.HasValue)
                    cmd.Parameters.AddWithValue("@SourceType", sourceType);
                // The source id is bound in its string form, the same text form the other Id
                // columns use in this class.
                if (sourceId != new Guid())
                    cmd.Parameters.AddWithValue("@SourceId", sourceId.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getOutboundActionFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Always returns exactly one metric, the count of inbound faxes received strictly between
        /// the bounds and the sum of their pages.
        /// </summary>
        public List<Report.VolumeMetric> MetricGetFaxInfoInboundVolumeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.VolumeMetric> list = new List<Report.VolumeMetric>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                // COUNT(*) always yields one row, but SUM is NULL when no rows match, which is why
                // Pages keeps its default of 0 in that case.
                string sql =
                    "SELECT Count(*) as [Count], sum(TxTotalPages) as [Pages] from FaxInfoInbound " +
                    " WHERE TxReceivedUtc > @StartUtc AND TxReceivedUtc < @EndUtc ";

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Defaults are set before reading so an empty range still reports Volume 0 and
                    // Pages 0; for example three faxes of 2, 5 and 1 pages give Volume 3 and Pages
                    // 8.
                    Report.VolumeMetric temp = new Report.VolumeMetric();
                    temp.Category = "Fax";
                    temp.Description = "Inbound";
                    temp.Volume = 0;
                    temp.Pages = 0;

                    if (reader.Read())
                    {
                        // Values go through text and int.Parse, so a count or page sum above
                        // int.MaxValue would throw OverflowException.
                        if (reader["Count"] != System.DBNull.Value)
                            temp.Volume = int.Parse(reader["Count"].ToString());
                        if (reader["Pages"] != System.DBNull.Value)
                            temp.Pages = int.Parse(reader["Pages"].ToString());
                    }
                    list.Add(temp);
                }
            }

            return list;
        }

        /// <summary>
        /// Same single-row metric for outbound faxes, by CreatedUtc, counting only rows whose
        /// WfApiFaxResultRetrieveStatus is 1.
        /// </summary>
        public List<Report.VolumeMetric> MetricGetFaxInfoOutboundVolumeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.VolumeMetric> list = new List<Report.VolumeMetric>();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                string sql =
                    "SELECT Count(*) as Count, sum(TxTotalPages) as Pages from FaxInfoOutbound " +
                    "WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc AND WfApiFaxResultRetrieveStatus = 1 ";

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // As with inbound, zero defaults cover an empty range, where SUM returns NULL
                    // and the Pages value is skipped.
                    Report.VolumeMetric temp = new Report.VolumeMetric();
                    temp.Category = "Fax";
                    temp.Description = "Outbound";
                    temp.Volume = 0;
                    temp.Pages = 0;

                    if (reader.Read())
                    {
                        if (reader["Count"] != System.DBNull.Value)
                            temp.Volume = int.Parse(reader["Count"].ToString());
                        // Pages is parsed from the SUM text; a sum stored as a non-integer would
                        // make int.Parse throw FormatException.
                        if (reader["Pages"] != System.DBNull.Value)
                            temp.Pages = int.Parse(reader["Pages"].ToString());
                    }
                    list.Add(temp);
                }
            }

            return list;
        }
    }
}
