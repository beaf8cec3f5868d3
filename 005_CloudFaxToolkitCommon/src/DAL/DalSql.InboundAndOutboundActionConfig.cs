/*
 * Moves fax and action-configuration records between SQL Server stored procedures and the SDK
 * model objects. Each public method opens its own connection from connectionString, calls one
 * stored procedure by name, and either runs it for its side effect or turns the result rows into
 * models. Private helpers keep the two directions in step. The reader helpers map a result row
 * onto a new model. The parameter helpers fill a command with every field, so Insert and Update
 * for the same type always send the same parameter list. On reads a NULL column leaves the model's
 * default in place, and on writes a null optional string or date is sent as SQL NULL.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using SELVILOR.SDK.Models;
using System.Data;

namespace CloudFaxToolkit.Common.DAL
{
    /// <summary>
    /// This class is used as the DAL for SQL Server.
    /// </summary>
    public partial class DalSql : IDal
    {
        #region General

        /// <summary>
        /// Builds a FaxInfoOutbound from the row the reader is currently on, so the caller must
        /// already have called Read() and got true. Each column is checked against DBNull first,
        /// and a NULL leaves the property at whatever the FaxInfoOutbound constructor set. Every
        /// named column must be present in the result set, because the reader's name indexer throws
        /// IndexOutOfRangeException for an unknown column even when the value would have been NULL.
        /// </summary>
        private FaxInfoOutbound getFaxInfoOutboundFromSqlReaderRow(SqlDataReader reader)
        {
            FaxInfoOutbound faxInfoOutbound = new FaxInfoOutbound();

            // GUID columns go through ToString and Guid.Parse instead of a direct cast. This works
            // whether the column is a uniqueidentifier or a string holding a GUID, but a string
            // that isn't GUID-shaped throws FormatException and aborts the whole row.
            if (reader["FaxId"] != System.DBNull.Value) faxInfoOutbound.FaxId = Guid.Parse(reader["FaxId"].ToString());
            if (reader["TermNumber"] != System.DBNull.Value) faxInfoOutbound.TermNumber = reader["TermNumber"].ToString();
            if (reader["OrigNumber"] != System.DBNull.Value) faxInfoOutbound.OrigNumber = reader["OrigNumber"].ToString();
            if (reader["OrigCsid"] != System.DBNull.Value) faxInfoOutbound.OrigCsid = reader["OrigCsid"].ToString();
            if (reader["TermCsid"] != System.DBNull.Value) faxInfoOutbound.TermCsid = reader["TermCsid"].ToString();
            if (reader["Header"] != System.DBNull.Value) faxInfoOutbound.Header = reader["Header"].ToString();
            if (reader["JobName"] != System.DBNull.Value) faxInfoOutbound.JobName = reader["JobName"].ToString();
            if (reader["BillingCode"] != System.DBNull.Value) faxInfoOutbound.BillingCode = reader["BillingCode"].ToString();
            if (reader["FeedbackEmail"] != System.DBNull.Value) faxInfoOutbound.FeedbackEmail = reader["FeedbackEmail"].ToString();
            if (reader["CallBackUrl"] != System.DBNull.Value) faxInfoOutbound.CallBackUrl = reader["CallBackUrl"].ToString();
            if (reader["WfProductId"] != System.DBNull.Value) faxInfoOutbound.WfProductId = Guid.Parse(reader["WfProductId"].ToString());
            if (reader["WfUserId"] != System.DBNull.Value) faxInfoOutbound.WfUserId = Guid.Parse(reader["WfUserId"].ToString());
            if (reader["FromName"] != System.DBNull.Value) faxInfoOutbound.FromName = reader["FromName"].ToString();
            if (reader["ToName"] != System.DBNull.Value) faxInfoOutbound.ToName = reader["ToName"].ToString();

            // A (bool) cast unboxes the column value, so it only succeeds when the column comes
            // back as a SQL bit. A column of another type, such as int, throws
            // InvalidCastException instead of being converted.
            if (reader["UseCoversheet"] != System.DBNull.Value) faxInfoOutbound.UseCoversheet = (bool)reader["UseCoversheet"];
            if (reader["UseWFDefaultCoversheet"] != System.DBNull.Value) faxInfoOutbound.UseWFDefaultCoversheet = (bool)reader["UseWFDefaultCoversheet"];
            if (reader["WfCoversheetId"] != System.DBNull.Value) faxInfoOutbound.WfCoversheetId = Guid.Parse(reader["WfCoversheetId"].ToString());
            if (reader["CoversheetTo"] != System.DBNull.Value) faxInfoOutbound.CoversheetTo = reader["CoversheetTo"].ToString();
            if (reader["CoversheetToCompany"] != System.DBNull.Value) faxInfoOutbound.CoversheetToCompany = reader["CoversheetToCompany"].ToString();
            if (reader["CoversheetToFax"] != System.DBNull.Value) faxInfoOutbound.CoversheetToFax = reader["CoversheetToFax"].ToString();
            if (reader["CoversheetToPhone"] != System.DBNull.Value) faxInfoOutbound.CoversheetToPhone = reader["CoversheetToPhone"].ToString();
            if (reader["CoversheetFrom"] != System.DBNull.Value) faxInfoOutbound.CoversheetFrom = reader["CoversheetFrom"].ToString();
            if (reader["CoversheetFromCompany"] != System.DBNull.Value) faxInfoOutbound.CoversheetFromCompany = reader["CoversheetFromCompany"].ToString();
            if (reader["CoversheetFromFax"] != System.DBNull.Value) faxInfoOutbound.CoversheetFromFax = reader["CoversheetFromFax"].ToString();
            if (reader["CoversheetFromPhone"] != System.DBNull.Value) faxInfoOutbound.CoversheetFromPhone = reader["CoversheetFromPhone"].ToString();
            if (reader["CoversheetMessage"] != System.DBNull.Value) faxInfoOutbound.CoversheetMessage = reader["CoversheetMessage"].ToString();
            // AttachmentPaths is stored in one column as a single serialized string and is turned
            // back into a list by stringListDeserialize. The format written on save has to match
            // what that method parses.
            if (reader["AttachmentPaths"] != System.DBNull.Value) faxInfoOutbound.AttachmentPaths = stringListDeserialize(reader["AttachmentPaths"].ToString());
            // ApiIdHistory is likewise held as one serialized string and rebuilt by
            // guidListDeserialize.
            if (reader["ApiIdHistory"] != System.DBNull.Value)faxInfoOutbound.ApiIdHistory = guidListDeserialize(reader["ApiIdHistory"].ToString());
            if (reader["SourceId"] != System.DBNull.Value) faxInfoOutbound.SourceId = Guid.Parse(reader["SourceId"].ToString());
            if (reader["Source"] != System.DBNull.Value) faxInfoOutbound.Source = reader["Source"].ToString();
            // An enum cast unboxes the stored value, so the column's type must match the enum's
            // underlying type. For example, a stored int 2 becomes the FaxSourceType member with
            // value 2, while a smallint column would fail the unboxing.
            if (reader["SourceType"] != System.DBNull.Value) faxInfoOutbound.SourceType = (FaxSourceType)reader["SourceType"];
            if (reader["MfpName"] != System.DBNull.Value) faxInfoOutbound.MfpName = reader["MfpName"].ToString();
            if (reader["MfpIp"] != System.DBNull.Value) faxInfoOutbound.MfpIp = reader["MfpIp"].ToString();
            if (reader["WfApiFaxSendSubmitStatus"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxSendSubmitStatus = (ProcessStatus)reader["WfApiFaxSendSubmitStatus"];
            // datetime columns come back as DateTime with no time-zone conversion. The Utc suffix
            // is only a naming rule here, and whatever was written is read back as is.
            if (reader["WfApiFaxSendSubmitUtc"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxSendSubmitUtc = (DateTime)reader["WfApiFaxSendSubmitUtc"];
            if (reader["WfApiFaxResultRetrieveStatus"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxResultRetrieveStatus = (ProcessStatus)reader["WfApiFaxResultRetrieveStatus"];
            if (reader["WfApiFaxResultRetrieveUtc"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxResultRetrieveUtc = (DateTime)reader["WfApiFaxResultRetrieveUtc"];
            if (reader["CreatedUtc"] != System.DBNull.Value) faxInfoOutbound.CreatedUtc = (DateTime)reader["CreatedUtc"];
            if (reader["CreationNode"] != System.DBNull.Value) faxInfoOutbound.CreationNode = reader["CreationNode"].ToString();

            if (reader["GetResult"] != System.DBNull.Value) faxInfoOutbound.GetResult = (bool)reader["GetResult"];
            if (reader["CreateNotificationFile"] != System.DBNull.Value) faxInfoOutbound.CreateNotificationFile = (bool)reader["CreateNotificationFile"];
            if (reader["NotificationFileStatus"] != System.DBNull.Value) faxInfoOutbound.NotificationFileStatus = (ProcessStatus)reader["NotificationFileStatus"];
            if (reader["PrintResult"] != System.DBNull.Value) faxInfoOutbound.PrintResult = (bool)reader["PrintResult"];
            if (reader["PrintResultStatus"] != System.DBNull.Value) faxInfoOutbound.PrintResultStatus = (ProcessStatus)reader["PrintResultStatus"];

            if (reader["TxApiJobId"] != System.DBNull.Value) faxInfoOutbound.TxApiJobId = Guid.Parse(reader["TxApiJobId"].ToString());
            if (reader["TxSentUtc"] != System.DBNull.Value) faxInfoOutbound.TxSentUtc = (DateTime)reader["TxSentUtc"];
            if (reader["TxCompletedUtc"] != System.DBNull.Value) faxInfoOutbound.TxCompletedUtc = (DateTime)reader["TxCompletedUtc"];
            if (reader["TxResultStatus"] != System.DBNull.Value) faxInfoOutbound.TxResultStatus = (CallResult)reader["TxResultStatus"];
            // An (int) cast requires a SQL int column. A bigint or smallint would throw
            // InvalidCastException rather than narrow or widen.
            if (reader["TxTotalPages"] != System.DBNull.Value) faxInfoOutbound.TxTotalPages = (int)reader["TxTotalPages"];

            if (reader["ResubmitCount"] != System.DBNull.Value) faxInfoOutbound.ResubmitCount = (int)reader["ResubmitCount"];

            if (reader["Custom1"] != System.DBNull.Value) faxInfoOutbound.Custom1 = reader["Custom1"].ToString();
            if (reader["Custom2"] != System.DBNull.Value) faxInfoOutbound.Custom2 = reader["Custom2"].ToString();
            if (reader["Custom3"] != System.DBNull.Value) faxInfoOutbound.Custom3 = reader["Custom3"].ToString();
            if (reader["Custom4"] != System.DBNull.Value) faxInfoOutbound.Custom4 = reader["Custom4"].ToString();
            if (reader["Custom5"] != System.DBNull.Value) faxInfoOutbound.Custom5 = reader["Custom5"].ToString();
            if (reader["Custom6"] != System.DBNull.Value) faxInfoOutbound.Custom6 = reader["Custom6"].ToString();
            if (reader["Custom7"] != System.DBNull.Value) faxInfoOutbound.Custom7 = reader["Custom7"].ToString();
            if (reader["Custom8"] != System.DBNull.Value) faxInfoOutbound.Custom8 = reader["Custom8"].ToString();
            if (reader["Custom9"] != System.DBNull.Value) faxInfoOutbound.Custom9 = reader["Custom9"].ToString();
            if (reader["Custom10"] != System.DBNull.Value) faxInfoOutbound.Custom10 = reader["Custom10"].ToString();

            if (reader["GetImages"] != System.DBNull.Value) faxInfoOutbound.GetImages = (bool)reader["GetImages"];
            if (reader["ImageDownloadStatus"] != System.DBNull.Value) faxInfoOutbound.ImageDownloadStatus = (ProcessStatus)reader["ImageDownloadStatus"];
            if (reader["ActionsCreatedStatus"] != System.DBNull.Value) faxInfoOutbound.ActionsCreatedStatus = (ProcessStatus)reader["ActionsCreatedStatus"];
            if (reader["ImageDownloadStatusInfoStr"] != System.DBNull.Value) faxInfoOutbound.ImageDownloadStatusInfoStr = reader["ImageDownloadStatusInfoStr"].ToString();
            if (reader["ImagePdfPath"] != System.DBNull.Value) faxInfoOutbound.ImagePdfPath = reader["ImagePdfPath"].ToString();
            if (reader["ImageTiffPath"] != System.DBNull.Value) faxInfoOutbound.ImageTiffPath = reader["ImageTiffPath"].ToString();
            if (reader["ActionsCreatedInfoStr"] != System.DBNull.Value) faxInfoOutbound.ActionsCreatedInfoStr = reader["ActionsCreatedInfoStr"].ToString();

            if (reader["WfApiFaxSendSubmitInfoStr"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxSendSubmitInfoStr = reader["WfApiFaxSendSubmitInfoStr"].ToString();
            if (reader["WfApiFaxResultRetrieveInfoStr"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxResultRetrieveInfoStr = reader["WfApiFaxResultRetrieveInfoStr"].ToString();
            if (reader["WfApiSyncStateInfoStr"] != System.DBNull.Value) faxInfoOutbound.WfApiSyncStateInfoStr = reader["WfApiSyncStateInfoStr"].ToString();
            if (reader["WfApiFaxSendSubmitTimeMs"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxSendSubmitTimeMs = (int)reader["WfApiFaxSendSubmitTimeMs"];
            if (reader["WfApiFaxResultRetrieveTimeMs"] != System.DBNull.Value) faxInfoOutbound.WfApiFaxResultRetrieveTimeMs = (int)reader["WfApiFaxResultRetrieveTimeMs"];
            if (reader["WfApiSyncStateTimeMs"] != System.DBNull.Value) faxInfoOutbound.WfApiSyncStateTimeMs = (int)reader["WfApiSyncStateTimeMs"];
            if (reader["ImageDownloadAveTimeMs"] != System.DBNull.Value) faxInfoOutbound.ImageDownloadAveTimeMs = (int)reader["ImageDownloadAveTimeMs"];
            if (reader["WfApiSyncStateUtc"] != System.DBNull.Value) faxInfoOutbound.WfApiSyncStateUtc = (DateTime)reader["WfApiSyncStateUtc"];
            if (reader["ImageDownloadUtc"] != System.DBNull.Value) faxInfoOutbound.ImageDownloadUtc = (DateTime)reader["ImageDownloadUtc"];
            if (reader["ActionsCreatedUtc"] != System.DBNull.Value) faxInfoOutbound.ActionsCreatedUtc = (DateTime)reader["ActionsCreatedUtc"];

            // Here the column name is spelled CoverSheetSubject while the property is
            // CoversheetSubject. The lookup is by the column name string, so that string is what
            // must match the result set.
            if (reader["CoverSheetSubject"] != System.DBNull.Value) faxInfoOutbound.CoversheetSubject = reader["CoverSheetSubject"].ToString();

            return faxInfoOutbound;
        }

        /// <summary>
        /// Inserts one inbound action configuration through the InboundActionConfigInsert
        /// procedure. Id travels as a parameter, so the caller sets the key before calling. The
        /// shared parameter helper guarantees this call and InboundActionConfigUpdate send
        /// identical parameter sets.
        /// </summary>
        public void InboundActionConfigInsert(InboundActionConfig inboundActionConfig)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                // The connection is opened before the command is built. The using block closes it
                // on every path, including when ExecuteNonQuery throws.
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionConfigInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                getInboundActionConfigAllSqlParameters(inboundActionConfig, cmd);
                // The affected-row count is discarded, so the caller gets no signal when nothing
                // was inserted. Database errors surface as SqlException.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the complete set of fields, including Id, to InboundActionConfigUpdate. Every
        /// column the procedure writes takes the model's current value, with nulls going to the
        /// database as NULL.
        /// </summary>
        public void InboundActionConfigUpdate(InboundActionConfig inboundActionConfig)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionConfigUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                getInboundActionConfigAllSqlParameters(inboundActionConfig, cmd);
                cmd.ExecuteNonQuery();

            }
        }

        public void InboundActionConfigDeleteByID(Guid id)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionConfigDeleteByID", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns null when the procedure yields no row. If it yields several, only the first is
        /// mapped and the rest are ignored.
        /// </summary>
        public InboundActionConfig InboundActionConfigGetById(Guid id)
        {
            InboundActionConfig ac = null;

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionConfigGetById", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                // The reader's using block closes it before the connection is disposed, so the row
                // is fully mapped while the connection is still open.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        ac = getInboundActionConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return ac;
        }

        /// <summary>
        /// Reads every row InboundActionConfigGetAll returns into a list. With no rows the result
        /// is an empty list, never null, so callers can iterate it without a null check.
        /// </summary>
        public List<InboundActionConfig> InboundActionConfigGetAll()
        {
            List<InboundActionConfig> lac = new List<InboundActionConfig>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionConfigGetAll", conn);

                cmd.CommandType = CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        InboundActionConfig ac = getInboundActionConfigFromSqlReaderRow(reader);
                        lac.Add(ac);
                    }
                }
            }

            return lac;
        }

        /// <summary>
        /// Returns all configurations the procedure matches for one fax number, or an empty list
        /// when none match.
        /// </summary>
        public List<InboundActionConfig> InboundActionConfigGetByTermFaxNumber(string faxNumber)
        {
            List<InboundActionConfig> lac = new List<InboundActionConfig>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionConfigGetByTermFaxNumber", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                // The number is sent as varchar(50). A null faxNumber is assigned as a C# null
                // rather than DBNull, which ADO.NET treats as no value supplied for the parameter.
                cmd.Parameters.Add("@FaxNumber", SqlDbType.VarChar, 50).Value = faxNumber;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        InboundActionConfig ac = getInboundActionConfigFromSqlReaderRow(reader);
                        lac.Add(ac);
                    }
                }
            }

            return lac;
        }

        /// <summary>
        /// Takes a whole model but uses only its Id. A null argument throws NullReferenceException
        /// when Id is read, after the connection has been opened; the using block still closes it.
        /// </summary>
        public void InboundActionConfigDelete(InboundActionConfig inboundActionConfig)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("InboundActionConfigDelete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = inboundActionConfig.Id;
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Adds all eleven inbound parameters in the names and SQL types the insert and update
        /// procedures expect. Renaming a model property or a procedure parameter means changing
        /// this method, and getInboundActionConfigFromSqlReaderRow must stay in step so that a
        /// saved row reads back unchanged.
        /// </summary>
        private void getInboundActionConfigAllSqlParameters(InboundActionConfig inboundActionConfig, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = inboundActionConfig.Id;
            cmd.Parameters.Add("@FaxNumber", SqlDbType.VarChar, 50).Value = inboundActionConfig.FaxNumber;
            // ActionType and ActionFileType are enums placed in Int parameters, and the reader
            // casts the stored int back to the enum. The numeric value is therefore what persists,
            // and renumbering enum members would change the meaning of existing rows.
            cmd.Parameters.Add("@ActionType", SqlDbType.Int).Value = inboundActionConfig.ActionType;
            cmd.Parameters.Add("@ActionFileType", SqlDbType.Int).Value = inboundActionConfig.ActionFileType;
            // The cast to object gives both sides of ?? a common type. A null ActionInfo becomes
            // SQL NULL, and a non-null value goes into a varchar(255) parameter.
            cmd.Parameters.Add("@ActionInfo", SqlDbType.VarChar, 255).Value = inboundActionConfig.ActionInfo ?? (object)System.DBNull.Value;
            cmd.Parameters.Add("@CreateMetaDataFile", SqlDbType.Bit).Value = inboundActionConfig.CreateMetaDataFile;
            cmd.Parameters.Add("@MetaDataTemplatePath", SqlDbType.VarChar, 255).Value = inboundActionConfig.MetaDataTemplatePath ?? (object)System.DBNull.Value;
            cmd.Parameters.Add("@ProcessOnFaxTxError", SqlDbType.Bit).Value = inboundActionConfig.ProcessOnFaxTxError;
            cmd.Parameters.Add("@Enabled", SqlDbType.Bit).Value = inboundActionConfig.Enabled;
            cmd.Parameters.Add("@CustomFileNameAppend", SqlDbType.VarChar, 255).Value = inboundActionConfig.CustomFileNameAppend ?? (object)System.DBNull.Value;
            // StartUtc is nullable, and null becomes SQL NULL. A value outside SQL datetime's
            // range, such as DateTime.MinValue, which is before the year 1753, is rejected when
            // the command executes.
            cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = inboundActionConfig.StartUtc ?? (object)System.DBNull.Value;
        }

        /// <summary>
        /// Reverse of getInboundActionConfigAllSqlParameters, reading the same eleven columns from
        /// the reader's current row. As in the outbound mapper, a NULL column leaves the
        /// constructor default, and a missing column name throws.
        /// </summary>
        private InboundActionConfig getInboundActionConfigFromSqlReaderRow(SqlDataReader reader)
        {
            InboundActionConfig ac = new InboundActionConfig();

            if (reader["Id"] != System.DBNull.Value) ac.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["FaxNumber"] != System.DBNull.Value) ac.FaxNumber = reader["FaxNumber"].ToString();
            // These two casts unbox the stored int straight to ActionProcessorType and FileType,
            // so the column must be a SQL int.
            if (reader["ActionType"] != System.DBNull.Value) ac.ActionType = (ActionProcessorType)reader["ActionType"];
            if (reader["ActionFileType"] != System.DBNull.Value) ac.ActionFileType = (FileType)reader["ActionFileType"];
            if (reader["ActionInfo"] != System.DBNull.Value) ac.ActionInfo = reader["ActionInfo"].ToString();
            if (reader["CreateMetaDataFile"] != System.DBNull.Value) ac.CreateMetaDataFile = (bool)reader["CreateMetaDataFile"];
            if (reader["MetaDataTemplatePath"] != System.DBNull.Value) ac.MetaDataTemplatePath = reader["MetaDataTemplatePath"].ToString();
            if (reader["ProcessOnFaxTxError"] != System.DBNull.Value) ac.ProcessOnFaxTxError = (bool)reader["ProcessOnFaxTxError"];
            if (reader["Enabled"] != System.DBNull.Value) ac.Enabled = (bool)reader["Enabled"];
            if (reader["CustomFileNameAppend"] != System.DBNull.Value) ac.CustomFileNameAppend = reader["CustomFileNameAppend"].ToString();
            // Assigning a DateTime to StartUtc relies on its implicit conversion to the nullable
            // property. A NULL column leaves StartUtc at its default.
            if (reader["StartUtc"] != System.DBNull.Value) ac.StartUtc = (DateTime)reader["StartUtc"];

            return ac;
        }

        /// <summary>
        /// Loads every outbound action configuration. With no rows the result is an empty list, not
        /// null.
        /// </summary>
        public List<OutboundActionConfig> OutboundActionConfigGetAll()
        {
            List<OutboundActionConfig> lac = new List<OutboundActionConfig>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionConfigGetAll", conn);

                cmd.CommandType = CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        OutboundActionConfig ac = getOutboundActionConfigFromSqlReaderRow(reader);
                        lac.Add(ac);
                    }
                }
            }

            return lac;
        }

        /// <summary>
        /// Filters outbound configurations by both source id and source type. The enum is sent as
        /// its int value, so the two must be used together to identify a source.
        /// </summary>
        public List<OutboundActionConfig> OutboundActionConfigGetBySource(Guid sourceId, OutboundActionSourceType sourceType)
        {
            List<OutboundActionConfig> lac = new List<OutboundActionConfig>();

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                // The procedure decides how the two parameters combine. The C# side only passes
                // them through and maps each returned row.
                SqlCommand cmd = new SqlCommand("OutboundActionConfigGetBySource", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@SourceId", SqlDbType.UniqueIdentifier).Value = sourceId;
                cmd.Parameters.Add("@SourceType", SqlDbType.Int).Value = sourceType;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        OutboundActionConfig ac = getOutboundActionConfigFromSqlReaderRow(reader);
                        lac.Add(ac);
                    }
                }
            }

            return lac;
        }

        /// <summary>
        /// Returns null when no row matches the id, and maps only the first row if more than one
        /// comes back.
        /// </summary>
        public OutboundActionConfig OutboundActionConfigGetById(Guid id)
        {
            OutboundActionConfig oac = null;

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionConfigGetById", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        oac = getOutboundActionConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return oac;
        }

        /// <summary>
        /// Inserts through OutboundActionConfigInsert, using the same parameter helper as
        /// OutboundActionConfigUpdate. The caller supplies Id and SourceId inside the model.
        /// </summary>
        public void OutboundActionConfigInsert(OutboundActionConfig outboundActionConfig)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionConfigInsert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                getOutboundActionConfigAllSqlParameters(outboundActionConfig, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void OutboundActionConfigUpdate(OutboundActionConfig outboundActionConfig)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionConfigUpdate", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                getOutboundActionConfigAllSqlParameters(outboundActionConfig, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses only the Id of the passed model. A null model throws after the connection has been
        /// opened, and the using block still closes it.
        /// </summary>
        public void OutboundActionConfigDelete(OutboundActionConfig outboundActionConfig)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionConfigDelete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = outboundActionConfig.Id;
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Adds all twenty outbound parameters. Nullable strings and StartUtc fall back to DBNull,
        /// while bool, int and enum fields are always sent with a value. The reader-side mapper
        /// getOutboundActionConfigFromSqlReaderRow has to read the same set for a save followed by
        /// a load to reproduce the model.
        /// </summary>
        private void getOutboundActionConfigAllSqlParameters(OutboundActionConfig outboundActionConfig, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = outboundActionConfig.Id;
            cmd.Parameters.Add("@SourceId", SqlDbType.UniqueIdentifier).Value = outboundActionConfig.SourceId;
            cmd.Parameters.Add("@Enabled", SqlDbType.Bit).Value = outboundActionConfig.Enabled;
            cmd.Parameters.Add("@PrintToSourceMfp", SqlDbType.Bit).Value = outboundActionConfig.PrintToSourceMfp;
            cmd.Parameters.Add("@UseResultMetaData", SqlDbType.Bit).Value = outboundActionConfig.UseResultMetaData;
            cmd.Parameters.Add("@UseFaxImage", SqlDbType.Bit).Value = outboundActionConfig.UseFaxImage;
            // Size -1 declares the parameter as varchar(max), so ActionInfo here isn't capped at
            // 255 characters like the inbound one.
            cmd.Parameters.Add("@ActionInfo", SqlDbType.VarChar, -1).Value = outboundActionConfig.ActionInfo ?? (object)System.DBNull.Value;
            cmd.Parameters.Add("@ResultMetaDataFileName", SqlDbType.VarChar, 255).Value = outboundActionConfig.ResultMetaDataFileName ?? (object)System.DBNull.Value;
            // The extension is limited to 10 characters. Longer values exceed the declared
            // parameter size.
            cmd.Parameters.Add("@ResultMetaDataFileExt", SqlDbType.VarChar, 10).Value = outboundActionConfig.ResultMetaDataFileExt ?? (object)System.DBNull.Value;
            cmd.Parameters.Add("@ResultMetaDataSuccessTemplate", SqlDbType.VarChar, 255).Value = outboundActionConfig.ResultMetaDataSuccessTemplate ?? (object)System.DBNull.Value;
            cmd.Parameters.Add("@ResultMetaDataFailureTemplate", SqlDbType.VarChar, 255).Value = outboundActionConfig.ResultMetaDataFailureTemplate ?? (object)System.DBNull.Value;
            cmd.Parameters.Add("@FaxImageFileName", SqlDbType.VarChar, 255).Value = outboundActionConfig.FaxImageFileName ?? (object)System.DBNull.Value;
            // SourceType, ActionType and the two format fields are enums sent as their int values.
            // OutboundActionConfigGetBySource depends on SourceType being stored as the same int
            // it passes.
            cmd.Parameters.Add("@SourceType", SqlDbType.Int).Value = outboundActionConfig.SourceType;
            cmd.Parameters.Add("@ActionType", SqlDbType.Int).Value = outboundActionConfig.ActionType;
            cmd.Parameters.Add("@ResultMetaDataFileNameFormat", SqlDbType.Int).Value = outboundActionConfig.ResultMetaDataFileNameFormat;
            cmd.Parameters.Add("@FaxImageFileNameFormat", SqlDbType.Int).Value = outboundActionConfig.FaxImageFileNameFormat;
            cmd.Parameters.Add("@FaxImageFileType", SqlDbType.Int).Value = outboundActionConfig.FaxImageFileType;
            cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = outboundActionConfig.StartUtc ?? (object)System.DBNull.Value;
            cmd.Parameters.Add("@PrintPartialImage", SqlDbType.Bit).Value = outboundActionConfig.PrintPartialImage;
            // PartialPrintPageCount is always sent, even when PrintPartialImage is false, since it
            // is a plain int with no NULL fallback.
            cmd.Parameters.Add("@PartialPrintPageCount", SqlDbType.Int).Value = outboundActionConfig.PartialPrintPageCount;
        }
        #endregion
    }
}
