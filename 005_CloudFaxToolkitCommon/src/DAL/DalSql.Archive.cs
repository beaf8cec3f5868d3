/*
 * Builds the archive tables that hold copies of drop-file and fax records, by sending T-SQL DDL
 * over ADO.NET. Two public entry points each run a fixed sequence of private creators, one
 * sequence for the outbound side and one for the inbound side. The two creators defined here each
 * open their own connection from the shared connectionString field and splice a table-name
 * property into the script. They wrap CREATE TABLE in an existence check, so running the setup
 * again leaves an existing table and its rows untouched. No transaction spans the steps, so a
 * failure partway through leaves the tables already created in place.
 */
namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql
    {
        /// <summary>
        /// Runs the outbound creators in order: the drop-file archive, then the outbound fax
        /// archive, then the outbound action archive. An exception from any step stops the steps
        /// after it.
        /// </summary>
        public void CreateArchiveSchemaOutbound()
        {
            this.createDropFileInfoArchiveTable();

            this.createFaxInfoOutboundArchiveTable();

            this.createOutboundActionArchiveTable();
        }

        /// <summary>
        /// Inbound counterpart of CreateArchiveSchemaOutbound: the fax archive creator runs before
        /// the action archive creator, and an exception from the first skips the second.
        /// </summary>
        public void CreateArchiveSchemaInbound()
        {
            this.createFaxInfoInboundArchiveTable();

            this.createInboundActionArchiveTable();
        }

        /// <summary>
        /// Creates the drop-file archive table, keyed by the Id GUID, if no user table of that name
        /// exists in dbo. Besides Id, OriginalFullPath and DropDirectoryPath are the only required
        /// columns; the claim, parse and path columns may be null.
        /// </summary>
        private void createDropFileInfoArchiveTable()
        {
            // Each call gets a fresh connection, and the using block closes it even if the DDL
            // throws.
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(this.connectionString))
            {
                cn.Open();

                // The name check looks only for type 'U' (user tables). If a view or other object
                // already has the name, the check passes and CREATE TABLE then fails. The
                // constraint name is built from the table name: a table named DropFileInfoArchive
                // gets PK_DropFileInfoArchive. TEXTIMAGE_ON places the varchar(max) column on the
                // PRIMARY filegroup.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("" +
                    "IF  NOT EXISTS (SELECT * FROM sys.objects  WHERE object_id = OBJECT_ID(N'[dbo].["+this.DropFileInfoArchiveTableName+"]') " +
                        "AND type in (N'U')) " +
                    "BEGIN CREATE TABLE [dbo].["+ this.DropFileInfoArchiveTableName +"]( " +
                        "[Id] [uniqueidentifier] NOT NULL, " +
                        "[OriginalFullPath] [varchar](255) NOT NULL, " +
                        "[DropDirectoryPath] [varchar](255) NOT NULL, " +
                        "[NodeClaim] [varchar](50) NULL, " +
                        "[NodeClaimedUtc] [datetime] NULL, " +
                        "[ParseFileType] [int] NULL, " +
                        "[ParseProcessStatus] [int] NULL, " +
                        "[ParseInfoStr] [varchar](max) NULL, " +
                        "[CurrentFullPath] [varchar](255) NULL, " +
                        "[SourceFolderConfigId] [uniqueidentifier] NULL, " +
                            "CONSTRAINT [PK_" + this.DropFileInfoArchiveTableName + "] PRIMARY KEY CLUSTERED " +
                        "( " +
                            "[Id] ASC " +
                        ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] " +
                            ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " +
                    "END ", cn);

                // The batch returns no rows, so ExecuteNonQuery is used; SQL errors surface as
                // SqlException.
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Creates the outbound fax archive table, keyed by FaxId, with the same existence check as
        /// the drop-file table.
        /// </summary>
        private void createFaxInfoOutboundArchiveTable()
        {
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(this.connectionString))
            {
                cn.Open();

                // Besides FaxId, the columns WfProductId, WfUserId and WfCoversheetId are NOT
                // NULL, so any row written into this archive must carry values for all three;
                // every other column accepts null. AttachmentPaths and ApiIdHistory are xml
                // columns, and TEXTIMAGE_ON sends their large-value storage to PRIMARY. String
                // widths are fixed at 50 or 255 characters, so under default settings a longer
                // value written later fails with a truncation error.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("" +
                    "IF  NOT EXISTS (SELECT * FROM sys.objects  WHERE object_id = OBJECT_ID(N'[dbo].["+ this.FaxInfoOutboundArchiveTableName +"]') " +
                        "AND type in (N'U')) " +
                    "BEGIN CREATE TABLE [dbo].["+ this.FaxInfoOutboundArchiveTableName + "]( " +
                        "[FaxId] [uniqueidentifier] NOT NULL, " +
                        "[TermNumber] [varchar](50) NULL, " +
                        "[OrigNumber] [varchar](50) NULL, " +
                        "[OrigCsid] [varchar](50) NULL, " +
                        "[TermCsid] [varchar](50) NULL, " +
                        "[Header] [varchar](255) NULL, " +
                        "[JobName] [varchar](50) NULL, " +
                        "[BillingCode] [varchar](50) NULL, " +
                        "[FeedbackEmail] [varchar](50) NULL, " +
                        "[CallBackUrl] [varchar](50) NULL, " +
                        "[WfProductId] [uniqueidentifier] NOT NULL, " +
                        "[WfUserId] [uniqueidentifier] NOT NULL, " +
                        "[FromName] [varchar](255) NULL, " +
                        "[ToName] [varchar](255) NULL, " +
                        "[UseCoversheet] [bit] NULL, " +
                        "[UseWFDefaultCoversheet] [bit] NULL, " +
                        "[WfCoversheetId] [uniqueidentifier] NOT NULL, " +
                        "[CoversheetTo] [varchar](50) NULL, " +
                        "[CoversheetToCompany] [varchar](50) NULL, " +
                        "[CoversheetToFax] [varchar](50) NULL, " +
                        "[CoversheetToPhone] [varchar](50) NULL, " +
                        "[CoversheetFrom] [varchar](50) NULL, " +
                        "[CoversheetFromCompany] [varchar](50) NULL, " +
                        "[CoversheetFromFax] [varchar](50) NULL, " +
                        "[CoversheetFromPhone] [varchar](50) NULL, " +
                        "[CoversheetMessage] [varchar](255) NULL, " +
                        "[CoversheetMergeFirstFile] [bit] NULL, " +
                        "[AttachmentPaths] [xml] NULL, " +
                        "[SourceId] [uniqueidentifier] NULL, " +
                        "[Source] [varchar](255) NULL, " +
                        "[SourceType] [int] NULL, " +
                        "[MfpName] [varchar](255) NULL, " +
                        "[MfpIp] [varchar](50) NULL, " +
                        "[WfApiFaxSendSubmitStatus] [int] NULL, " +
                        "[WfApiFaxSendSubmitUtc] [datetime] NULL, " +
                        "[WfApiFaxResultRetrieveStatus] [int] NULL, " +
                        "[WfApiFaxResultRetrieveUtc] [datetime] NULL, " +
                        "[CreatedUtc] [datetime] NULL, " +
                        "[CreationNode] [varchar](50) NULL, " +
                        "[GetResult] [bit] NULL, " +
                        "[CreateNotificationFile] [bit] NULL, " +
                        "[NotificationFileStatus] [int] NULL, " +
                        "[PrintResult] [bit] NULL, " +
                        "[PrintResultStatus] [int] NULL, " +
                        "[TxApiJobId] [uniqueidentifier] NULL, " +
                        "[TxSentUtc] [datetime] NULL, " +
                        "[TxCompletedUtc] [datetime] NULL, " +
                        "[TxResultStatus] [int] NULL, " +
                        "[TxTotalPages] [int] NULL, " +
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
                        "[GetImages] [bit] NULL, " +
                        "[ImageDownloadStatus] [int] NULL, " +
                        "[ImageDownloadStatusInfoStr] [varchar](255) NULL, " +
                        "[ImagePdfPath] [varchar](255) NULL, " +
                        "[ImageTiffPath] [varchar](255) NULL, " +
                        "[ActionsCreatedStatus] [int] NULL, " +
                        "[ActionsCreatedInfoStr] [varchar](255) NULL, " +
                        "[WfApiFaxSendSubmitInfoStr] [varchar](255) NULL, " +
                        "[WfApiFaxSendSubmitTimeMs] [int] NULL, " +
                        "[WfApiFaxResultRetrieveInfoStr] [varchar](255) NULL, " +
                        "[WfApiFaxResultRetrieveTimeMs] [int] NULL, " +
                        "[WfApiSyncStateUtc] [datetime] NULL, " +
                        "[WfApiSyncStateTimeMs] [int] NULL, " +
                        "[WfApiSyncStateInfoStr] [varchar](255) NULL, " +
                        "[ImageDownloadUtc] [datetime] NULL, " +
                        "[ImageDownloadAveTimeMs] [int] NULL, " +
                        "[ActionsCreatedUtc] [datetime] NULL, " +
                        "[ResubmitCount] [int] NULL, " +
                        "[ApiIdHistory] [xml] NULL, " +
                            "CONSTRAINT [PK_" + this.FaxInfoOutboundArchiveTableName + "] PRIMARY KEY CLUSTERED " +
                        "( " +
                            "[FaxId] ASC " +
                            ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] " +
                            ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " +
                    "END ", cn);

                // Executes the conditional DDL; when the table already exists, the batch does
                // nothing.
                cmd.ExecuteNonQuery();
            }
        }
    }

}
