/*
 * Reads, inserts and updates rows of the FaxInfoOutbound table in a SQLite database. Each method
 * opens its own connection from the shared connectionString field and closes it before returning,
 * so no transaction spans two calls, and a read followed by an update is not atomic. The three
 * queries select the same column list and turn each row into a FaxInfoOutbound through
 * getFaxInfoOutboundFromSqlReaderRow. Insert and update fill their parameters through
 * getFaxInfoOutboundAllSqlParameters, so their SQL text must use exactly the parameter names that
 * helper adds.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        /// <summary>
        /// Returns the outbound faxes created by the given node whose send-submit status is still
        /// 0, as a new list that is empty, not null, when nothing matches.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetUnsentFaxes(string nodeName)
        {
            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();
            // The using block disposes the connection even if the query or the row mapping throws,
            // so a failed read does not leave the database file open.
            using (SQLiteConnection sqlCon = new SQLiteConnection(connectionString))
            {
                sqlCon.Open();
                // This column list appears word for word in all three queries, and every row goes
                // to the same mapper, so adding or renaming a column means changing each query,
                // the insert and update statements, and both helpers together.
                SQLiteCommand sqlCommand = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE CreationNode = @nodeName AND WfApiFaxSendSubmitStatus = 0 ", sqlCon);
                // The node name is bound as a parameter rather than joined into the SQL text, so
                // quotes or other SQL characters in a node name cannot change the query.
                sqlCommand.Parameters.AddWithValue("@nodeName", nodeName);
                using (SQLiteDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    // Each row is mapped and added in the order the reader yields it; with no
                    // ORDER BY in the query, SQLite does not promise any particular order.
                    while (sqlReader.Read())
                    {
                        FaxInfoOutbound newFax = getFaxInfoOutboundFromSqlReaderRow(sqlReader);
                        result.Add(newFax);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every row whose SourceId matches the given Guid, which can be several faxes when
        /// one source produced more than one outbound record.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetBySourceId(Guid sourceId)
        {
            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(connectionString))
            {
                sqlCon.Open();
                SQLiteCommand sqlCommand = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE SourceId = @SourceId ", sqlCon);
                // Guid.ToString() gives the 36-character lowercase hyphenated form, so a row
                // matches only if its SourceId was stored as text in that same form; a value in
                // upper case or wrapped in braces would not be found.
                sqlCommand.Parameters.AddWithValue("@SourceId", sourceId.ToString());
                using (SQLiteDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        FaxInfoOutbound newFax = getFaxInfoOutboundFromSqlReaderRow(sqlReader);
                        result.Add(newFax);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns at most 100 rows with SourceType 5 whose CreatedUtc is at or before the given
        /// time.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetTopSyncedByCreatedUtc(DateTime createdUtc)
        {
            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();
            using (SQLiteConnection sqlCon = new SQLiteConnection(connectionString))
            {
                sqlCon.Open();
                // The limit of 100 has no ORDER BY with it, so when more rows qualify, the query
                // does not fix which 100 come back. A caller that loops until the list is empty
                // must change or remove the returned rows between calls, or it will get the same
                // rows again.
                SQLiteCommand sqlCommand = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE CreatedUtc <= @CreatedUtc AND SourceType = 5 limit 100 ", sqlCon);
                // The time is compared as text, so the result depends on the stored CreatedUtc
                // having this exact layout. Fixed-width, zero-padded fields make text order match
                // time order: 09:05:00 sorts before 10:00:00 because '0' comes before '1'. If the
                // stored value had fractional seconds, such as 10:00:00.5, it would sort after a
                // 10:00:00 bound and be left out. The DateTime is formatted as it is, with no
                // conversion, so the caller must pass a value already in UTC.
                sqlCommand.Parameters.AddWithValue("@CreatedUtc", createdUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                using (SQLiteDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        FaxInfoOutbound newFax = getFaxInfoOutboundFromSqlReaderRow(sqlReader);
                        result.Add(newFax);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes one new row, and FaxId is supplied by the caller in the column list rather than
        /// produced by the database.
        /// </summary>
        public void FaxInfoOutboundInsert(FaxInfoOutbound faxInfoOutbound)
        {
            using (SQLiteConnection sqlCon = new SQLiteConnection(connectionString))
            {
                sqlCon.Open();
                // Every column of the table is listed here, in the same order as the SELECT
                // queries, and each has a matching parameter name that the shared parameter helper
                // must add.
                SQLiteCommand sqlCommand = new SQLiteCommand("INSERT INTO FaxInfoOutbound( [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject ) VALUES(@FaxId ,@TermNumber ,@OrigNumber ,@OrigCsid ,@TermCsid ,@Header ,@JobName ,@BillingCode ,@FeedbackEmail ,@CallBackUrl ,@WfProductId ,@WfUserId ,@FromName ,@ToName ,@UseCoversheet ,@UseWFDefaultCoversheet ,@WfCoversheetId ,@CoversheetTo ,@CoversheetToCompany  ,@CoversheetToFax ,@CoversheetToPhone ,@CoversheetFrom ,@CoversheetFromCompany ,@CoversheetFromFax ,@CoversheetFromPhone ,@CoversheetMessage ,@CoversheetMergeFirstFile ,@AttachmentPaths ,@SourceId ,@Source ,@SourceType ,@MfpName ,@MfpIp ,@WfApiFaxSendSubmitStatus ,@WfApiFaxSendSubmitUtc ,@WfApiFaxResultRetrieveStatus ,@WFApiFaxResultRetrieveUtc ,@CreatedUtc ,@CreationNode ,@GetResult ,@CreateNotificationFile ,@NotificationFileStatus ,@PrintResult ,@PrintResultStatus ,@TxApiJobId ,@TxSentUtc ,@TxCompletedUtc ,@TxResultStatus ,@TxTotalPages ,@Custom1 ,@Custom2 ,@Custom3 ,@Custom4 ,@Custom5 ,@Custom6 ,@Custom7 ,@Custom8 ,@Custom9 ,@Custom10 ,@GetImages ,@ImageDownloadStatus ,@ImageDownloadStatusInfoStr ,@ImagePdfPath ,@ImageTiffPath ,@ActionsCreatedStatus ,@ActionsCreatedInfoStr ,@WfApiFaxSendSubmitInfoStr ,@WfApiFaxSendSubmitTimeMs ,@WfApiFaxResultRetrieveInfoStr ,@WfApiFaxResultRetrieveTimeMs  ,@WfApiSyncStateUtc ,@WfApiSyncStateTimeMs  ,@WfApiSyncStateInfoStr  ,@ImageDownloadUtc  ,@ImageDownloadAveTimeMs  ,@ActionsCreatedUtc  ,@ResubmitCount ,@ApiIdHistory ,@CoverSheetSubject ) ", sqlCon);

                // The helper fills the parameters of this command from the object, and the update
                // below reuses it, so the insert and update always write the same set of values.
                getFaxInfoOutboundAllSqlParameters(faxInfoOutbound, sqlCommand);

                // The affected-row count is not checked; a failure in the database shows up only
                // as an exception from this call.
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose FaxId matches the object's FaxId.
        /// </summary>
        public void FaxInfoOutboundUpdate(FaxInfoOutbound faxInfoOutbound)
        {
            using (SQLiteConnection sqlCon = new SQLiteConnection(connectionString))
            {
                sqlCon.Open();

                // All columns except FaxId are set, so the object passed in must be fully loaded,
                // typically from one of the queries above. Any property left at its default
                // overwrites the stored value. FaxId appears only in the WHERE clause, so this
                // method cannot change a fax's id.
                SQLiteCommand sqlCommand = new SQLiteCommand(@"Update FaxInfoOutbound SET TermNumber = @TermNumber ,OrigNumber = @OrigNumber ,OrigCsid = @OrigCsid ,TermCsid = @TermCsid ,Header = @Header ,JobName = @JobName ,BillingCode = @BillingCode ,FeedbackEmail = @FeedbackEmail ,CallBackUrl = @CallBackUrl ,WfProductId = @WfProductId ,WfUserId = @WfUserId ,FromName = @FromName ,ToName = @ToName ,UseCoversheet = @UseCoversheet ,UseWFDefaultCoversheet = @UseWFDefaultCoversheet ,WfCoversheetId = @WfCoversheetId ,CoversheetTo = @CoversheetTo ,CoversheetToCompany = @CoversheetToCompany ,CoversheetToFax = @CoversheetToFax ,CoversheetToPhone = @CoversheetToPhone ,CoversheetFrom = @CoversheetFrom ,CoversheetFromCompany = @CoversheetFromCompany ,CoversheetFromFax = @CoversheetFromFax ,CoversheetFromPhone = @CoversheetFromPhone ,CoversheetMessage = @CoversheetMessage ,CoversheetMergeFirstFile = @CoversheetMergeFirstFile ,AttachmentPaths = @AttachmentPaths ,SourceId = @SourceId ,Source = @Source ,SourceType = @SourceType ,MfpName = @MfpName ,MfpIp = @MfpIp ,WfApiFaxSendSubmitStatus = @WfApiFaxSendSubmitStatus ,WfApiFaxSendSubmitUtc = @WfApiFaxSendSubmitUtc ,WfApiFaxResultRetrieveStatus = @WfApiFaxResultRetrieveStatus ,WFApiFaxResultRetrieveUtc = @WFApiFaxResultRetrieveUtc  ,CreatedUtc = @CreatedUtc ,CreationNode = @CreationNode ,GetResult = @GetResult ,CreateNotificationFile = @CreateNotificationFile ,NotificationFileStatus = @NotificationFileStatus ,PrintResult = @PrintResult ,PrintResultStatus = @PrintResultStatus ,TxApiJobId = @TxApiJobId ,TxSentUtc = @TxSentUtc ,TxCompletedUtc = @TxCompletedUtc ,TxResultStatus = @TxResultStatus ,TxTotalPages = @TxTotalPages ,Custom1 = @Custom1 ,Custom2 = @Custom2 ,Custom3 = @Custom3 ,Custom4 = @Custom4 ,Custom5 = @Custom5 ,Custom6 = @Custom6 ,Custom7 = @Custom7 ,Custom8 = @Custom8 ,Custom9 = @Custom9 ,Custom10 = @Custom10 ,GetImages = @GetImages ,ImageDownloadStatus = @ImageDownloadStatus ,ImageDownloadStatusInfoStr = @ImageDownloadStatusInfoStr ,ImagePdfPath = @ImagePdfPath ,ImageTiffPath = @ImageTiffPath ,ActionsCreatedStatus = @ActionsCreatedStatus ,ActionsCreatedInfoStr = @ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr = @WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs = @WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr = @WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  = @WfApiFaxResultRetrieveTimeMs ,WfApiSyncStateUtc = @WfApiSyncStateUtc ,WfApiSyncStateTimeMs  = @WfApiSyncStateTimeMs ,WfApiSyncStateInfoStr  = @WfApiSyncStateInfoStr ,ImageDownloadUtc  = @ImageDownloadUtc ,ImageDownloadAveTimeMs  = @ImageDownloadAveTimeMs ,ActionsCreatedUtc  = @ActionsCreatedUtc ,ResubmitCount = @ResubmitCount ,ApiIdHistory = @ApiIdHistory ,CoverSheetSubject = @CoverSheetSubject WHERE FaxId = @FaxId ", sqlCon);

                // The same helper as the insert supplies @FaxId along with the other values, so
                // the WHERE clause and the SET list come from one object.
                getFaxInfoOutboundAllSqlParameters(faxInfoOutbound, sqlCommand);

                // The return value is ignored, so if no row has this FaxId the statement updates
                // nothing and the method returns without any error.
                sqlCommand.ExecuteNonQuery();
            }
        }
    }
}
