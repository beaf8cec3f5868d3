/*
 * Stores inbound action configuration rows in a SQLite table and turns query rows back into
 * objects. Each public method opens its own connection from connectionString, builds one
 * parameterized statement, runs it, and disposes the connection before returning, so calls share
 * no connection or transaction. Insert and update bind their values through one shared helper, and
 * all three select queries turn rows into objects through one shared mapper. The SQL column lists,
 * the parameter names and that mapper must therefore stay in step. A second mapper, written in the
 * same null-checking style, turns a row of outbound fax data into a FaxInfoOutbound.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        /// <summary>
        /// Copies one row of the reader's current position into a new FaxInfoOutbound, one column
        /// at a time. The reader indexer throws when a named column is missing from the result set,
        /// so any query whose rows are passed here must select every column named below.
        /// </summary>
        private FaxInfoOutbound getFaxInfoOutboundFromSqlReaderRow(SQLiteDataReader reader)
        {
            // Any column that holds NULL is skipped, so its property keeps whatever value the
            // FaxInfoOutbound constructor gave it.
            FaxInfoOutbound info = new FaxInfoOutbound();
            // GUID columns are read as text and parsed, so a stored value that is not a valid GUID
            // string makes Guid.Parse throw a FormatException and aborts the whole row.
            if (reader["FaxId"] != DBNull.Value) info.FaxId = Guid.Parse(reader["FaxId"].ToString());
            if (reader["TermNumber"] != DBNull.Value) info.TermNumber = reader["TermNumber"].ToString();
            if (reader["OrigNumber"] != DBNull.Value) info.OrigNumber = reader["OrigNumber"].ToString();
            if (reader["OrigCsid"] != DBNull.Value) info.OrigCsid = reader["OrigCsid"].ToString();
            if (reader["TermCsid"] != DBNull.Value) info.TermCsid = reader["TermCsid"].ToString();
            if (reader["Header"] != DBNull.Value) info.Header = reader["Header"].ToString();
            if (reader["JobName"] != DBNull.Value) info.JobName = reader["JobName"].ToString();
            if (reader["BillingCode"] != DBNull.Value) info.BillingCode = reader["BillingCode"].ToString();
            if (reader["FeedbackEmail"] != DBNull.Value) info.FeedbackEmail = reader["FeedbackEmail"].ToString();
            if (reader["CallBackUrl"] != DBNull.Value) info.CallBackUrl = reader["CallBackUrl"].ToString();
            if (reader["WfProductId"] != DBNull.Value) info.WfProductId = Guid.Parse(reader["WfProductId"].ToString());
            if (reader["WfUserId"] != DBNull.Value) info.WfUserId = Guid.Parse(reader["WfUserId"].ToString());
            if (reader["FromName"] != DBNull.Value) info.FromName = reader["FromName"].ToString();
            if (reader["ToName"] != DBNull.Value) info.ToName = reader["ToName"].ToString();
            // A direct cast of the boxed column value is an unboxing, so it works only when the
            // provider returns exactly a bool here; a value of any other type throws
            // InvalidCastException.
            if (reader["UseCoversheet"] != DBNull.Value) info.UseCoversheet = (bool)reader["UseCoversheet"];
            if (reader["UseWFDefaultCoversheet"] != DBNull.Value) info.UseWFDefaultCoversheet = (bool)reader["UseWFDefaultCoversheet"];
            if (reader["WfCoversheetId"] != DBNull.Value) info.WfCoversheetId = Guid.Parse(reader["WfCoversheetId"].ToString());
            if (reader["CoversheetTo"] != DBNull.Value) info.CoversheetTo = reader["CoversheetTo"].ToString();
            if (reader["CoversheetToCompany"] != DBNull.Value) info.CoversheetToCompany = reader["CoversheetToCompany"].ToString();
            if (reader["CoversheetToFax"] != DBNull.Value) info.CoversheetToFax = reader["CoversheetToFax"].ToString();
            if (reader["CoversheetToPhone"] != DBNull.Value) info.CoversheetToPhone = reader["CoversheetToPhone"].ToString();
            if (reader["CoversheetFrom"] != DBNull.Value) info.CoversheetFrom = reader["CoversheetFrom"].ToString();
            if (reader["CoversheetFromCompany"] != DBNull.Value) info.CoversheetFromCompany = reader["CoversheetFromCompany"].ToString();
            if (reader["CoversheetFromFax"] != DBNull.Value) info.CoversheetFromFax = reader["CoversheetFromFax"].ToString();
            if (reader["CoversheetFromPhone"] != DBNull.Value) info.CoversheetFromPhone = reader["CoversheetFromPhone"].ToString();
            if (reader["CoversheetMessage"] != DBNull.Value) info.CoversheetMessage = reader["CoversheetMessage"].ToString();
            // The list is kept in a single text column and rebuilt by stringListDeserialize; a
            // NULL column leaves the property untouched rather than setting an empty list.
            if (reader["AttachmentPaths"] != DBNull.Value) info.AttachmentPaths = stringListDeserialize(reader["AttachmentPaths"].ToString());
            if (reader["SourceId"] != DBNull.Value) info.SourceId = Guid.Parse(reader["SourceId"].ToString());
            if (reader["Source"] != DBNull.Value) info.Source = reader["Source"].ToString();
            // Casting the boxed value to the enum unboxes it, which needs the boxed value to have
            // the enum's underlying type; numbers outside the defined members still convert
            // without error.
            if (reader["SourceType"] != DBNull.Value) info.SourceType = (FaxSourceType)reader["SourceType"];
            if (reader["MfpName"] != DBNull.Value) info.MfpName = reader["MfpName"].ToString();
            if (reader["MfpIp"] != DBNull.Value) info.MfpIp = reader["MfpIp"].ToString();
            if (reader["WfApiFaxSendSubmitStatus"] != DBNull.Value) info.WfApiFaxSendSubmitStatus = (ProcessStatus)reader["WfApiFaxSendSubmitStatus"];
            // Timestamp columns are unboxed as DateTime, so the provider must hand back a DateTime
            // for these columns rather than a string.
            if (reader["WfApiFaxSendSubmitUtc"] != DBNull.Value) info.WfApiFaxSendSubmitUtc = (DateTime?)reader["WfApiFaxSendSubmitUtc"];
            if (reader["WfApiFaxResultRetrieveStatus"] != DBNull.Value) info.WfApiFaxResultRetrieveStatus = (ProcessStatus)reader["WfApiFaxResultRetrieveStatus"];
            if (reader["WfApiFaxResultRetrieveUtc"] != DBNull.Value) info.WfApiFaxResultRetrieveUtc = (DateTime?)reader["WfApiFaxResultRetrieveUtc"];
            if (reader["CreatedUtc"] != DBNull.Value) info.CreatedUtc = (DateTime?)reader["CreatedUtc"];
            if (reader["CreationNode"] != DBNull.Value) info.CreationNode = reader["CreationNode"].ToString();
            if (reader["GetResult"] != DBNull.Value) info.GetResult = (bool)reader["GetResult"];
            if (reader["CreateNotificationFile"] != DBNull.Value) info.CreateNotificationFile = (bool)reader["CreateNotificationFile"];
            if (reader["NotificationFileStatus"] != DBNull.Value) info.NotificationFileStatus = (ProcessStatus)reader["NotificationFileStatus"];
            if (reader["PrintResult"] != DBNull.Value) info.PrintResult = (bool)reader["PrintResult"];
            if (reader["PrintResultStatus"] != DBNull.Value) info.PrintResultStatus = (ProcessStatus)reader["PrintResultStatus"];
            if (reader["TxApiJobId"] != DBNull.Value) info.TxApiJobId = Guid.Parse(reader["TxApiJobId"].ToString());
            if (reader["TxSentUtc"] != DBNull.Value) info.TxSentUtc = (DateTime?)reader["TxSentUtc"];
            if (reader["TxCompletedUtc"] != DBNull.Value) info.TxCompletedUtc = (DateTime?)reader["TxCompletedUtc"];
            // The transmission result is cast straight to the SDK's CallResult enum, with the same
            // unboxing rule as the local enums above.
            if (reader["TxResultStatus"] != DBNull.Value) info.TxResultStatus = (SELVILOR.SDK.Models.CallResult)reader["TxResultStatus"];
            // Integer columns are cast to int?, which unboxes only from a boxed int, so a provider
            // value of another integer type would throw here.
            if (reader["TxTotalPages"] != DBNull.Value) info.TxTotalPages = (int?)reader["TxTotalPages"];
            if (reader["Custom1"] != DBNull.Value) info.Custom1 = reader["Custom1"].ToString();
            if (reader["Custom2"] != DBNull.Value) info.Custom2 = reader["Custom2"].ToString();
            if (reader["Custom3"] != DBNull.Value) info.Custom3 = reader["Custom3"].ToString();
            if (reader["Custom4"] != DBNull.Value) info.Custom4 = reader["Custom4"].ToString();
            if (reader["Custom5"] != DBNull.Value) info.Custom5 = reader["Custom5"].ToString();
            if (reader["Custom6"] != DBNull.Value) info.Custom6 = reader["Custom6"].ToString();
            if (reader["Custom7"] != DBNull.Value) info.Custom7 = reader["Custom7"].ToString();
            if (reader["Custom8"] != DBNull.Value) info.Custom8 = reader["Custom8"].ToString();
            if (reader["Custom9"] != DBNull.Value) info.Custom9 = reader["Custom9"].ToString();
            if (reader["Custom10"] != DBNull.Value) info.Custom10 = reader["Custom10"].ToString();
            if (reader["GetImages"] != DBNull.Value) info.GetImages = (bool)reader["GetImages"];
            if (reader["ImageDownloadStatus"] != DBNull.Value) info.ImageDownloadStatus = (ProcessStatus)reader["ImageDownloadStatus"];
            if (reader["ActionsCreatedStatus"] != DBNull.Value) info.ActionsCreatedStatus = (ProcessStatus)reader["ActionsCreatedStatus"];
            if (reader["ImageDownloadStatusInfoStr"] != DBNull.Value) info.ImageDownloadStatusInfoStr = reader["ImageDownloadStatusInfoStr"].ToString();
            if (reader["ImagePdfPath"] != DBNull.Value) info.ImagePdfPath = reader["ImagePdfPath"].ToString();
            if (reader["ImageTiffPath"] != DBNull.Value) info.ImageTiffPath = reader["ImageTiffPath"].ToString();
            if (reader["ActionsCreatedInfoStr"] != DBNull.Value) info.ActionsCreatedInfoStr = reader["ActionsCreatedInfoStr"].ToString();
            if (reader["WfApiFaxSendSubmitInfoStr"] != DBNull.Value) info.WfApiFaxSendSubmitInfoStr = reader["WfApiFaxSendSubmitInfoStr"].ToString();
            if (reader["WfApiFaxResultRetrieveInfoStr"] != DBNull.Value) info.WfApiFaxResultRetrieveInfoStr = reader["WfApiFaxResultRetrieveInfoStr"].ToString();
            if (reader["WfApiSyncStateInfoStr"] != DBNull.Value) info.WfApiSyncStateInfoStr = reader["WfApiSyncStateInfoStr"].ToString();
            if (reader["WfApiFaxSendSubmitTimeMs"] != DBNull.Value) info.WfApiFaxSendSubmitTimeMs = (int?)reader["WfApiFaxSendSubmitTimeMs"];
            if (reader["WfApiFaxResultRetrieveTimeMs"] != DBNull.Value) info.WfApiFaxResultRetrieveTimeMs = (int?)reader["WfApiFaxResultRetrieveTimeMs"];
            if (reader["WfApiSyncStateTimeMs"] != DBNull.Value) info.WfApiSyncStateTimeMs = (int?)reader["WfApiSyncStateTimeMs"];
            if (reader["ImageDownloadAveTimeMs"] != DBNull.Value) info.ImageDownloadAveTimeMs = (int?)reader["ImageDownloadAveTimeMs"];
            if (reader["WfApiSyncStateUtc"] != DBNull.Value) info.WfApiSyncStateUtc = (DateTime?)reader["WfApiSyncStateUtc"];
            if (reader["ImageDownloadUtc"] != DBNull.Value) info.ImageDownloadUtc = (DateTime?)reader["ImageDownloadUtc"];
            if (reader["ActionsCreatedUtc"] != DBNull.Value) info.ActionsCreatedUtc = (DateTime?)reader["ActionsCreatedUtc"];
            if (reader["ApiIdHistory"] != DBNull.Value) info.ApiIdHistory = guidListDeserialize(reader["ApiIdHistory"].ToString());
            // ResubmitCount is cast to a non-nullable int, so a NULL column leaves the property at
            // its default value.
            if (reader["ResubmitCount"] != DBNull.Value) info.ResubmitCount = (int)reader["ResubmitCount"];
            // The column is read under the name CoverSheetSubject, while the value goes into the
            // property spelled CoversheetSubject.
            if (reader["CoverSheetSubject"] != DBNull.Value) info.CoversheetSubject = reader["CoverSheetSubject"].ToString();

            // The object is returned even when every column was NULL; it is then simply the
            // default-constructed instance.
            return info;
        }

        #region InboundActionConfig Methods
        /// <summary>
        /// Adds one configuration row. All eleven values come from
        /// getInboundActionConfigAllSqlParameters, which binds exactly the names used in the VALUES
        /// list.
        /// </summary>
        public void InboundActionConfigInsert(InboundActionConfig inboundActionConfig)
        {
            // The connection is created and disposed within this call, so the row is written and
            // the connection is closed before the method returns.
            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                // The column list and the VALUES list must stay in the same order and both must
                // match the parameter names the helper binds; a name used here but never bound
                // would leave that value unset.
                var command = new SQLiteCommand("INSERT INTO InboundActionConfig " +
                    "(Id " +
                    ",FaxNumber " +
                    ",ActionType " +
                    ",ActionFileType " +
                    ",ActionInfo " +
                    ",CreateMetaDataFile " +
                    ",MetaDataTemplatePath " +
                    ",ProcessOnFaxTxError " +
                    ",Enabled " +
                    ",CustomFileNameAppend " +
                    ",StartUtc " +
                    ") " +
                    "VALUES" +
                    "( @Id " +
                    " ,@FaxNumber " +
                    " ,@ActionType " +
                    " ,@ActionFileType " +
                    ",@ActionInfo " +
                    ",@CreateMetaDataFile " +
                    ",@MetaDataTemplatePath " +
                    ",@ProcessOnFaxTxError " +
                    ",@Enabled " +
                    ",@CustomFileNameAppend " +
                    ",@StartUtc " +
                    ") ", conn);

                // The same helper serves both insert and update, so adding a column means changing
                // this statement, the UPDATE statement, the helper and the read mapper together.
                getInboundActionConfigAllSqlParameters(inboundActionConfig, command);

                // The affected-row count is not checked; any failure from the database, such as a
                // constraint violation, surfaces as an exception to the caller.
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites every stored field of the row whose Id matches, so the passed object must
        /// carry all values, not only the changed ones.
        /// </summary>
        public void InboundActionConfigUpdate(InboundActionConfig inboundActionConfig)
        {
            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                // When no row has a matching Id, the statement changes zero rows and the method
                // returns without error.
                var command = new SQLiteCommand("UPDATE InboundActionConfig SET FaxNumber = @FaxNumber " +
                                               ",ActionType = @ActionType " +
                                               ",ActionFileType = @ActionFileType " +
                                               ",ActionInfo = @ActionInfo " +
                                               ",CreateMetaDataFile = @CreateMetaDataFile " +
                                               ",MetaDataTemplatePath = @MetaDataTemplatePath " +
                                               ",ProcessOnFaxTxError = @ProcessOnFaxTxError " +
                                               ",Enabled = @Enabled " +
                                               ",CustomFileNameAppend = @CustomFileNameAppend " +
                                               ",StartUtc = @StartUtc " +
                                               "WHERE Id = @Id ", conn);

                // The helper also binds @Id, which here feeds the WHERE clause instead of a column
                // being set.
                getInboundActionConfigAllSqlParameters(inboundActionConfig, command);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the row with the given Id; an Id that matches no row is silently ignored.
        /// </summary>
        public void InboundActionConfigDeleteByID(Guid id)
        {
            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                var command = new SQLiteCommand("DELETE FROM InboundActionConfig WHERE Id = @Id", conn);
                // Ids are compared as text, using Guid.ToString in its default hyphenated
                // lowercase form, the same form the insert helper writes.
                command.Parameters.AddWithValue("@Id", id.ToString());

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Looks up one configuration by Id and returns null when no row matches.
        /// </summary>
        public InboundActionConfig InboundActionConfigGetById(Guid id)
        {
            InboundActionConfig inboundActionConfig = null;

            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                // Selects exactly the eleven columns that getInboundActionConfigFromSqlReaderRow
                // reads; leaving one out would make the mapper's indexer throw.
                var command = new SQLiteCommand("SELECT " +
                                                "[Id] " +
                                                ",[FaxNumber] " +
                                                ",[ActionType] " +
                                                ",[ActionFileType] " +
                                                ",[ActionInfo] " +
                                                ",[CreateMetaDataFile] " +
                                                ",[MetaDataTemplatePath] " +
                                                ",ProcessOnFaxTxError " +
                                                ",CustomFileNameAppend " +
                                                ",Enabled " +
                                                ",StartUtc " +
                                                "FROM [InboundActionConfig] WHERE Id = @Id ", conn);

                command.Parameters.AddWithValue("@Id", id.ToString());
                using (var reader = command.ExecuteReader())
                {
                    // Only the first row is read; any further rows with the same Id are ignored.
                    if (reader.Read())
                    {
                        inboundActionConfig = getInboundActionConfigFromSqlReaderRow(reader);
                    }
                }
            }

            // Stays null when the reader returned no row, so callers must check for null before
            // using the result.
            return inboundActionConfig;
        }

        /// <summary>
        /// Loads every configuration row with no filter or ordering, so rows come back in whatever
        /// order SQLite returns them.
        /// </summary>
        public List<InboundActionConfig> InboundActionConfigGetAll()
        {
            var inboundActionConfigList = new List<InboundActionConfig>();

            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                var command = new SQLiteCommand("SELECT " +
                                                "[Id] " +
                                                ",[FaxNumber] " +
                                                ",[ActionType] " +
                                                ",[ActionFileType] " +
                                                ",[ActionInfo] " +
                                                ",[CreateMetaDataFile] " +
                                                ",[MetaDataTemplatePath] " +
                                                ",ProcessOnFaxTxError " +
                                                ",CustomFileNameAppend " +
                                                ",Enabled " +
                                                ",StartUtc " +
                                                "FROM [InboundActionConfig] ", conn);

                using (var reader = command.ExecuteReader())
                {
                    // Each row is mapped to a new object, and the objects are appended in the
                    // order the reader yields them.
                    while (reader.Read())
                    {
                        var info = getInboundActionConfigFromSqlReaderRow(reader);
                        inboundActionConfigList.Add(info);
                    }
                }
            }
            // An empty table yields an empty list rather than null.
            return inboundActionConfigList;
        }

        /// <summary>
        /// Returns all configurations whose FaxNumber equals the given number, which may be
        /// several, one, or none.
        /// </summary>
        public List<InboundActionConfig> InboundActionConfigGetByTermFaxNumber(string faxNumber)
        {
            var inboundActionConfigList = new List<InboundActionConfig>();

            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                var command = new SQLiteCommand("SELECT " +
                                               "[Id] " +
                                               ",[FaxNumber] " +
                                               ",[ActionType] " +
                                               ",[ActionFileType] " +
                                               ",[ActionInfo] " +
                                               ",[CreateMetaDataFile] " +
                                               ",[MetaDataTemplatePath] " +
                                               ",ProcessOnFaxTxError " +
                                               ",CustomFileNameAppend " +
                                               ",Enabled " +
                                               ",StartUtc " +
                                                "FROM [InboundActionConfig] WHERE FaxNumber = @FaxNumber ", conn);

                // The comparison is an exact text match, so a number stored with different
                // formatting (for example with or without a leading plus sign) is not found.
                command.Parameters.AddWithValue("@FaxNumber", faxNumber);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var info = getInboundActionConfigFromSqlReaderRow(reader);
                        inboundActionConfigList.Add(info);
                    }
                }
            }
            return inboundActionConfigList;
        }

        /// <summary>
        /// Deletes by the Id taken from the passed object and behaves like
        /// InboundActionConfigDeleteByID; no other field of the object is used.
        /// </summary>
        public void InboundActionConfigDelete(InboundActionConfig inboundActionConfig)
        {
            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();

                var command = new SQLiteCommand("DELETE FROM InboundActionConfig WHERE Id = @Id", conn);
                // Reading Id from a null argument throws NullReferenceException before any SQL
                // runs.
                command.Parameters.AddWithValue("@Id", inboundActionConfig.Id.ToString());

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Binds all eleven parameters the insert and update statements use; it adds them to the
        /// given command's collection and does not execute anything.
        /// </summary>
        private void getInboundActionConfigAllSqlParameters(InboundActionConfig inboundActionConfig, SQLiteCommand cmd)
        {
            // The Id is bound as its string form so it matches the text comparison used by the
            // lookup and delete methods.
            cmd.Parameters.AddWithValue("@Id", inboundActionConfig.Id.ToString());
            // FaxNumber and the enum and bool fields are bound as they are, without converting
            // null to DBNull.
            cmd.Parameters.AddWithValue("@FaxNumber", inboundActionConfig.FaxNumber);
            cmd.Parameters.AddWithValue("@ActionType", inboundActionConfig.ActionType);
            cmd.Parameters.AddWithValue("@ActionFileType", inboundActionConfig.ActionFileType);
            // Optional text fields map null to DBNull so the column is stored as SQL NULL; the
            // cast to object lets both branches of the ?? have one type.
            cmd.Parameters.AddWithValue("@ActionInfo", inboundActionConfig.ActionInfo ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CreateMetaDataFile", inboundActionConfig.CreateMetaDataFile);
            cmd.Parameters.AddWithValue("@MetaDataTemplatePath", inboundActionConfig.MetaDataTemplatePath ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ProcessOnFaxTxError", inboundActionConfig.ProcessOnFaxTxError);
            cmd.Parameters.AddWithValue("@Enabled", inboundActionConfig.Enabled);
            cmd.Parameters.AddWithValue("@CustomFileNameAppend", inboundActionConfig.CustomFileNameAppend ?? (object)DBNull.Value);
            // StartUtc is written as text to the second, so fractional seconds and the DateTime
            // Kind are lost; for example 12:30:45.678 is stored as 12:30:45, and a null StartUtc
            // becomes SQL NULL.
            cmd.Parameters.AddWithValue("@StartUtc", inboundActionConfig.StartUtc != null ? inboundActionConfig.StartUtc.Value.ToString("yyyy-MM-dd HH:mm:ss") : (object)DBNull.Value);
        }

        /// <summary>
        /// Builds an InboundActionConfig from the reader's current row; a NULL column leaves that
        /// property at its constructor default.
        /// </summary>
        private InboundActionConfig getInboundActionConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            InboundActionConfig config = new InboundActionConfig();
            // A stored Id that is not a valid GUID string makes Guid.Parse throw a
            // FormatException.
            if (reader["Id"] != DBNull.Value) config.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["FaxNumber"] != DBNull.Value) config.FaxNumber = reader["FaxNumber"].ToString();
            // The numeric column values are unboxed straight into the enum types, so they must
            // come back with the enum's underlying integer type.
            if (reader["ActionType"] != DBNull.Value) config.ActionType = (ActionProcessorType)reader["ActionType"];
            if (reader["ActionFileType"] != DBNull.Value) config.ActionFileType = (FileType)reader["ActionFileType"];
            if (reader["ActionInfo"] != DBNull.Value) config.ActionInfo = reader["ActionInfo"].ToString();
            if (reader["CreateMetaDataFile"] != DBNull.Value) config.CreateMetaDataFile = (bool)reader["CreateMetaDataFile"];
            if (reader["MetaDataTemplatePath"] != DBNull.Value) config.MetaDataTemplatePath = reader["MetaDataTemplatePath"].ToString();
            if (reader["ProcessOnFaxTxError"] != DBNull.Value) config.ProcessOnFaxTxError = (bool)reader["ProcessOnFaxTxError"];
            if (reader["Enabled"] != DBNull.Value) config.Enabled = (bool)reader["Enabled"];
            if (reader["CustomFileNameAppend"] != DBNull.Value) config.CustomFileNameAppend = reader["CustomFileNameAppend"].ToString();
            // StartUtc is unboxed as DateTime, which depends on the provider turning the stored
            // text back into a DateTime for this column.
            if (reader["StartUtc"] != DBNull.Value) config.StartUtc = (DateTime?)reader["StartUtc"];
            // Returns the filled object; the caller decides whether to keep or list it.
            return config;
        }

        #endregion
    }
}
