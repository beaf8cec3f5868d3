/*
 * Serves the SQL Server side of the reporting metrics. Each public method calls a stored procedure
 * of the same name with @StartUtc and @EndUtc and maps the rows it returns into VolumeMetric,
 * ProcessMetric or TxStatusMetric objects. Each method stamps its rows with fixed category and
 * process labels, so rows from different queries can be told apart once merged into one report.
 * Every call opens and disposes its own connection, and the methods share no state except the
 * connection string. The private upgradeOutboundActions runs two upgrade procedures and uses the
 * outbound sync config to decide whether the second one runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using SuperCommon;
using SELVILOR.SDK.Models;
using static CloudFaxToolkit.Common.DAL.Report;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        /// <summary>
        /// Always returns a list with exactly one "Fax"/"Outbound" entry, whether the procedure
        /// yields no rows, one row, or more. Both dates are passed as SQL Server datetime, so they
        /// must fall inside that type's range, and they are rounded to its 1/300-second precision.
        /// </summary>
        public List<VolumeMetric> MetricGetFaxInfoOutboundVolumeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var volumeMetricList = new List<VolumeMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetFaxInfoOutboundVolumeByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    // The zeros set here are what the caller gets when the procedure returns no
                    // row or returns NULL aggregates. For example, with no faxes in range the
                    // result is Volume 0 and Pages 0, not an empty list.
                    VolumeMetric volumeMetric = new VolumeMetric();
                    volumeMetric.Category = "Fax";
                    volumeMetric.Description = "Outbound";
                    volumeMetric.Volume = 0;
                    volumeMetric.Pages = 0;
                    // Only the first row is read, so the procedure is expected to return a single
                    // aggregate row.
                    if (dr.Read())
                    {
                        // Count and Pages are checked for DBNull separately, so one can be filled
                        // in while the other keeps its zero.
                        if (dr["Count"] != DBNull.Value)
                            volumeMetric.Volume = (int)dr["Count"];
                        if (dr["Pages"] != DBNull.Value)
                            volumeMetric.Pages = (int)dr["Pages"];
                    }
                    volumeMetricList.Add(volumeMetric);
                }
            }
            return volumeMetricList;
        }

        /// <summary>
        /// Returns one "Drop Folder" entry per distinct ParseFileType, with Pages always null. The
        /// list is empty when the procedure returns no rows.
        /// </summary>
        public List<VolumeMetric> MetricGetDropFileInfoVolumeByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var volumeMetricList = new List<VolumeMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetDropFileInfoVolumeByTypeByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        VolumeMetric volumeMetric = new VolumeMetric();
                        volumeMetric.Category = "Drop Folder";
                        // The numeric ParseFileType is unboxed to the ProcessorType enum and named
                        // with ToString. A value that the enum does not define comes out as its
                        // digits, for example "7", and merges only with other rows that carry the
                        // same number.
                        volumeMetric.Description = ((ProcessorType)dr["ParseFileType"]).ToString();
                        volumeMetric.Volume = (int)dr["Count"];
                        volumeMetric.Pages = null;
                        // The procedure groups by type and status; a type's other statuses are
                        // added into its first entry, as in the SQLite layer.
                        var sameType = volumeMetricList.Find(i => i.Description == volumeMetric.Description);
                        // Worked example: rows (type A, status 1, Count 5) and (type A, status 2,
                        // Count 3) produce a single entry for A with Volume 8. Matching is by the
                        // Description string, and each row scans the whole list built so far.
                        if (sameType != null)
                            sameType.Volume += volumeMetric.Volume;
                        else
                            volumeMetricList.Add(volumeMetric);
                    }
                }
            }
            return volumeMetricList;
        }

        /// <summary>
        /// Yields one "Outbound Fax"/"API Submit" entry per row, keyed by the submit status, with
        /// no merging.
        /// </summary>
        public List<ProcessMetric> MetricGetOutboundFaxVolumeBySubmitStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var processMetricList = new List<ProcessMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetOutboundFaxVolumeBySubmitStatusByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ProcessMetric processMetric = new ProcessMetric();
                        processMetric.Category = "Outbound Fax";
                        processMetric.Process = "API Submit";
                        // Unboxing straight to ProcessStatus and to int requires these columns to
                        // be non-null values of SQL type int. The same holds for the status and
                        // Count columns in the sibling methods below.
                        processMetric.Status = (ProcessStatus)dr["WfApiFaxSendSubmitStatus"];
                        processMetric.Volume = (int)dr["Count"];
                        processMetricList.Add(processMetric);
                    }
                }
            }
            return processMetricList;
        }

        /// <summary>
        /// Same shape as the submit-status query, but keyed on WfApiFaxResultRetrieveStatus under
        /// the process label "Tx Status Retrieve".
        /// </summary>
        public List<ProcessMetric> MetricGetOutboundFaxVolumeByReceiveStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var processMetricList = new List<ProcessMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetOutboundFaxVolumeByReceiveStatusByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ProcessMetric processMetric = new ProcessMetric();
                        processMetric.Category = "Outbound Fax";
                        processMetric.Process = "Tx Status Retrieve";
                        processMetric.Status = (ProcessStatus)dr["WfApiFaxResultRetrieveStatus"];
                        processMetric.Volume = (int)dr["Count"];
                        processMetricList.Add(processMetric);
                    }
                }
            }
            return processMetricList;
        }

        /// <summary>
        /// Same shape again, keyed on NotificationFileStatus under the process label "Notification
        /// Created".
        /// </summary>
        public List<ProcessMetric> MetricGetOutboundFaxVolumeByNotificationStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var processMetricList = new List<ProcessMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetOutboundFaxVolumeByNotificationStatusByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ProcessMetric processMetric = new ProcessMetric();
                        processMetric.Category = "Outbound Fax";
                        processMetric.Process = "Notification Created";
                        processMetric.Status = (ProcessStatus)dr["NotificationFileStatus"];
                        processMetric.Volume = (int)dr["Count"];
                        processMetricList.Add(processMetric);
                    }
                }
            }
            return processMetricList;
        }

        /// <summary>
        /// Returns one transmission status row for each row the procedure yields.
        /// </summary>
        public List<TxStatusMetric> MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            // TxResultStatus is unboxed to CallResult without a null check. Count and Percent are
            // guarded, so when either is NULL that property keeps whatever default TxStatusMetric
            // gives it.
            var txStatusMetricList = new List<TxStatusMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetOutboundFaxVolumeByTransmissionStatusByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        TxStatusMetric metric = new TxStatusMetric();
                        metric.TxStatus = (CallResult)dr["TxResultStatus"];
                        if (dr["Count"] != DBNull.Value)
                            metric.Volume = (int)dr["Count"];
                        if (dr["Percent"] != DBNull.Value)
                            metric.Percent = dr["Percent"].ToString().Trim();
                        txStatusMetricList.Add(metric);
                    }
                }
            }
            return txStatusMetricList;
        }

        /// <summary>
        /// Inbound rows are labelled "Inbound Fax"/"Image Downloaded" and keyed by
        /// ImageDownloadStatus, one entry per row.
        /// </summary>
        public List<ProcessMetric> MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var processMetricList = new List<ProcessMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetInboundFaxVolumeByInboundDownloadStatusByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ProcessMetric processMetric = new ProcessMetric();
                        processMetric.Category = "Inbound Fax";
                        processMetric.Process = "Image Downloaded";
                        processMetric.Status = (ProcessStatus)dr["ImageDownloadStatus"];
                        processMetric.Volume = (int)dr["Count"];
                        processMetricList.Add(processMetric);
                    }
                }
            }
            return processMetricList;
        }

        /// <summary>
        /// Inbound rows are labelled "Actions Created" and keyed by ActionsCreatedStatus, one entry
        /// per row.
        /// </summary>
        public List<ProcessMetric> MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var processMetricList = new List<ProcessMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetInboundFaxVolumeByInboundActionsCreatedStatusByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ProcessMetric processMetric = new ProcessMetric();
                        processMetric.Category = "Inbound Fax";
                        processMetric.Process = "Actions Created";
                        processMetric.Status = (ProcessStatus)dr["ActionsCreatedStatus"];
                        processMetric.Volume = (int)dr["Count"];
                        processMetricList.Add(processMetric);
                    }
                }
            }
            return processMetricList;
        }

        /// <summary>
        /// Here the process label comes from the data rather than a constant: each row's ActionType
        /// becomes the Process text, so one status can show up under several action types.
        /// </summary>
        public List<ProcessMetric> MetricGetActionStatusByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var processMetricList = new List<ProcessMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetActionStatusByTypeByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ProcessMetric processMetric = new ProcessMetric();
                        processMetric.Category = "Inbound Action";
                        // A NULL ActionType is reported as "Unknown" instead of failing the cast.
                        // A number that ActionProcessorType does not define is shown as its
                        // digits.
                        processMetric.Process = dr["ActionType"] == DBNull.Value ? "Unknown" : ((ActionProcessorType)dr["ActionType"]).ToString();
                        processMetric.Status = (ProcessStatus)dr["Status"];
                        processMetric.Volume = (int)dr["Count"];
                        processMetricList.Add(processMetric);
                    }
                }
            }
            return processMetricList;
        }

        /// <summary>
        /// Unlike MetricGetDropFileInfoVolumeByTypeByDateRange, this keeps type and status apart.
        /// Each row becomes its own entry, so a type that has two statuses appears twice.
        /// </summary>
        public List<ProcessMetric> MetricGetDropFileInfoByTypeByDateRange(DateTime startUtc, DateTime endUtc)
        {
            var processMetricList = new List<ProcessMetric>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MetricGetDropFileInfoByTypeByDateRange", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = startUtc;
                cmd.Parameters.Add("@EndUtc", SqlDbType.DateTime).Value = endUtc;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ProcessMetric processMetric = new ProcessMetric();
                        processMetric.Category = "Drop Folder";
                        processMetric.Process = ((ProcessorType)dr["ParseFileType"]).ToString();
                        processMetric.Status = (ProcessStatus)dr["Status"];
                        processMetric.Volume = (int)dr["Count"];
                        processMetricList.Add(processMetric);
                    }
                }
            }
            return processMetricList;
        }

        /// <summary>
        /// Runs the drop-folder upgrade procedure unconditionally, then runs the sync-config
        /// upgrade procedure only when the stored outbound sync config has CreateNotificationFile
        /// or PrintResult set. Each procedure gets its own connection.
        /// </summary>
        void upgradeOutboundActions()
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionsUpgradeDropFolderConfig", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
            }
            // The config is read after the first procedure has finished. When it is null the
            // second step is skipped entirely.
            var syncConfig = OutboundSyncConfigGet();
            if ((syncConfig != null) && ((syncConfig.CreateNotificationFile) || (syncConfig.PrintResult)))
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand("OutboundActionsUpgradeOutboundSyncConfig", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.ExecuteNonQuery();
                }
                // Both flags are cleared only after the procedure has run, and they are then
                // saved. Once the saved config is read back, this block's condition is false, so
                // the second procedure is not run again.
                syncConfig.PrintResult = false;
                syncConfig.CreateNotificationFile = false;
                OutboundSyncConfigUpdate(syncConfig);
            }
        }
    }
}
