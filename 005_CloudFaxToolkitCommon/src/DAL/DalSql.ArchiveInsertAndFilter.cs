/*
 * Archives fax, drop-file and action records into archive tables, and reads filtered lists of live
 * records and an inbound volume metric for reporting. The create methods build an archive table
 * only when no user table of that name exists. The insert methods copy one object into its archive
 * table with INSERT ... SELECT ... WHERE NOT EXISTS on that table's key, so archiving the same
 * record twice leaves one row. The filter methods start from a date window with strict bounds,
 * append an AND clause only for each optional argument supplied, add the matching parameter under
 * the same test, and map each row with a get...FromSqlReaderRow helper, newest first. Each method
 * opens and disposes its own connection from connectionString, so no connection or command is
 * shared between calls and they need no particular call order.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        /// <summary>
        /// Builds the outbound action archive table under dbo only when sys.objects has no user
        /// table (type U) with that name, so calling it on a database that already has the table
        /// does nothing. The clustered key is the pair (FaxInfoOutboundId, OutboundActionConfigId),
        /// which allows one archived row per fax per action config; OutboundActionArchiveInsert
        /// tests the same pair before inserting.
        /// </summary>
        private void createOutboundActionArchiveTable()
        {
            // The using block closes the connection when the method leaves, also when Open or the
            // command throws, so nothing is held between calls.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // Whatever OutboundActionArchiveTableName holds is spliced in three times: in the
                // existence test, in CREATE TABLE and in the constraint name PK_<table>, so all
                // three always refer to the same table.
                SqlCommand command = new SqlCommand(
                        "IF  NOT EXISTS (SELECT * FROM sys.objects " +
                        " WHERE object_id = OBJECT_ID(N'[dbo].[" + OutboundActionArchiveTableName + "]') AND type in (N'U')) " +
                        "BEGIN " +
                        "CREATE TABLE [dbo].[" + OutboundActionArchiveTableName + "]( " +
                        "[FaxInfoOutboundId] [uniqueidentifier] NOT NULL, " +
                        "[OutboundActionConfigId] [uniqueidentifier] NOT NULL, " +
                        "[NodeClaim] [varchar](50) NULL, " +
                        "[NodeClaimUtc] [datetime] NULL, " +
                        "[Status] [int] NULL, " +
                        "[ProcessInfoStr] [varchar](255) NULL, " +
                                         "CONSTRAINT [PK_" + OutboundActionArchiveTableName + "] PRIMARY KEY CLUSTERED " +
                        "( " +
                        "[FaxInfoOutboundId] ASC, " +
                        "[OutboundActionConfigId] ASC " +
                        ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " +
                        ") ON [PRIMARY] " +
                        "END " +
                        "", connection);
                // The whole IF NOT EXISTS ... BEGIN ... END text goes to the server as one batch;
                // the row count that ExecuteNonQuery returns is not used.
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Builds the inbound fax archive table with the same existence guard; its key is WfApiId
        /// alone, which is the column FaxInfoInboundArchiveInsert checks for duplicates.
        /// </summary>
        private void createFaxInfoInboundArchiveTable()
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // TermNumberReversed is a computed column, reverse([TermNumber]), with no
                // PERSISTED keyword, so SQL Server works it out when read and no value can be
                // inserted into it; that is why FaxInfoInboundArchiveInsert leaves it out of its
                // column list. TermNumber is the one NOT NULL column besides the key.
                SqlCommand command = new SqlCommand(
                        "IF  NOT EXISTS (SELECT * FROM sys.objects " +
                        " WHERE object_id = OBJECT_ID(N'[dbo].[" + FaxInfoInboundArchiveTableName + "]') AND type in (N'U')) " +
                        "BEGIN " +
                        "CREATE TABLE [dbo].[" + FaxInfoInboundArchiveTableName + "]( " +
                        "[WfApiId] [uniqueidentifier] NOT NULL, " +
                        "[TermNumber] [varchar](50) NOT NULL, " +
                        "[WfProductId] [uniqueidentifier] NULL, " +
                        "[OrigNumber] [varchar](50) NULL, " +
                        "[TermCsid] [varchar](50) NULL, " +
                        "[OrigCsid] [varchar](50) NULL, " +
                        "[TxTotalPages] [int] NULL, " +
                        "[TxReceivedUtc] [datetime] NULL, " +
                        "[TxResultStatus] [int] NULL, " +
                        "[NodeClaim] [varchar](50) NULL, " +
                        "[NodeClaimUtc] [datetime] NULL, " +
                        "[ImagePathTiff] [varchar](255) NULL, " +
                        "[ImagePathPdf] [varchar](255) NULL, " +
                        "[ImageDownloadStatus] [int] NULL, " +
                        "[ImageDownloadInfoStr] [varchar](255) NULL, " +
                        "[ActionsCreatedStatus] [int] NULL, " +
                        "[Custom1] [varchar](255) NULL, " +
                        "[Custom2] [varchar](255) NULL, " +
                        "[Custom3] [varchar](255) NULL, " +
                        "[Custom4] [varchar](255) NULL, " +
                        "[Custom5] [varchar](255) NULL, " +
                        "[Custom6] [varchar](255) NULL, " +
                        "[Custom7] [varchar](255) NULL, " +
                        "[Custom8] [varchar](255) NULL, " +
                        "[Custom9] [varchar](255) NULL, " +
                        "[Custom10] [varchar](255) NULL, " +
                        "[TermNumberReversed]  AS (reverse([TermNumber])), " +
                                                 "CONSTRAINT [PK_" + FaxInfoInboundArchiveTableName + "] PRIMARY KEY CLUSTERED " +
                        "( " +
                        "[WfApiId] ASC " +
                        ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " +
                        ") ON [PRIMARY] " +
                        "END " +
                        "", connection);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Builds the inbound action archive table, the inbound twin of the outbound action table,
        /// keyed on (FaxInfoInboundId, InboundActionConfigId) and created only when absent.
        /// </summary>
        private void createInboundActionArchiveTable()
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(
                        "IF  NOT EXISTS (SELECT * FROM sys.objects " +
                        " WHERE object_id = OBJECT_ID(N'[dbo].[" + InboundActionArchiveTableName + "]') AND type in (N'U')) " +
                        "BEGIN " +
                        "CREATE TABLE [dbo].[" + InboundActionArchiveTableName + "]( " +
                        "[FaxInfoInboundId] [uniqueidentifier] NOT NULL, " +
                        "[InboundActionConfigId] [uniqueidentifier] NOT NULL, " +
                        "[NodeClaim] [varchar](50) NULL, " +
                        "[NodeClaimUtc] [datetime] NULL, " +
                        "[Status] [int] NULL, " +
                        "[ProcessInfoStr] [varchar](255) NULL, " +
                                                 "CONSTRAINT [PK_" + InboundActionArchiveTableName + "] PRIMARY KEY CLUSTERED " +
                        "( " +
                        "[FaxInfoInboundId] ASC, " +
                        "[InboundActionConfigId] ASC " +
                        ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " +
                        ") ON [PRIMARY] " +
                        "END " +
                        "", connection);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Copies one DropFileInfo into the archive table unless a row with the same Id is already
        /// there; a repeat call with the same Id changes nothing even when the other fields differ,
        /// so this method never updates an archived row.
        /// </summary>
        public void DropFileInfoArchiveInsert(DropFileInfo dropFileInfo)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The SELECT yields one row of parameter values when no archived row has @Id and
                // no rows otherwise, so the INSERT adds either one row or none instead of a second
                // row for the same Id. @Id is used twice, for the value and for the existence
                // test, and one parameter serves both.
                SqlCommand command = new SqlCommand(
                   "INSERT INTO " + DropFileInfoArchiveTableName + " (Id " +
                             " ,OriginalFullPath " +
                             " ,DropDirectoryPath" +
                             " ,NodeClaim" +
                             " ,NodeClaimedUtc" +
                             " ,ParseFileType" +
                             " ,ParseProcessStatus" +
                             " ,ParseInfoStr" +
                             " ,CurrentFullPath" +
                             " ,SourceFolderConfigId " +
                             " ) SELECT @Id " +
                               " ,@OriginalFullPath " +
                               " ,@DropDirectoryPath" +
                               " ,@NodeClaim" +
                               " ,@NodeClaimedUtc" +
                               " ,@ParseFileType" +
                               " ,@ParseProcessStatus" +
                               " ,@ParseInfoStr" +
                               " ,@CurrentFullPath" +
                               " ,@SourceFolderConfigId WHERE NOT EXISTS(SELECT * FROM " + DropFileInfoArchiveTableName + " WHERE Id = @Id) ", connection);

                // The helper has to add a parameter for every @-name in the text, @Id through
                // @SourceFolderConfigId; a name left out makes ExecuteNonQuery throw a
                // SqlException about an undeclared variable.
                this.getDropFileInfoAllSqlParameters(dropFileInfo, command);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Archives one outbound fax record with the same insert-if-absent pattern, keyed on FaxId.
        /// </summary>
        public void FaxInfoOutboundArchiveInsert(FaxInfoOutbound faxInfoOutbound)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The column list and the SELECT list are paired by position, not by name, so a
                // column added to one list needs its parameter at the same position in the other;
                // a one-place shift puts every later value into the wrong column, or fails if the
                // types don't convert.
                SqlCommand command = new SqlCommand(
                 "INSERT INTO " + FaxInfoOutboundArchiveTableName + " ([FaxId] "
     + " ,[TermNumber] "
     + " ,[OrigNumber] "
     + " ,[OrigCsid] "
     + " ,[TermCsid] "
     + " ,[Header] "
     + " ,[JobName] "
     + " ,[BillingCode] "
     + " ,[FeedbackEmail] "
     + " ,[CallBackUrl] "
     + " ,[WfProductId] "
     + " ,[WfUserId] "
     + " ,[FromName] "
     + " ,[ToName] "
     + " ,[UseCoversheet] "
     + " ,[UseWFDefaultCoversheet] "
     + " ,[WfCoversheetId] "
     + " ,[CoversheetTo] "
     + " ,[CoversheetToCompany] "
     + " ,[CoversheetToFax] "
     + " ,[CoversheetToPhone] "
     + " ,[CoversheetFrom] "
     + " ,[CoversheetFromCompany] "
     + " ,[CoversheetFromFax] "
     + " ,[CoversheetFromPhone] "
     + " ,[CoversheetMessage] "
     + " ,[CoversheetMergeFirstFile] "
     + " ,[AttachmentPaths] "
     + " ,[SourceId] "
     + " ,[Source] "
     + " ,[SourceType] "
     + " ,MfpName "
     + " ,[MfpIp] "
     + " ,[WfApiFaxSendSubmitStatus] "
     + " ,[WfApiFaxSendSubmitUtc] "
     + " ,[WfApiFaxResultRetrieveStatus] "
     + " ,[WfApiFaxResultRetrieveUtc] "
     + " ,[CreatedUtc] "
     + " ,[CreationNode] "
     + " ,GetResult"
     + " ,[CreateNotificationFile] "
     + " ,[NotificationFileStatus] "
     + " ,PrintResult "
     + " ,PrintResultStatus "
     + " ,[TxApiJobId] "
     + " ,[TxSentUtc] "
     + " ,[TxCompletedUtc] "
     + " ,[TxResultStatus] "
     + " ,[TxTotalPages] "
     + " ,[Custom1] "
     + " ,[Custom2] "
     + " ,[Custom3] "
     + " ,[Custom4] "
     + " ,[Custom5] "
     + " ,[Custom6] "
     + " ,[Custom7] "
     + " ,[Custom8] "
     + " ,[Custom9] "
     + " ,[Custom10] "
     + " ,GetImages"
     + " ,ImageDownloadStatus "
     + " ,ImageDownloadStatusInfoStr "
     + " ,ImagePdfPath "
     + " ,ImageTiffPath "
     + " ,ActionsCreatedStatus "
     + " ,ActionsCreatedInfoStr "
     + " ,WfApiFaxSendSubmitInfoStr "
     + " ,WfApiFaxSendSubmitTimeMs "
     + " ,WfApiFaxResultRetrieveInfoStr "
     + " ,WfApiFaxResultRetrieveTimeMs "
     + " ,WfApiSyncStateUtc "
     + " ,WfApiSyncStateTimeMs "
     + " ,WfApiSyncStateInfoStr "
     + " ,ImageDownloadUtc "
     + " ,ImageDownloadAveTimeMs "
     + " ,ActionsCreatedUtc "
     + " ,ResubmitCount"
     + " ,ApiIdHistory"
     + " ) "
     + " SELECT @FaxId "
     + " ,@TermNumber "
     + " ,@OrigNumber "
     + " ,@OrigCsid "
     + " ,@TermCsid "
     + " ,@Header "
     + " ,@JobName "
     + " ,@BillingCode "
     + " ,@FeedbackEmail "
     + " ,@CallBackUrl "
     + " ,@WfProductId "
     + " ,@WfUserId "
     + " ,@FromName "
     + " ,@ToName "
     + " ,@UseCoversheet "
     + " ,@UseWFDefaultCoversheet "
     + " ,@WfCoversheetId "
     + " ,@CoversheetTo "
     + " ,@CoversheetToCompany "
     + " ,@CoversheetToFax "
     + " ,@CoversheetToPhone "
     + " ,@CoversheetFrom "
     + " ,@CoversheetFromCompany "
     + " ,@CoversheetFromFax "
     + " ,@CoversheetFromPhone "
     + " ,@CoversheetMessage "
     + " ,@CoversheetMergeFirstFile "
     + " ,@AttachmentPaths "
     + " ,@SourceId "
     + " ,@Source "
     + " ,@SourceType "
     + " ,@MfpName "
     + " ,@MfpIp "
     + " ,@WfApiFaxSendSubmitStatus "
     + " ,@WfApiFaxSendSubmitUtc "
     + " ,@WfApiFaxResultRetrieveStatus "
     + " ,@WFApiFaxResultRetrieveUtc "
     + " ,@CreatedUtc "
     + " ,@CreationNode "
     + " ,@GetResult"
     + " ,@CreateNotificationFile "
     + " ,@NotificationFileStatus "
     + " ,@PrintResult "
     + " ,@PrintResultStatus "
     + " ,@TxApiJobId "
     + " ,@TxSentUtc "
     + " ,@TxCompletedUtc "
     + " ,@TxResultStatus "
     + " ,@TxTotalPages "
     + " ,@Custom1 "
     + " ,@Custom2 "
     + " ,@Custom3 "
     + " ,@Custom4 "
     + " ,@Custom5 "
     + " ,@Custom6 "
     + " ,@Custom7 "
     + " ,@Custom8 "
     + " ,@Custom9 "
     + " ,@Custom10 "
     + " ,@GetImages"
     + " ,@ImageDownloadStatus "
     + " ,@ImageDownloadStatusInfoStr "
     + " ,@ImagePdfPath "
     + " ,@ImageTiffPath "
     + " ,@ActionsCreatedStatus "
     + " ,@ActionsCreatedInfoStr "
     + " ,@WfApiFaxSendSubmitInfoStr "
     + " ,@WfApiFaxSendSubmitTimeMs "
     + " ,@WfApiFaxResultRetrieveInfoStr "
     + " ,@WfApiFaxResultRetrieveTimeMs "
     + " ,@WfApiSyncStateUtc "
     + " ,@WfApiSyncStateTimeMs "
     + " ,@WfApiSyncStateInfoStr "
     + " ,@ImageDownloadUtc "
     + " ,@ImageDownloadAveTimeMs "
     + " ,@ActionsCreatedUtc "
     + " ,@ResubmitCount"
     + " ,@ApiIdHistory"
     + " WHERE NOT EXISTS (SELECT * FROM "
     + " " + FaxInfoOutboundArchiveTableName + " WHERE FaxId = @FaxId) ", connection);

                // getFaxInfoOutboundAllSqlParameters supplies the values for every @-name in the
                // text; the insert adds no row when FaxId is already archived, and the method
                // reports nothing in that case.
                this.getFaxInfoOutboundAllSqlParameters(faxInfoOutbound, command);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Archives one inbound fax record keyed on WfApiId; since TermNumber is NOT NULL in the
        /// archive table, a record whose TermNumber reaches the server as NULL is rejected with an
        /// error instead of being skipped.
        /// </summary>
        public void FaxInfoInboundArchiveInsert(FaxInfoInbound faxInfoInbound)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The twenty-six names in the column list and in the SELECT list are paired by
                // position; TermNumberReversed is not among them because the table computes it
                // from TermNumber.
                SqlCommand command = new SqlCommand(
                "INSERT INTO  " + FaxInfoInboundArchiveTableName + " (WfApiId "
                           + " ,TermNumber "
                           + " ,WfProductId "
                           + " ,OrigNumber "
                           + " ,TermCsid "
                           + " ,OrigCsid "
                           + " ,TxTotalPages "
                           + " ,TxReceivedUtc "
                           + " ,TxResultStatus "
                           + " ,NodeClaim "
                           + " ,NodeClaimUtc "
                           + " ,ImagePathTiff "
                           + " ,ImagePathPdf "
                           + " ,ImageDownloadStatus "
                           + " ,ImageDownloadInfoStr "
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
                   + " ) "
                   + " SELECT @WfApiId "
                           + " ,@TermNumber "
                           + " ,@WfProductId "
                           + " ,@OrigNumber "
                           + " ,@TermCsid "
                           + " ,@OrigCsid "
                           + " ,@TxTotalPages "
                           + " ,@TxReceivedUtc "
                           + " ,@TxResultStatus "
                           + " ,@NodeClaim "
                           + " ,@NodeClaimUtc "
                           + " ,@ImagePathTiff "
                           + " ,@ImagePathPdf "
                           + " ,@ImageDownloadStatus "
                           + " ,@ImageDownloadInfoStr "
                           + " ,@ActionsCreatedStatus "
                           + " ,@Custom1 "
                           + " ,@Custom2 "
                           + " ,@Custom3 "
                           + " ,@Custom4 "
                           + " ,@Custom5 "
                           + " ,@Custom6 "
                           + " ,@Custom7 "
                           + " ,@Custom8 "
                           + " ,@Custom9 "
                           + " ,@Custom10 "
                   + " WHERE NOT EXISTS(SELECT * FROM " + FaxInfoInboundArchiveTableName + " WHERE WfApiId = @WfApiId) ", connection);

                // The helper must bind every @-name above, including @WfApiId, which the value
                // list and the NOT EXISTS test share.
                this.getFaxInfoInboundAllSqlParameters(faxInfoInbound, command);
                command.ExecuteNonQuery();

            }
        }
        /// <summary>
        /// Archives one outbound action; the duplicate test uses both key columns, so one fax can
        /// have several archived actions. Example: fax F with configs A and B gives two rows, and
        /// archiving (F, A) again adds nothing.
        /// </summary>
        public void OutboundActionArchiveInsert(OutboundAction outboundAction)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The existence test matches the composite key of the outbound action archive
                // table, so this INSERT never tries to add a second row for the same pair.
                SqlCommand command = new SqlCommand(
                 "INSERT INTO  " + OutboundActionArchiveTableName + " (FaxInfoOutboundId "
     + " ,OutboundActionConfigId "
     + " ,NodeClaim "
     + " ,NodeClaimUtc "
     + " ,Status "
     + " ,ProcessInfoStr "
     + " ) "
     + " SELECT @FaxInfoOutboundId "
     + " ,@OutboundActionConfigId "
     + " ,@NodeClaim "
     + " ,@NodeClaimUtc "
     + " ,@Status "
     + " ,@ProcessInfoStr "
     + " WHERE NOT EXISTS(SELECT * FROM " + OutboundActionArchiveTableName + " WHERE FaxInfoOutboundId = @FaxInfoOutboundId AND OutboundActionConfigId = @OutboundActionConfigId) ", connection);

                // Values for @FaxInfoOutboundId, @OutboundActionConfigId and the four other
                // columns come from this helper; the result of ExecuteNonQuery (1 or 0 rows) is
                // discarded.
                this.getOutboundActionAllSqlParameters(outboundAction, command);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Archives one inbound action keyed on (FaxInfoInboundId, InboundActionConfigId), with the
        /// same insert-if-absent pattern as OutboundActionArchiveInsert.
        /// </summary>
        public void InboundActionArchiveInsert(InboundAction inboundAction)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(
                  "INSERT INTO  " + InboundActionArchiveTableName + " (FaxInfoInboundId "
                                         + " ,InboundActionConfigId "
                                         + " ,NodeClaim "
                                         + " ,NodeClaimUtc "
                                         + " ,Status "
                                         + " ,ProcessInfoStr "
                                 + " ) "
                                 + " SELECT @FaxInfoInboundId "
                                         + " ,@InboundActionConfigId "
                                         + " ,@NodeClaim "
                                         + " ,@NodeClaimUtc "
                                         + " ,@Status "
                                         + " ,@ProcessInfoStr "
                                 + " WHERE NOT EXISTS(SELECT * FROM " + InboundActionArchiveTableName + " WHERE FaxInfoInboundId = @FaxInfoInboundId AND InboundActionConfigId = @InboundActionConfigId) ", connection);

                this.getInboundActionAllSqlParameters(inboundAction, command);

                command.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Returns alerts whose CreatedUtc lies strictly between the two bounds, newest first, or
        /// an empty list when none match. Both tests are strict: with startUtc 00:00 and endUtc
        /// 00:00 the next day, an alert stamped exactly 00:00 on the first day is left out.
        /// WITH(NOLOCK) reads without shared locks, so the query does not wait for writers and can
        /// return rows from transactions that are not yet committed.
        /// </summary>
        public List<Alert> AlertGetByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Alert> list = new List<Alert>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(
                "SELECT [Id] "
                    + " ,[CreatedUtc] "
                    + " ,[Controller] "
                    + " ,[NodeName] "
                    + " ,[Message] "
                + " FROM Alert WITH(NOLOCK) "
                + " WHERE CreatedUtc > @StartUtc "
                + " AND CreatedUtc < @EndUtc "
                + " ORDER BY CreatedUtc desc ", connection);

                // SqlDbType.DateTime only holds dates from 1753 to 9999, so a bound outside that
                // range, such as DateTime.MinValue used as an open lower bound, makes
                // ExecuteReader throw a SqlDateTime overflow error; values are also rounded to
                // steps of about 3 ms.
                command.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                command.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader R = command.ExecuteReader())
                {
                    while (R.Read())
                    {
                        // Rows are converted one by one while the reader is open, so the list
                        // keeps the query's newest-first order.
                        list.Add(getAlertFromSqlReaderRow(R));
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// Reads live DropFileInfo rows, not archived ones, whose NodeClaimedUtc lies strictly
        /// inside the window, optionally only those with a given ParseProcessStatus. A row whose
        /// NodeClaimedUtc is NULL fails both comparisons and is never returned.
        /// </summary>
        public List<DropFileInfo> DropFileInfoGetByFilter(DateTime startUtc, DateTime endUtc, int? status = null)
        {
            List<DropFileInfo> list = new List<DropFileInfo>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // Each fragment ends in a space so that appended clauses stay separate tokens; a
                // clause added later without a leading or trailing space would run into the
                // previous word.
                string commandText =
                  "SELECT [Id] "
                     + ",[OriginalFullPath] "
                     + ",[DropDirectoryPath] "
                     + ",[NodeClaim] "
                     + ",[NodeClaimedUtc] "
                     + ",[ParseFileType] "
                     + ",[ParseProcessStatus] "
                     + ",[ParseInfoStr] "
                     + ",[CurrentFullPath] "
                     + ",[SourceFolderConfigId]"
                 + " FROM DropFileInfo  WITH(NOLOCK) "
                 + " WHERE NodeClaimedUtc > @StartUtc "
                 + "AND NodeClaimedUtc < @EndUtc ";
                // This clause and the @Status parameter are added under the same test and have to
                // stay in step, since a clause naming @Status without the parameter fails at
                // execution. Example: status 3 yields "... AND NodeClaimedUtc < @EndUtc AND
                // ParseProcessStatus = @Status ORDER BY ..."; null leaves the status unfiltered.
                if (status.HasValue) commandText += "AND ParseProcessStatus = @Status ";
                commandText += "ORDER BY NodeClaimedUtc desc ";

                SqlCommand command = new SqlCommand(commandText, connection);


                command.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                command.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                // The nullable value is assigned as is; HasValue is true here, so it is boxed as a
                // plain int.
                if (status.HasValue) command.Parameters.Add("@Status", SqlDbType.Int).Value = status;

                using (SqlDataReader R = command.ExecuteReader())
                {
                    while (R.Read())
                    {
                        list.Add(getDropFileInfoFromSqlReaderRow(R));
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// Reads live inbound fax rows received strictly inside the window, with an optional fax
        /// number filter that accepts % wildcards and an optional ImageDownloadStatus filter; the
        /// result is newest first.
        /// </summary>
        public List<FaxInfoInbound> FaxInfoInboundGetByFilter(DateTime startUtc, DateTime endUtc, String faxNumber = null, int? imageDownloadStatus = null)
        {
            List<FaxInfoInbound> list = new List<FaxInfoInbound>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string commandText =
                  "SELECT [WfApiId] "
     + ",[TermNumber] "
     + ",[WfProductId] "
     + ",[OrigNumber] "
     + ",[TermCsid] "
     + ",[OrigCsid] "
     + ",[TxTotalPages] "
     + ",[TxReceivedUtc] "
     + ",[TxResultStatus] "
     + ",[NodeClaim] "
     + ",[NodeClaimUtc] "
     + ",[ImagePathTiff] "
     + ",[ImagePathPdf] "
     + ",[ImageDownloadStatus] "
     + ",[ImageDownloadInfoStr] "
     + ",[ActionsCreatedStatus] "
     + ",[Custom1] "
     + ",[Custom2] "
     + ",[Custom3] "
     + ",[Custom4] "
     + ",[Custom5] "
     + ",[Custom6] "
     + ",[Custom7] "
     + ",[Custom8] "
     + ",[Custom9] "
     + ",[Custom10] "
 + "FROM [FaxInfoInbound]  WITH(NOLOCK) "
 + "WHERE TxReceivedUtc > @StartUtc "
+ "AND TxReceivedUtc < @EndUtc ";
                // A null or empty faxNumber means no number filter; otherwise surrounding
                // whitespace is trimmed first, so " 5551234 " is compared as "5551234".
                if (!string.IsNullOrEmpty(faxNumber))
                {
                    faxNumber = faxNumber.Trim();
                    // The first % decides the clause: no % gives an exact TermNumber match, % as
                    // the first character gives a LIKE on TermNumberReversed, and % anywhere else
                    // gives a LIKE on TermNumber. Example: "5551234" takes the equality branch,
                    // "%1234" the reversed branch, and "555%" or "5%5" the plain LIKE branch.
                    if (faxNumber.IndexOf("%") >= 0)
                    {

                        if (faxNumber.IndexOf("%") == 0)
                        {
                            // In this branch both the text and the bound value change: the pattern
                            // is passed through Helpers.ReverseString and compared with
                            // TermNumberReversed instead of TermNumber, so neither step can be
                            // changed without the other.
                            commandText += "AND TermNumberReversed like @TermNumber ";
                            faxNumber = Helpers.ReverseString(faxNumber);
                        }
                        else
                            commandText += "AND TermNumber like @TermNumber ";


                    }
                    else
                        commandText += "AND TermNumber = @TermNumber ";
                }
                // The ImageDownloadStatus test is bound to a parameter named @Status, the same
                // name the other filter methods use for their own status columns.
                if (imageDownloadStatus.HasValue) commandText += "AND ImageDownloadStatus = @Status ";
                commandText += "ORDER BY [TxReceivedUtc] desc";
                SqlCommand command = new SqlCommand(commandText, connection);


                command.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                command.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                // This test is on null, not empty: an empty faxNumber adds no clause but still
                // binds an @TermNumber that the text never uses, which SQL Server accepts. In
                // every other case the value bound is the trimmed, and for a leading %, reversed
                // string.
                if (faxNumber != null) command.Parameters.Add("@TermNumber", SqlDbType.VarChar).Value = faxNumber;
                if (imageDownloadStatus.HasValue) command.Parameters.Add("@Status", SqlDbType.Int).Value = imageDownloadStatus;

                using (SqlDataReader R = command.ExecuteReader())
                {
                    while (R.Read())
                    {
                        list.Add(getFaxInfoInboundFromSqlReaderRow(R));
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// Reads live outbound fax rows created strictly inside the window, optionally narrowed by
        /// an exact fax number, by WfApiFaxSendSubmitStatus and by two flags that append fixed
        /// conditions, newest first.
        /// </summary>
        public List<FaxInfoOutbound> FaxInfoOutboundGetByFilter(DateTime startUtc, DateTime endUtc, bool hideSynced, bool showFailed, string faxNumber = null, int? apiSubmitStatus = null)
        {
            List<FaxInfoOutbound> list = new List<FaxInfoOutbound>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                string commandText =
                   "SELECT [FaxId] "
     + ",[TermNumber] "
     + ",[OrigNumber] "
     + ",[OrigCsid] "
     + ",[TermCsid] "
     + ",[Header] "
     + ",[JobName] "
     + ",[BillingCode] "
     + ",[FeedbackEmail] "
     + ",[CallBackUrl] "
     + ",[WfProductId] "
     + ",[WfUserId] "
     + ",[FromName] "
     + ",[ToName] "
     + ",[UseCoversheet] "
     + ",[UseWFDefaultCoversheet] "
     + ",[WfCoversheetId] "
     + ",[CoversheetTo] "
     + ",[CoversheetToCompany] "
     + ",[CoversheetToFax] "
     + ",[CoversheetToPhone] "
     + ",[CoversheetFrom] "
     + ",[CoversheetFromCompany] "
     + ",[CoversheetFromFax] "
     + ",[CoversheetFromPhone] "
     + ",[CoversheetMessage] "
     + ",[CoversheetMergeFirstFile] "
     + ",[AttachmentPaths] "
     + ",[SourceId] "
     + ",[Source] "
     + ",[SourceType] "
     + ",[MfpName] "
     + ",[MfpIp] "
     + ",[WfApiFaxSendSubmitStatus] "
     + ",[WfApiFaxSendSubmitUtc] "
     + ",[WfApiFaxResultRetrieveStatus] "
     + ",[WfApiFaxResultRetrieveUtc] "
     + ",[GetResult] "
     + ",[CreatedUtc] "
     + ",[CreationNode] "
     + ",[TxApiJobId] "
     + ",[TxSentUtc] "
     + ",[TxCompletedUtc] "
     + ",[TxResultStatus] "
     + ",[TxTotalPages] "
     + ",[Custom1] "
     + ",[Custom2] "
     + ",[Custom3] "
     + ",[Custom4] "
     + ",[Custom5] "
     + ",[Custom6] "
     + ",[Custom7] "
     + ",[Custom8] "
     + ",[Custom9] "
     + ",[Custom10] "
     + ",[ResubmitCount] "
     + ",[ApiIdHistory] "
     + ",[CreateNotificationFile] "
     + ",[NotificationFileStatus] "
     + ",[PrintResult] "
     + ",[PrintResultStatus] "
     + " , GetImages "
     + " , ImageDownloadStatus "
     + " , ImageDownloadStatusInfoStr "
     + " , ImagePdfPath "
     + " , ImageTiffPath "
     + " , ActionsCreatedStatus "
     + " , ActionsCreatedInfoStr  "
     + " , WfApiFaxSendSubmitInfoStr "
     + " , WfApiFaxSendSubmitTimeMs "
     + " , WfApiFaxResultRetrieveInfoStr "
     + " , WfApiFaxResultRetrieveTimeMs "
     + " , WfApiSyncStateUtc "
     + " , WfApiSyncStateTimeMs "
     + " , WfApiSyncStateInfoStr "
     + " , ImageDownloadUtc "
     + " , ImageDownloadAveTimeMs "
     + " , ActionsCreatedUtc "
     + " , CoverSheetSubject "
 + "FROM [FaxInfoOutbound]  WITH(NOLOCK) "
 + "WHERE CreatedUtc > @StartUtc "
 + "AND CreatedUtc < @EndUtc ";
                // Unlike the inbound filter, faxNumber is neither trimmed nor checked for %, so
                // "555%" only matches a number that literally holds a %; an empty string is not
                // treated as absent and limits the result to TermNumber = ''.
                if (faxNumber != null) commandText += "AND TermNumber = @TermNumber ";
                if (apiSubmitStatus.HasValue) commandText += "AND WfApiFaxSendSubmitStatus = @Status ";
                // Rows whose sourcetype is 5 are dropped; rows with a NULL sourcetype are dropped
                // as well, because != against NULL is never true.
                if (hideSynced) commandText += "AND sourcetype != 5 ";
                // Keeps only rows with WfApiFaxResultRetrieveStatus 1 and a TxResultStatus other
                // than 0; a NULL TxResultStatus fails the != test, so those rows are excluded too.
                // Both flag clauses use literals, so they add no parameters.
                if (showFailed) commandText += "AND WfApiFaxResultRetrieveStatus = 1 AND TxResultStatus != 0 ";
                commandText += "ORDER BY CreatedUtc Desc";
                SqlCommand command = new SqlCommand(commandText, connection);


                command.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                command.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                if (faxNumber != null) command.Parameters.Add("@TermNumber", SqlDbType.VarChar).Value = faxNumber;
                // Parameters are added under the same tests as their clauses above; the flag
                // clauses need none.
                if (apiSubmitStatus.HasValue) command.Parameters.Add("@Status", SqlDbType.Int).Value = apiSubmitStatus;

                using (SqlDataReader R = command.ExecuteReader())
                {
                    while (R.Read())
                    {
                        list.Add(getFaxInfoOutboundFromSqlReaderRow(R));
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// Reads live inbound actions claimed strictly inside the window, optionally narrowed by a
        /// FaxNumber value and by Status, newest first by NodeClaimUtc.
        /// </summary>
        public List<InboundAction> InboundActionGetByFilter(DateTime startUtc, DateTime endUtc, String faxNumber = null, int? actionStatus = null)
        {
            List<InboundAction> list = new List<InboundAction>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The LEFT OUTER JOIN keeps actions that have no matching InboundActionConfig row,
                // with NULL in every config column; any added test on such a column is not true
                // for NULL, so those actions drop out when that filter is used.
                string commandText =
                  "SELECT [FaxInfoInboundId] "
                                         + ",[InboundActionConfigId] "
                                         + ",[NodeClaim] "
                                         + ",[NodeClaimUtc] "
                                         + ",[Status] "
                                         + ",[ProcessInfoStr] "
                 + "FROM [InboundAction]  WITH(NOLOCK) "
  + "LEFT OUTER JOIN InboundActionConfig iac  WITH(NOLOCK) on iac.id = inboundactionconfigid "
 + "WHERE NodeClaimUtc > @StartUtc "
+ "AND NodeClaimUtc < @EndUtc ";
                // faxNumber is compared exactly, with no trimming and no % handling; null skips
                // the filter, while an empty string filters to FaxNumber = ''.
                if (faxNumber != null) commandText += "AND FaxNumber = @FaxNumber ";
                if (actionStatus.HasValue) commandText += "AND Status = @Status ";
                commandText += "ORDER BY NodeClaimUtc desc";
                SqlCommand command = new SqlCommand(commandText, connection);


                command.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                command.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                if (faxNumber != null) command.Parameters.Add("@FaxNumber", SqlDbType.VarChar).Value = faxNumber;
                // The nullable status is bound only when it has a value, the same test that added
                // the Status clause.
                if (actionStatus.HasValue) command.Parameters.Add("@Status", SqlDbType.Int).Value = actionStatus;

                using (SqlDataReader R = command.ExecuteReader())
                {
                    while (R.Read())
                    {
                        list.Add(getInboundActionFromSqlReaderRow(R));
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// Reads live outbound actions claimed strictly inside the window, with optional filters on
        /// action Status, SourceType and SourceId, newest first. Guid.Empty, the default of
        /// sourceId, stands for "no SourceId filter", so rows whose SourceId is Guid.Empty cannot
        /// be asked for on their own.
        /// </summary>
        public List<OutboundAction> OutboundActionGetByFilter(DateTime startUtc, DateTime endUtc, int? sourceType = null, Guid sourceId = default(Guid), int? actionStatus = null)
        {
            List<OutboundAction> list = new List<OutboundAction>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The LEFT OUTER JOIN keeps actions with no matching OutboundActionConfig row;
                // such actions carry NULL in the config columns, so a filter on one of those
                // columns removes them.
                string commandText =
                  "SELECT [FaxInfoOutboundId] "
                                 + ",[OutboundActionConfigId] "
                                 + ",[NodeClaim] "
                                 + ",[NodeClaimUtc] "
                                 + ",[Status] "
                                 + ",[ProcessInfoStr] "
                 + "FROM [OutboundAction]  WITH(NOLOCK) "
  + "LEFT OUTER JOIN OutboundActionConfig oac  WITH(NOLOCK)  on oac.id = outboundactionconfigid "
 + "WHERE NodeClaimUtc > @StartUtc "
+ "AND NodeClaimUtc < @EndUtc ";
                // Clauses are appended in the order Status, SourceType, SourceId while parameters
                // are added in the same order, but SqlClient binds text parameters by name, so the
                // two orders need not match.
                if (actionStatus.HasValue) commandText += "AND Status = @Status ";
                if (sourceType.HasValue) commandText += "AND SourceType = @SourceType ";
                // The Guid comparison decides both the clause and the parameter; passing any
                // non-empty Guid adds the SourceId test.
                if (sourceId != default(Guid)) commandText += "AND SourceId = @SourceId ";
                commandText += "ORDER BY NodeClaimUtc desc";
                SqlCommand command = new SqlCommand(commandText, connection);


                command.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                command.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                if (actionStatus.HasValue) command.Parameters.Add("@Status", SqlDbType.Int).Value = actionStatus;
                if (sourceType.HasValue) command.Parameters.Add("@SourceType", SqlDbType.Int).Value = sourceType;
                // SourceId is bound as UniqueIdentifier, so the comparison is made as a GUID, not
                // as text.
                if (sourceId != default(Guid)) command.Parameters.Add("@SourceId", SqlDbType.UniqueIdentifier).Value = sourceId;

                using (SqlDataReader R = command.ExecuteReader())
                {
                    while (R.Read())
                    {
                        list.Add(getOutboundActionFromSqlReaderRow(R));
                    }
                }
            }
            return list;

        }

        /// <summary>
        /// Runs the stored procedure of the same name and always returns a list with exactly one
        /// VolumeMetric labelled Fax / Inbound. Volume and Pages start at 0 and stay 0 when the
        /// procedure returns no row or NULL values; only the first row is read and any later rows
        /// are ignored.
        /// </summary>
        public List<Report.VolumeMetric> MetricGetFaxInfoInboundVolumeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            List<Report.VolumeMetric> list = new List<Report.VolumeMetric>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(
                "MetricGetFaxInfoInboundVolumeByDateRange", connection);
                // With CommandType.StoredProcedure the command text is the procedure name and the
                // parameters are passed to it by name.
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                command.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader R = command.ExecuteReader())
                {
                    Report.VolumeMetric vm = new Report.VolumeMetric();
                    vm.Category = "Fax";
                    vm.Description = "Inbound";
                    vm.Volume = 0;
                    vm.Pages = 0;
                    // A single Read: the first row alone supplies Count and Pages.
                    if (R.Read())
                    {

                        // The cast is an unbox, so these columns must come back as SQL int; a
                        // bigint or decimal value would throw InvalidCastException. The DBNull
                        // test comes first because unboxing DBNull.Value to int also throws.
                        if (R["Count"] != DBNull.Value) vm.Volume = (int)R["Count"];
                        if (R["Pages"] != DBNull.Value) vm.Pages = (int)R["Pages"];


                    }
                    // The metric is added whether or not a row was read, so callers never receive
                    // an empty list from this method.
                    list.Add(vm);
                }
            }
            return list;
        }



    }
}
