/*
 * Builds report metrics from grouped counts in a SQLite database, creates the archive tables, and
 * copies drop-file records into an archive table. Each report method opens its own connection,
 * binds the start and end of the range as formatted text, and runs one GROUP BY query. It then
 * maps every result row to a Report metric object with a fixed Category and, for process metrics,
 * a fixed Process label. The schema methods each run one CREATE TABLE IF NOT EXISTS on a fresh
 * connection, and two public entry points group them by outbound and inbound direction. The
 * archive insert binds its values through a shared parameter helper and skips records whose Id is
 * already archived.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using SELVILOR.SDK.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        #region Report Methods

        /// <summary>
        /// Volume metrics by type per date range
        /// </summary>
        public List<Report.VolumeMetric> MetricGetDropFileInfoVolumeByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            // The list starts empty and is returned as is when no rows fall in the range, so
            // callers get an empty list rather than null.
            var retList = new List<Report.VolumeMetric>();
            // Each call opens and disposes its own connection, so no connection stays open between
            // calls and the report methods can run in any order.
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // Both bounds use strict comparisons, so a row claimed exactly at startUtc or
                // exactly at endUtc is left out of every report in this file.
                var sql = "SELECT ParseFileType, ParseProcessStatus as Status ,count(*) as Count FROM DropFileInfo WHERE NodeClaimedUtc > @StartUtc AND NodeClaimedUtc < @EndUtc GROUP BY ParseFileType, ParseProcessStatus ORDER BY ParseFileType, ParseProcessStatus ";
                var cmd = new SQLiteCommand(sql, dbcon);

                // The bounds are bound as text in a fixed-width, largest-unit-first format, so
                // SQLite's text comparison follows time order for values stored in the same
                // format. DateTime.ToString does not convert time zones, so callers must already
                // pass UTC values.
                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.VolumeMetric();
                        any.Category = "Drop Folder";

                        // Rows are grouped by type and status, and the counts of a type's other
                        // statuses are added into its first entry, so each Description appears
                        // once and its Volume covers every ParseProcessStatus.
                        any.Description = ((ProcessorType)reader["ParseFileType"]).ToString();
                        // COUNT(*) is read through its string form and parsed as an int, so a
                        // count above int.MaxValue would make int.Parse throw OverflowException.
                        any.Volume = int.Parse(reader["Count"].ToString());
                        any.Pages = null; //No page column for this query

                        // Find compares the enum names produced by ToString, so two rows of the
                        // same type always merge. For example, rows (type X, status 1, count 5)
                        // and (type X, status 2, count 3) leave a single X entry with Volume 8.
                        var sameType = retList.Find(i => i.Description == any.Description);
                        if (sameType != null)
                            sameType.Volume += any.Volume;
                        else
                            retList.Add(any);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Outbound fax volumes by submit status per date range
        /// </summary>
        public List<Report.ProcessMetric> MetricGetOutboundFaxVolumeBySubmitStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.ProcessMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // Grouping yields one row per distinct submit status in the range, and SQLite puts
                // all rows with a NULL status into a single group of their own.
                var sql =
                    "SELECT WfApiFaxSendSubmitStatus, Count(*) as Count FROM FaxInfoOutbound WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc GROUP BY WfApiFaxSendSubmitStatus ORDER BY WfApiFaxSendSubmitStatus ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.ProcessMetric();
                        any.Category = "Outbound Fax";
                        // All rows from this method share the same Category and Process, so a
                        // consumer tells them apart only by Status.
                        any.Process = "API Submit";

                        any.Status = (ProcessStatus) reader["WfApiFaxSendSubmitStatus"];
                        any.Volume = int.Parse(reader["Count"].ToString());

                        retList.Add(any);
                    }
                }
            }

            return retList;
        }



        /// <summary>
        /// Get retrieve status counts for outbound faxes submitted for a date range
        /// </summary>
        public List<Report.ProcessMetric> MetricGetOutboundFaxVolumeByReceiveStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.ProcessMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // Only rows whose submit status equals 1 are counted. This breaks a subset of the
                // submit-status rows down by retrieve status, so the totals here are at most the
                // count of the status-1 group from the submit report.
                var sql =
                    "SELECT WfApiFaxResultRetrieveStatus, Count(*) as Count FROM FaxInfoOutbound WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc AND WfApiFaxSendSubmitStatus = 1 GROUP BY WfApiFaxResultRetrieveStatus ORDER BY WfApiFaxResultRetrieveStatus ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.ProcessMetric();
                        any.Category = "Outbound Fax";
                        any.Process = "Tx Status Retrieve";

                        any.Status = (ProcessStatus) reader["WfApiFaxResultRetrieveStatus"];
                        any.Volume = int.Parse(reader["Count"].ToString());

                        retList.Add(any);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        ///  Get sucess status counts for Notification Creation and outbound faxes submitted for a date range
        /// </summary>
        public List<Report.ProcessMetric> MetricGetOutboundFaxVolumeByNotificationStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.ProcessMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // Only rows with retrieve status 1 and CreateNotificationFile set to 1 are
                // counted. Faxes that never asked for a notification file therefore never appear
                // in this breakdown.
                var sql =
                    "SELECT NotificationFileStatus, Count(*) as Count FROM FaxInfoOutbound WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc AND WfApiFaxResultRetrieveStatus = 1 AND CreateNotificationFile = 1 GROUP BY NotificationFileStatus ORDER BY NotificationFileStatus ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.ProcessMetric();
                        any.Category = "Outbound Fax";
                        any.Process = "Notification Created";

                        any.Status = (ProcessStatus)reader["NotificationFileStatus"];
                        any.Volume = int.Parse(reader["Count"].ToString());

                        retList.Add(any);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Get transmission status counts and percentages for outbound faxes retrieved for a date range
        /// </summary>
        public List<Report.TxStatusMetric> MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.TxStatusMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // The subquery repeats the outer WHERE, so each group's Percent is its share of
                // all faxes in the range with retrieve status 1. The 100.00 literal forces real
                // division: with 5 of 20 rows the result is 25.0, and with 1 of 3 it is about
                // 33.33 rather than integer 0. If no rows match, the outer query returns no
                // groups, so the subquery total is never used as a zero divisor.
                var sql =
                    "SELECT TxResultStatus  , count(*) as Count  , (100.00 * count(*))/ (SELECT Count(*) FROM FaxInfoOutbound WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc AND WfApiFaxResultRetrieveStatus = 1) as Percent from FaxInfoOutbound WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc AND WfApiFaxResultRetrieveStatus = 1 group by TxResultStatus ORDER BY TxResultStatus  ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // TxStatusMetric has no Category or Process label. Only the status, the
                        // count and the percentage are filled.
                        var any = new Report.TxStatusMetric();

                        any.TxStatus = (CallResult)reader["TxResultStatus"];

                        // The DBNull checks leave Volume and Percent at their defaults when the
                        // column is null, instead of failing inside int.Parse or storing the text
                        // of a null.
                        if (reader["Count"] != DBNull.Value)
                            any.Volume = int.Parse(reader["Count"].ToString());
                        // Percent is kept as the trimmed text of the real value, so its rounding
                        // and number of digits are whatever that value's string form produces.
                        if (reader["Percent"] != DBNull.Value)
                            any.Percent = reader["Percent"].ToString().Trim();


                        retList.Add(any);
                    }
                }
            }

            return retList;
        }
        /// <summary>
        /// Get download status counts for inbound faxes received for date range
        /// </summary>
        public List<Report.ProcessMetric> MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.ProcessMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // Inbound reports filter on TxReceivedUtc, while the outbound reports filter on
                // CreatedUtc and the drop-folder reports on NodeClaimedUtc. The same range
                // therefore selects rows by a different event in each table.
                var sql =
                    "SELECT ImageDownloadStatus, Count(*) as [Count] FROM FaxInfoInbound WHERE TxReceivedUtc > @StartUtc AND TxReceivedUtc < @EndUtc GROUP BY ImageDownloadStatus ORDER BY ImageDownloadStatus ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.ProcessMetric();
                        any.Category = "Inbound Fax";
                        any.Process = "Image Downloaded";

                        any.Status = (ProcessStatus)reader["ImageDownloadStatus"];
                        any.Volume = int.Parse(reader["Count"].ToString());

                        retList.Add(any);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Get InboundAction Created status counts for inbound faxes received for date range
        /// </summary>
        public List<Report.ProcessMetric> MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.ProcessMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // Counting only rows with ImageDownloadStatus equal to 1 makes this a breakdown of
                // one group from the image-download report, so its total is at most that group's
                // count.
                var sql =
                    "SELECT ActionsCreatedStatus, Count(*) as [Count] FROM FaxInfoInbound WHERE TxReceivedUtc > @StartUtc AND TxReceivedUtc < @EndUtc AND ImageDownloadStatus = 1 GROUP BY ActionsCreatedStatus ORDER BY ActionsCreatedStatus ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.ProcessMetric();
                        any.Category = "Inbound Fax";
                        any.Process = "Actions Created";

                        any.Status = (ProcessStatus)reader["ActionsCreatedStatus"];
                        any.Volume = int.Parse(reader["Count"].ToString());

                        retList.Add(any);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Get action volumes by status for date range
        /// </summary>
        public List<Report.ProcessMetric> MetricGetActionStatusByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.ProcessMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // The LEFT OUTER JOIN keeps actions whose InboundActionConfigId matches no config
                // row. Their ActionType is NULL, and they are grouped together under that NULL.
                var sql =
                    "SELECT iac.ActionType as [ActionType], ia.Status as [Status] ,count(*) as [Count] FROM InboundAction ia LEFT OUTER JOIN InboundActionConfig iac on ia.InboundActionConfigId = iac.Id WHERE ia.NodeClaimUtc > @StartUtc AND ia.NodeClaimUtc < @EndUtc GROUP BY iac.ActionType,ia.Status ORDER BY iac.ActionType,ia.Status ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.ProcessMetric();
                        any.Category = "Inbound Action";
                        // A NULL ActionType from the join becomes the label "Unknown", so actions
                        // without a matching config row still appear in the report instead of
                        // failing the enum cast.
                        any.Process = reader["ActionType"] == DBNull.Value ? "Unknown" : ((ActionProcessorType)reader["ActionType"]).ToString();
                        any.Status = (ProcessStatus)reader["Status"];
                        any.Volume = int.Parse(reader["Count"].ToString());


                        retList.Add(any);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Get volumes by Parse File Type  for date range
        /// </summary>
        public List<Report.ProcessMetric> MetricGetDropFileInfoByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var retList = new List<Report.ProcessMetric>();
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();

                // The query matches the one in MetricGetDropFileInfoVolumeByTypeByDateRange, but
                // here every type and status pair stays a separate entry, with Process holding the
                // type name and Status the parse status.
                var sql =
                    "SELECT ParseFileType, ParseProcessStatus as [Status] ,count(*) as [Count] FROM DropFileInfo WHERE NodeClaimedUtc > @StartUtc AND NodeClaimedUtc < @EndUtc GROUP BY ParseFileType, ParseProcessStatus ORDER BY ParseFileType, ParseProcessStatus ";
                var cmd = new SQLiteCommand(sql, dbcon);

                cmd.Parameters.AddWithValue("@StartUtc", startUtc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@EndUtc", endUtc.ToString("yyyy-MM-dd HH:mm:ss"));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var any = new Report.ProcessMetric();
                        any.Category = "Drop Folder";
                        // ProcessorType's ToString gives the enum member name for defined values
                        // and the bare number for undefined ones, so an unexpected stored type
                        // still yields a label.
                        any.Process = ((ProcessorType)reader["ParseFileType"]).ToString();
                        any.Status = (ProcessStatus)reader["Status"];
                        any.Volume = int.Parse(reader["Count"].ToString());


                        retList.Add(any);
                    }
                }
            }

            return retList;
        }


        #endregion

        #region ArchiveDatabase
        /// <summary>
        /// Create outbound tables for Dal archive database
        /// </summary>
        public void CreateArchiveSchemaOutbound()
        {
            // None of the three CREATE statements declares foreign keys. The order of these calls
            // therefore does not affect whether creation succeeds, and each call opens its own
            // connection.
            createDropFileInfoArchiveTable();
            createFaxInfoOutboundArchiveTable();
            createOutboundActionArchiveTable();
        }

        /// <summary>
        /// Creates the inbound archive tables for faxes and their actions. Because every statement
        /// uses IF NOT EXISTS, calling this again against a database that already has the tables
        /// does nothing.
        /// </summary>
        public void CreateArchiveSchemaInbound()
        {
            createFaxInfoInboundArchiveTable();
            createInboundActionArchiveTable();
        }

        /// <summary>
        /// Create table for Archive Database
        /// </summary>
        private void createDropFileInfoArchiveTable()
        {
            // Repeated calls are harmless because of IF NOT EXISTS. However, a table that already
            // exists keeps its old columns, so a column added to this statement never reaches an
            // existing archive.
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();
                // The table name is joined into the SQL text, because SQLite parameters can bind
                // values but not identifiers. The same name is also used in the primary-key
                // constraint name.
                var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS " + DropFileInfoArchiveTableName + "(  [Id] uniqueidentifier NOT NULL , [OriginalFullPath] nvarchar(255) NOT NULL COLLATE NOCASE , [DropDirectoryPath] nvarchar(255) NOT NULL COLLATE NOCASE , [NodeClaim] nvarchar(50) NULL COLLATE NOCASE , [NodeClaimedUtc] datetime NULL , [ParseFileType] int NULL , [ParseProcessStatus] int NULL , [ParseInfoStr] ntext NULL , [CurrentFullPath] nvarchar(255) NULL COLLATE NOCASE , [SourceFolderConfigId] uniqueidentifier NULL , CONSTRAINT [PK_" + DropFileInfoArchiveTableName + "] PRIMARY KEY ([Id]) ) ", dbcon);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create table for Archive Database
        /// </summary>
        private void createFaxInfoOutboundArchiveTable()
        {
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();
                // The fax Id is the single primary key, so each outbound fax can appear only once
                // in this table. Editing the column list here changes only tables created after
                // the edit, because IF NOT EXISTS skips existing ones.
                var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS " + FaxInfoOutboundArchiveTableName + "(  [FaxId] uniqueidentifier NOT NULL , [TermNumber] nvarchar(50) NULL COLLATE NOCASE , [OrigNumber] nvarchar(50) NULL COLLATE NOCASE , [OrigCsid] nvarchar(50) NULL COLLATE NOCASE , [TermCsid] nvarchar(50) NULL COLLATE NOCASE , [Header] nvarchar(255) NULL COLLATE NOCASE , [JobName] nvarchar(50) NULL COLLATE NOCASE , [BillingCode] nvarchar(50) NULL COLLATE NOCASE , [FeedbackEmail] nvarchar(50) NULL COLLATE NOCASE , [CallBackUrl] nvarchar(50) NULL COLLATE NOCASE , [WfProductId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL , [WfUserId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL , [FromName] nvarchar(255) NULL COLLATE NOCASE , [ToName] nvarchar(255) NULL COLLATE NOCASE , [UseCoversheet] bit NULL , [UseWFDefaultCoversheet] bit NULL , [WfCoversheetId] uniqueidentifier DEFAULT '00000000-0000-0000-0000-000000000000' NOT NULL , [CoversheetTo] nvarchar(50) NULL COLLATE NOCASE , [CoversheetToCompany] nvarchar(50) NULL COLLATE NOCASE , [CoversheetToFax] nvarchar(50) NULL COLLATE NOCASE , [CoversheetToPhone] nvarchar(50) NULL COLLATE NOCASE , [CoversheetFrom] nvarchar(50) NULL COLLATE NOCASE , [CoversheetFromCompany] nvarchar(50) NULL COLLATE NOCASE , [CoversheetFromFax] nvarchar(50) NULL COLLATE NOCASE , [CoversheetFromPhone] nvarchar(50) NULL COLLATE NOCASE , [CoversheetMessage] nvarchar(255) NULL COLLATE NOCASE , [CoversheetMergeFirstFile] bit NULL , [AttachmentPaths] ntext NULL , [SourceId] uniqueidentifier NULL , [Source] nvarchar(255) NULL COLLATE NOCASE , [SourceType] int NULL , [MfpName] nvarchar(255) NULL COLLATE NOCASE , [MfpIp] nvarchar(50) NULL COLLATE NOCASE , [WfApiFaxSendSubmitStatus] int NULL , [WfApiFaxSendSubmitUtc] datetime NULL , [WfApiFaxResultRetrieveStatus] int NULL , [WfApiFaxResultRetrieveUtc] datetime NULL , [CreatedUtc] datetime NULL , [CreationNode] nvarchar(50) NULL COLLATE NOCASE , [GetResult] bit NULL , [CreateNotificationFile] bit NULL , [NotificationFileStatus] int NULL , [PrintResult] bit NULL , [PrintResultStatus] int NULL , [TxApiJobId] uniqueidentifier NULL , [TxSentUtc] datetime NULL , [TxCompletedUtc] datetime NULL , [TxResultStatus] int NULL , [TxTotalPages] int NULL , [Custom1] nvarchar(255) NULL COLLATE NOCASE , [Custom2] nvarchar(255) NULL COLLATE NOCASE , [Custom3] nvarchar(255) NULL COLLATE NOCASE , [Custom4] nvarchar(255) NULL COLLATE NOCASE , [Custom5] nvarchar(255) NULL COLLATE NOCASE , [Custom6] nvarchar(255) NULL COLLATE NOCASE , [Custom7] nvarchar(255) NULL COLLATE NOCASE , [Custom8] nvarchar(255) NULL COLLATE NOCASE , [Custom9] nvarchar(255) NULL COLLATE NOCASE , [Custom10] nvarchar(255) NULL COLLATE NOCASE , GetImages bit COLLATE NOCASE , ImageDownloadStatus int COLLATE NOCASE , ImageDownloadStatusInfoStr nvarchar(255) COLLATE NOCASE, ImagePdfPath nvarchar(255) COLLATE NOCASE , ImageTiffPath nvarchar(255) COLLATE NOCASE , ActionsCreatedStatus int COLLATE NOCASE , ActionsCreatedInfoStr nvarchar(255) COLLATE NOCASE , WfApiFaxSendSubmitInfoStr nvarchar(255) COLLATE NOCASE , WfApiFaxSendSubmitTimeMs int COLLATE NOCASE , WfApiFaxResultRetrieveInfoStr nvarchar(255) COLLATE NOCASE , WfApiFaxResultRetrieveTimeMs int COLLATE NOCASE , WfApiSyncStateUtc datetime COLLATE NOCASE , WfApiSyncStateTimeMs int COLLATE NOCASE , WfApiSyncStateInfoStr nvarchar(255) COLLATE NOCASE , ImageDownloadUtc datetime COLLATE NOCASE , ImageDownloadAveTimeMs int COLLATE NOCASE , ActionsCreatedUtc datetime COLLATE NOCASE , ResubmitCount int COLLATE NOCASE , ApiIdHistory ntext COLLATE NOCASE , CONSTRAINT [PK_" + FaxInfoInboundArchiveTableName + "] PRIMARY KEY ([FaxId]) ) ", dbcon);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create table for Archive Database
        /// </summary>
        private void createOutboundActionArchiveTable()
        {
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();
                // The composite primary key allows one archived row per fax and action-config
                // pair. The same fax can therefore have several archived actions, but no pair can
                // appear twice.
                var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS " + OutboundActionArchiveTableName + "(FaxInfoOutboundId uniqueidentifier NOT NULL COLLATE NOCASE, OutboundActionConfigId uniqueidentifier NOT NULL COLLATE NOCASE, NodeClaim nvarchar(50) COLLATE NOCASE, NodeClaimUtc datetime COLLATE NOCASE, Status int COLLATE NOCASE, ProcessInfoStr nvarchar(255) COLLATE NOCASE, PRIMARY KEY(FaxInfoOutboundId,OutboundActionConfigId) ) ", dbcon);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create table for Archive Database
        /// </summary>
        private void createFaxInfoInboundArchiveTable()
        {
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();
                // WfApiId is the primary key and TermNumber is required, so an insert into this
                // table must supply both.
                var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS " + FaxInfoInboundArchiveTableName + "(  [WfApiId] uniqueidentifier NOT NULL , [TermNumber] nvarchar(50) NOT NULL COLLATE NOCASE , [WfProductId] uniqueidentifier NULL , [OrigNumber] nvarchar(50) NULL COLLATE NOCASE , [TermCsid] nvarchar(50) NULL COLLATE NOCASE , [OrigCsid] nvarchar(50) NULL COLLATE NOCASE , [TxTotalPages] int NULL , [TxReceivedUtc] datetime NULL , [TxResultStatus] int NULL , [NodeClaim] nvarchar(50) NULL COLLATE NOCASE , [NodeClaimUtc] datetime NULL , [ImagePathTiff] nvarchar(255) NULL COLLATE NOCASE , [ImagePathPdf] nvarchar(255) NULL COLLATE NOCASE , [ImageDownloadStatus] int NULL , [ImageDownloadInfoStr] nvarchar(255) NULL COLLATE NOCASE , [ActionsCreatedStatus] int NULL , [Custom1] nvarchar(255) NULL COLLATE NOCASE , [Custom2] nvarchar(255) NULL COLLATE NOCASE , [Custom3] nvarchar(255) NULL COLLATE NOCASE , [Custom4] nvarchar(255) NULL COLLATE NOCASE , [Custom5] nvarchar(255) NULL COLLATE NOCASE , [Custom6] nvarchar(255) NULL COLLATE NOCASE , [Custom7] nvarchar(255) NULL COLLATE NOCASE , [Custom8] nvarchar(255) NULL COLLATE NOCASE , [Custom9] nvarchar(255) NULL COLLATE NOCASE , [Custom10] nvarchar(255) NULL COLLATE NOCASE , TermNumberReversed VARCHAR(50),  CONSTRAINT [PK_" + FaxInfoInboundArchiveTableName + "] PRIMARY KEY ([WfApiId]) ) ", dbcon);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Create table for Archive Database
        /// </summary>
        private void createInboundActionArchiveTable()
        {
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();
                // As with the outbound action table, the key is the pair of fax Id and
                // action-config Id, which allows one archived row per fax and config combination.
                var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS " + InboundActionArchiveTableName + "(  [FaxInfoInboundId] uniqueidentifier NOT NULL , [InboundActionConfigId] uniqueidentifier NOT NULL , [NodeClaim] nvarchar(50) NULL COLLATE NOCASE , [NodeClaimUtc] datetime NULL , [Status] int NULL , [ProcessInfoStr] nvarchar(255) NULL COLLATE NOCASE , CONSTRAINT [PK_" + InboundActionArchiveTableName + "] PRIMARY KEY ([FaxInfoInboundId],[InboundActionConfigId]) ) ", dbcon);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region Archive Methods
        /// <summary>
        /// Copies one DropFileInfo into the drop-file archive table on its own connection. Calling
        /// it twice for the same record leaves a single archived row.
        /// </summary>
        public void DropFileInfoArchiveInsert(DropFileInfo dropFileInfo)
        {
            using (var dbcon = new SQLiteConnection(connectionString))
            {
                dbcon.Open();
                // INSERT ... SELECT ... WHERE NOT EXISTS writes the row only when no archived row
                // has the same Id. A repeat call therefore inserts zero rows instead of violating
                // the primary key.
                var sql = "INSERT INTO " + DropFileInfoArchiveTableName + " (Id  ,OriginalFullPath  ,DropDirectoryPath ,NodeClaim ,NodeClaimedUtc ,ParseFileType ,ParseProcessStatus ,ParseInfoStr ,CurrentFullPath ,SourceFolderConfigId  ) SELECT @Id ,@OriginalFullPath ,@DropDirectoryPath ,@NodeClaim ,@NodeClaimedUtc ,@ParseFileType ,@ParseProcessStatus ,@ParseInfoStr ,@CurrentFullPath ,@SourceFolderConfigId WHERE NOT EXISTS(SELECT * FROM " + DropFileInfoArchiveTableName + " WHERE Id = @Id) ";
                var cmd = new SQLiteCommand(sql, dbcon);

                // The helper must bind every parameter named in this statement, including @Id,
                // which appears in both the values and the NOT EXISTS check.
                getDropFileInfoAllSqlParameters(dropFileInfo, cmd);

                // The number of affected rows is discarded, so a caller cannot tell whether the
                // record was newly archived or was already present.
                cmd.ExecuteNonQuery();
            }
        }

        #endregion        
    }
}
