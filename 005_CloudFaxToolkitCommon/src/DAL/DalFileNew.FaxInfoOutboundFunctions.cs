/*
 * Stores and queries outbound fax records in the FaxInfoOutbound table of an SQLite database, with
 * one method each for the guarded insert, delete, two lookups and several work-queue queries.
 * Every method opens its own connection from connectionString, runs one parameterised statement
 * and disposes the connection, so no connection or transaction is held between calls. Reads turn
 * each row into a FaxInfoOutbound through getFaxInfoOutboundFromSqlReaderRow, and the insert binds
 * its values through getFaxInfoOutboundAllSqlParameters. The queue queries select rows by 0/1
 * status flags: a submitted fax waits for result retrieval, and once its retrieval status is 1 it
 * can appear in the download, action, notification and print queues.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using static CloudFaxToolkit.Common.Helpers;
using log4net;

namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// Implements the IDal interface using an SQLite file based database.
    /// This is the 'New' version, meaning it uses the *newer* database schema.
    /// </summary>
    public partial class DalFileNew : IDal
    {
        /// <summary>
        /// Inserts the fax only when no row already has the same TxApiJobId, and returns the number
        /// of rows written: 1 when this call added the row, 0 when a matching row already existed.
        /// For example, two calls with the same TxApiJobId return 1 and then 0, so the result tells
        /// a caller whether its own call created the record.
        /// </summary>
        public int FaxInfoOutboundClaim(FaxInfoOutbound faxInfoOutbound)
        {
            int result = 0;
            
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // INSERT ... SELECT with WHERE NOT EXISTS makes the duplicate check and the insert
                // a single statement, with no separate read before the write. If @TxApiJobId is
                // bound as NULL the inner comparison is never true, so NOT EXISTS holds and the
                // row is always inserted. The column list and the SELECT value list are matched by
                // position, so a new column must go at the same place in both lists.
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO FaxInfoOutbound( [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject ) SELECT @FaxId ,@TermNumber ,@OrigNumber ,@OrigCsid ,@TermCsid ,@Header ,@JobName ,@BillingCode ,@FeedbackEmail ,@CallBackUrl ,@WfProductId ,@WfUserId ,@FromName ,@ToName ,@UseCoversheet ,@UseWFDefaultCoversheet ,@WfCoversheetId ,@CoversheetTo ,@CoversheetToCompany  ,@CoversheetToFax ,@CoversheetToPhone ,@CoversheetFrom ,@CoversheetFromCompany ,@CoversheetFromFax ,@CoversheetFromPhone ,@CoversheetMessage ,@CoversheetMergeFirstFile ,@AttachmentPaths ,@SourceId ,@Source ,@SourceType ,@MfpName ,@MfpIp ,@WfApiFaxSendSubmitStatus ,@WfApiFaxSendSubmitUtc ,@WfApiFaxResultRetrieveStatus ,@WFApiFaxResultRetrieveUtc ,@CreatedUtc ,@CreationNode ,@GetResult ,@CreateNotificationFile ,@NotificationFileStatus ,@PrintResult ,@PrintResultStatus ,@TxApiJobId ,@TxSentUtc ,@TxCompletedUtc ,@TxResultStatus ,@TxTotalPages ,@Custom1 ,@Custom2 ,@Custom3 ,@Custom4 ,@Custom5 ,@Custom6 ,@Custom7 ,@Custom8 ,@Custom9 ,@Custom10 ,@GetImages ,@ImageDownloadStatus ,@ImageDownloadStatusInfoStr ,@ImagePdfPath ,@ImageTiffPath ,@ActionsCreatedStatus ,@ActionsCreatedInfoStr ,@WfApiFaxSendSubmitInfoStr ,@WfApiFaxSendSubmitTimeMs ,@WfApiFaxResultRetrieveInfoStr ,@WfApiFaxResultRetrieveTimeMs  ,@WfApiSyncStateUtc ,@WfApiSyncStateTimeMs  ,@WfApiSyncStateInfoStr  ,@ImageDownloadUtc  ,@ImageDownloadAveTimeMs  ,@ActionsCreatedUtc  ,@ResubmitCount ,@ApiIdHistory ,@CoverSheetSubject WHERE NOT EXISTS (SELECT * FROM FaxInfoOutbound  WHERE TxApiJobId = @TxApiJobId) ", cn);

                // Binds the @ parameters named in the statement from faxInfoOutbound; nothing else
                // in this method sets them, so this call must come before ExecuteNonQuery.
                this.getFaxInfoOutboundAllSqlParameters(faxInfoOutbound, cmd);

                // ExecuteNonQuery returns the affected row count, which for this single-row INSERT
                // ... SELECT can only be 0 or 1.
                result = (int)cmd.ExecuteNonQuery();

            }

            return result;
        }

        /// <summary>
        /// Removes every row whose FaxId matches. When none matches, nothing happens: there is no
        /// return value and no error.
        /// </summary>
        public void FaxInfoOutboundDeleteByFaxId(Guid faxId)
        {
            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM FaxInfoOutbound WHERE FaxId = @FaxId", cn);
                // The Guid is bound in its default string form, 32 lowercase hex digits in
                // 8-4-4-4-12 groups. FaxId text stored in another form, for example with braces,
                // will not match; FaxInfoOutboundGetById binds its id the same way.
                cmd.Parameters.AddWithValue("@FaxId", faxId.ToString());

                cmd.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Looks up faxes by TxApiJobId, the column the claim insert checks before writing, and
        /// returns every match. With no ORDER BY the row order is whatever SQLite yields. An empty
        /// list means no match.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetByApiId(Guid id)
        {


            List<FaxInfoOutbound> list = new List<FaxInfoOutbound>();


            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,GetResult ,[CreationNode] ,[CreateNotificationFile] ,PrintResult ,PrintResultStatus ,[NotificationFileStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE TxApiJobId = @Id ", cn);

                // The id is bound as its default Guid string, so it matches only TxApiJobId text
                // stored in that same form.
                cmd.Parameters.AddWithValue("@Id", id.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        FaxInfoOutbound fax = this.getFaxInfoOutboundFromSqlReaderRow(reader);
                        
                        list.Add(fax);
                    }
                }

                // Returning inside the using block still disposes the connection as the method
                // exits. The list is fully built by this point, so it stays usable afterwards.
                return list;
            }
        }

        /// <summary>
        /// Returns the row with this FaxId, or null when none exists. If several rows shared the
        /// FaxId, only the first one the reader yields is returned.
        /// </summary>
        public FaxInfoOutbound FaxInfoOutboundGetById(Guid faxId)
        {

            FaxInfoOutbound result = null;


            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,GetResult ,[CreationNode] ,[CreateNotificationFile] ,PrintResult ,PrintResultStatus ,[NotificationFileStatus] ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE FaxId = @FaxId ", cn);

                cmd.Parameters.AddWithValue("@FaxId", faxId.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // An if rather than a while maps at most one row and ignores any others.
                    if (reader.Read())
                    {
                        result = this.getFaxInfoOutboundFromSqlReaderRow(reader);
                    }
                }
            }

            return result;


        }

        /// <summary>
        /// Selects this node's faxes that are ready for action creation: submitted, result
        /// requested and retrieved, images either not requested or already downloaded, and actions
        /// not yet created (ActionsCreatedStatus 0).
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForActionCreation(string nodeName)
        {
            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();


            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // The (GetImages = 0 OR ImageDownloadStatus = 1) test is the complement of the
                // GetImages = 1 AND ImageDownloadStatus = 0 test in
                // FaxInfoOutboundGetUndownloadedByNode. A fax that asks for images therefore sits
                // in the download queue and enters this one only after its download status becomes
                // 1. Example: GetImages 1 with ImageDownloadStatus 0 is skipped here, and is
                // returned once the status is 1. With GetImages 1, an ImageDownloadStatus other
                // than 0 or 1 puts the row in neither queue.
                SQLiteCommand cmd = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE WfApiFaxSendSubmitStatus = 1 AND GetResult = 1 AND WfApiFaxResultRetrieveStatus = 1 AND(GetImages = 0 OR ImageDownloadStatus = 1) AND ActionsCreatedStatus = 0 AND CreationNode = @nodeName ", cn);

                // CreationNode must equal nodeName exactly, so rows created under another node
                // name are never returned here.
                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound fax = this.getFaxInfoOutboundFromSqlReaderRow(reader);

                        result.Add(fax);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Selects this node's faxes whose result has been retrieved and which ask for a
        /// notification file not yet made. Unlike the action query, it does not check the submit
        /// status, GetResult or the image download.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForNotification(string nodeName)
        {
            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();


            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // NotificationFileStatus = 0 keeps a fax in this queue, and the fax drops out once
                // that status holds any other value. A row whose CreateNotificationFile is
                // anything but 1 never enters the queue.
                SQLiteCommand cmd = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE WfApiFaxResultRetrieveStatus = 1 AND CreateNotificationFile = 1 AND NotificationFileStatus = 0 AND CreationNode = @nodeName ", cn);

                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound fax = this.getFaxInfoOutboundFromSqlReaderRow(reader);

                        result.Add(fax);
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Selects faxes whose result has been retrieved, that ask for a printed result
        /// (PrintResult 1) and whose PrintResultStatus is still 0.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesForResultPrint(string nodeName)
        {
            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();


            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // The WHERE clause has no CreationNode condition, so matching rows from every node
                // are returned, not only those of nodeName.
                SQLiteCommand cmd = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE WfApiFaxResultRetrieveStatus = 1 AND PrintResult = 1 AND PrintResultStatus = 0 ", cn);

                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound fax = this.getFaxInfoOutboundFromSqlReaderRow(reader);

                        result.Add(fax);
                    }
                }
                
            }
            return result;
        }

        /// <summary>
        /// Selects this node's faxes that were submitted (WfApiFaxSendSubmitStatus 1) and want a
        /// result (GetResult 1) but whose result retrieval status is still 0. This is the first of
        /// the queues. Once the retrieval status becomes 1, the fax leaves this one and can appear
        /// in the download, action, notification and print queries.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetFaxesToRetrieveResult(string nodeName)
        {
            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();


            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // A fax with GetResult 0 never appears here. The download and action queries also
                // require GetResult 1, so such a fax reaches neither of them. Only the
                // notification and print queries leave GetResult unchecked.
                SQLiteCommand cmd = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM [FaxInfoOutbound] where WfApiFaxSendSubmitStatus = 1 AND GetResult = 1 AND WfApiFaxResultRetrieveStatus = 0 AND CreationNode = @nodeName ", cn);

                // Unlike the print query, this one filters on CreationNode, so an unknown nodeName
                // gives an empty list.
                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound fax = this.getFaxInfoOutboundFromSqlReaderRow(reader);

                        result.Add(fax);
                    }
                }

            }

                return result;


        }

        /// <summary>
        /// Selects this node's faxes whose result has been retrieved and which asked for images
        /// (GetImages 1) that are not downloaded yet (ImageDownloadStatus 0). When the download
        /// status is set to 1, the fax leaves this list and can then satisfy the image test of the
        /// action-creation query.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetUndownloadedByNode(string nodeName)
        {

            List<FaxInfoOutbound> result = new List<FaxInfoOutbound>();


            using (SQLiteConnection cn = new SQLiteConnection(connectionString))
            {
                cn.Open();

                // The submit, GetResult, retrieval-status and node conditions match those of the
                // action-creation query. Because of that, the two queries differ only in the image
                // test and in ActionsCreatedStatus, which is not checked here.
                SQLiteCommand cmd = new SQLiteCommand("SELECT [FaxId] ,[TermNumber] ,[OrigNumber] ,[OrigCsid] ,[TermCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[WfProductId] ,[WfUserId] ,[FromName] ,[ToName] ,[UseCoversheet] ,[UseWFDefaultCoversheet] ,[WfCoversheetId] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,[CoversheetFrom] ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] ,[AttachmentPaths] ,[SourceId] ,[Source] ,[SourceType] ,MfpName ,[MfpIp] ,[WfApiFaxSendSubmitStatus] ,[WfApiFaxSendSubmitUtc] ,[WfApiFaxResultRetrieveStatus] ,[WfApiFaxResultRetrieveUtc] ,[CreatedUtc] ,[CreationNode] ,GetResult ,[CreateNotificationFile] ,[NotificationFileStatus] ,PrintResult ,PrintResultStatus ,[TxApiJobId] ,[TxSentUtc] ,[TxCompletedUtc] ,[TxResultStatus] ,[TxTotalPages] ,[Custom1] ,[Custom2] ,[Custom3] ,[Custom4] ,[Custom5] ,[Custom6] ,[Custom7] ,[Custom8] ,[Custom9] ,[Custom10] ,GetImages ,ImageDownloadStatus ,ImageDownloadStatusInfoStr ,ImagePdfPath ,ImageTiffPath ,ActionsCreatedStatus ,ActionsCreatedInfoStr ,WfApiFaxSendSubmitInfoStr ,WfApiFaxSendSubmitTimeMs ,WfApiFaxResultRetrieveInfoStr ,WfApiFaxResultRetrieveTimeMs  ,WfApiSyncStateUtc ,WfApiSyncStateTimeMs  ,WfApiSyncStateInfoStr  ,ImageDownloadUtc  ,ImageDownloadAveTimeMs  ,ActionsCreatedUtc  ,ResubmitCount ,ApiIdHistory ,CoverSheetSubject FROM FaxInfoOutbound WHERE  WfApiFaxSendSubmitStatus = 1 AND GetResult = 1 AND WfApiFaxResultRetrieveStatus = 1 AND GetImages = 1 AND ImageDownloadStatus = 0 AND CreationNode = @nodeName ", cn);

                cmd.Parameters.AddWithValue("@nodeName", nodeName);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FaxInfoOutbound fax = this.getFaxInfoOutboundFromSqlReaderRow(reader);

                        result.Add(fax);
                    }
                }
                // This return sits inside both the connection's using block and the while loop's
                // enclosing scope. Every row has been read into the list before the connection is
                // disposed on exit.
                return result;

            }

        }

    }
}
