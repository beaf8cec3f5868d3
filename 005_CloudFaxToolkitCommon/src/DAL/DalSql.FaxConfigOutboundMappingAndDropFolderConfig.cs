/*
 * Moves outbound fax settings, the mapping values that point at them, and drop folder settings
 * between SQL Server stored procedures and in-memory objects. Each public method opens its own
 * connection and runs one stored procedure. Writes fill the command's parameters from an object
 * through a private builder. Reads turn each result row into an object through a private row
 * mapper. The mapping and drop folder row mappers also call FaxConfigOutboundGetById for the
 * linked outbound settings while their reader is still open, and drop folder rows load their
 * parameter mappings as well.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace CloudFaxToolkit.Common.DAL {
    public partial class DalSql: IDal {
        #region private 
        #region private methods

        /// <summary>
        /// Fills one named, typed parameter for each FaxConfigOutbound property on a command the
        /// caller has already created. Null strings go out as DBNull so the column is stored as
        /// NULL. The Guid and bool properties are value-typed and are sent as they stand, so an
        /// unset Guid goes out as Guid.Empty rather than NULL. The caller must add no parameters
        /// with these names beforehand, because adding a duplicate name makes the procedure call
        /// fail.
        /// </summary>
        private void getFaxConfigOutboundAllSqlParameters(FaxConfigOutbound config, SqlCommand cmd) {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = config.Id;
            cmd.Parameters.Add("@Description", SqlDbType.VarChar, 255).Value = config.Description ?? (object)DBNull.Value;
            cmd.Parameters.Add("@WfUserId", SqlDbType.UniqueIdentifier).Value = config.WfUserId;
            cmd.Parameters.Add("@WfProductId", SqlDbType.UniqueIdentifier).Value = config.WfProductId;
            cmd.Parameters.Add("@WfCoversheetId", SqlDbType.UniqueIdentifier).Value = config.WfCoversheetId;
            cmd.Parameters.Add("@OrigNumber", SqlDbType.VarChar, 50).Value = config.OrigNumber ?? (object)DBNull.Value;
            cmd.Parameters.Add("@OrigCsid", SqlDbType.VarChar, 50).Value = config.OrigCsid ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Header", SqlDbType.VarChar, 255).Value = config.Header ?? (object)DBNull.Value;
            cmd.Parameters.Add("@JobName", SqlDbType.VarChar, 50).Value = config.JobName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@BillingCode", SqlDbType.VarChar, 50).Value = config.BillingCode ?? (object)DBNull.Value;
            cmd.Parameters.Add("@FeedbackEmail", SqlDbType.VarChar, 50).Value = config.FeedbackEmail ?? (object)DBNull.Value;
            // A feedback e-mail longer than 50 characters is truncated to 50 when sent. The
            // callback URL is sent up to its column's 255 characters.
            cmd.Parameters.Add("@CallBackUrl", SqlDbType.VarChar, 255).Value = config.CallBackUrl ?? (object)DBNull.Value;
            cmd.Parameters.Add("@FromName", SqlDbType.VarChar, 255).Value = config.FromName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetTo", SqlDbType.VarChar, 50).Value = config.CoversheetTo ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetToCompany", SqlDbType.VarChar, 50).Value = config.CoversheetToCompany ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetToFax", SqlDbType.VarChar, 50).Value = config.CoversheetToFax ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetToPhone", SqlDbType.VarChar, 50).Value = config.CoversheetToPhone ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFrom", SqlDbType.VarChar, 50).Value = config.CoversheetFrom ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromCompany", SqlDbType.VarChar, 50).Value = config.CoversheetFromCompany ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromFax", SqlDbType.VarChar, 50).Value = config.CoversheetFromFax ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromPhone", SqlDbType.VarChar, 50).Value = config.CoversheetFromPhone ?? (object)DBNull.Value;
            // A size of -1 declares the parameter as varchar(max), so the coversheet message is
            // sent at any length without truncation.
            cmd.Parameters.Add("@CoversheetMessage", SqlDbType.VarChar, -1).Value = config.CoversheetMessage ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetMergeFirstFile", SqlDbType.Bit).Value = config.CoversheetMergeFirstFile;
        }

        /// <summary>
        /// Builds a FaxConfigOutbound from the reader's current row, so the caller must have called
        /// Read and had it return true. Each column is copied only when it is not NULL, and a NULL
        /// column leaves that property at whatever the constructor set. Guid columns are converted
        /// through their text form and parsed back. The bit column is unboxed straight to bool, so
        /// it must come back as a SQL bit.
        /// </summary>
        private FaxConfigOutbound getFaxConfigOutboundFromSqlReaderRow(SqlDataReader reader) {
            FaxConfigOutbound tempFaxConfigOutbound = new FaxConfigOutbound();
            // Going through ToString and Guid.Parse accepts any value whose text is a valid Guid.
            // A column whose text is not in Guid form makes Guid.Parse throw FormatException.
            if (reader["Id"] != DBNull.Value) tempFaxConfigOutbound.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Description"] != DBNull.Value) tempFaxConfigOutbound.Description = reader["Description"].ToString();
            if (reader["WfUserId"] != DBNull.Value) tempFaxConfigOutbound.WfUserId = Guid.Parse(reader["WfUserId"].ToString());
            if (reader["WfProductId"] != DBNull.Value) tempFaxConfigOutbound.WfProductId = Guid.Parse(reader["WfProductId"].ToString());
            if (reader["WfCoversheetId"] != DBNull.Value) tempFaxConfigOutbound.WfCoversheetId = Guid.Parse(reader["WfCoversheetId"].ToString());
            if (reader["OrigNumber"] != DBNull.Value) tempFaxConfigOutbound.OrigNumber = reader["OrigNumber"].ToString();
            if (reader["OrigCsid"] != DBNull.Value) tempFaxConfigOutbound.OrigCsid = reader["OrigCsid"].ToString();
            if (reader["Header"] != DBNull.Value) tempFaxConfigOutbound.Header = reader["Header"].ToString();
            if (reader["JobName"] != DBNull.Value) tempFaxConfigOutbound.JobName = reader["JobName"].ToString();
            if (reader["BillingCode"] != DBNull.Value) tempFaxConfigOutbound.BillingCode = reader["BillingCode"].ToString();
            if (reader["FeedbackEmail"] != DBNull.Value) tempFaxConfigOutbound.FeedbackEmail = reader["FeedbackEmail"].ToString();
            if (reader["CallBackUrl"] != DBNull.Value) tempFaxConfigOutbound.CallBackUrl = reader["CallBackUrl"].ToString();
            if (reader["FromName"] != DBNull.Value) tempFaxConfigOutbound.FromName = reader["FromName"].ToString();
            if (reader["CoversheetTo"] != DBNull.Value) tempFaxConfigOutbound.CoversheetTo = reader["CoversheetTo"].ToString();
            if (reader["CoversheetToCompany"] != DBNull.Value) tempFaxConfigOutbound.CoversheetToCompany = reader["CoversheetToCompany"].ToString();
            if (reader["CoversheetToFax"] != DBNull.Value) tempFaxConfigOutbound.CoversheetToFax = reader["CoversheetToFax"].ToString();
            if (reader["CoversheetToPhone"] != DBNull.Value) tempFaxConfigOutbound.CoversheetToPhone = reader["CoversheetToPhone"].ToString();
            if (reader["CoversheetFrom"] != DBNull.Value) tempFaxConfigOutbound.CoversheetFrom = reader["CoversheetFrom"].ToString();
            if (reader["CoversheetFromCompany"] != DBNull.Value) tempFaxConfigOutbound.CoversheetFromCompany = reader["CoversheetFromCompany"].ToString();
            if (reader["CoversheetFromFax"] != DBNull.Value) tempFaxConfigOutbound.CoversheetFromFax = reader["CoversheetFromFax"].ToString();
            if (reader["CoversheetFromPhone"] != DBNull.Value) tempFaxConfigOutbound.CoversheetFromPhone = reader["CoversheetFromPhone"].ToString();
            if (reader["CoversheetMessage"] != DBNull.Value) tempFaxConfigOutbound.CoversheetMessage = reader["CoversheetMessage"].ToString();
            if (reader["CoversheetMergeFirstFile"] != DBNull.Value) tempFaxConfigOutbound.CoversheetMergeFirstFile = (bool)reader["CoversheetMergeFirstFile"];
            return tempFaxConfigOutbound;
        }
        #endregion
        #endregion
        #region faxConfigOutbound

        public void FaxConfigOutboundMappingInsert(FaxConfigOutboundMapping faxConfigOutboundMapping) {
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("faxConfigOutboundMappingInsert", con) {
                    CommandType = CommandType.StoredProcedure
                };
                getFaxConfigOutboundMappingAllSqlParameters(faxConfigOutboundMapping, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates a mapping using the same two parameters as insert. Which row is changed is
        /// decided inside the stored procedure from those two values.
        /// </summary>
        public void FaxConfigOutboundMappingUpdate(FaxConfigOutboundMapping faxConfigOutboundMapping) {
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("faxConfigOutboundMappingUpdate", con) {
                    CommandType = CommandType.StoredProcedure
                };
                getFaxConfigOutboundMappingAllSqlParameters(faxConfigOutboundMapping, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every mapping row, or an empty list when the procedure returns no rows. For each
        /// row the mapper calls FaxConfigOutboundGetById, so N mappings cost N further lookups
        /// while this reader stays open.
        /// </summary>
        public List<FaxConfigOutboundMapping> FaxConfigOutboundMappingGetAll() {
            List<FaxConfigOutboundMapping> tempFaxConfigOutboundMappings = new List<FaxConfigOutboundMapping>();
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("FaxConfigOutboundMappingGetAll", con) {
                    CommandType = CommandType.StoredProcedure
                };
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        tempFaxConfigOutboundMappings.Add(getFaxConfigOutboundMappingFromSqlReaderRow(reader));
                    }
                }
            }
            return tempFaxConfigOutboundMappings;
        }

        /// <summary>
        /// Looks up one mapping by its value and uses only the first row returned. When nothing
        /// matches, the caller gets a freshly constructed FaxConfigOutboundMapping rather than
        /// null. Callers therefore have to inspect its fields to see whether the lookup found
        /// anything. A null mappingValue is sent as DBNull.
        /// </summary>
        public FaxConfigOutboundMapping FaxConfigOutboundMappingGetByMappingValue(string mappingValue) {
            FaxConfigOutboundMapping tempFaxConfigOutboundMapping = new FaxConfigOutboundMapping();
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("FaxConfigOutboundMappingGetByMappingValue", con) {
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.Add("@MappingValue", SqlDbType.VarChar, 255).Value = mappingValue ?? (object)DBNull.Value;
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    // An if, not a while, so extra rows with the same mapping value are ignored
                    // and the first one wins.
                    if (reader.Read()) {
                        tempFaxConfigOutboundMapping = getFaxConfigOutboundMappingFromSqlReaderRow(reader);
                    }
                }
            }
            return tempFaxConfigOutboundMapping;
        }

        public void FaxConfigOutboundMappingDeleteByMappingValue(string mappingValue) {
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("FaxConfigOutboundMappingDeleteByMappingValue", con) {
                    CommandType = CommandType.StoredProcedure
                };
                // Unlike the lookup above, the value is assigned directly, with no DBNull
                // substitution.
                cmd.Parameters.Add("@MappingValue", SqlDbType.VarChar, 255).Value = mappingValue;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends only the mapping value and the id of the linked outbound settings, not the
        /// settings themselves. If config.FaxConfig is null, this line throws
        /// NullReferenceException before any SQL runs.
        /// </summary>
        private void getFaxConfigOutboundMappingAllSqlParameters(FaxConfigOutboundMapping config, SqlCommand cmd) {
            cmd.Parameters.Add("@MappingValue", SqlDbType.VarChar, 255).Value = config.MappingValue ?? (object)DBNull.Value;
            cmd.Parameters.Add("@FaxConfigOutboundId", SqlDbType.UniqueIdentifier).Value = config.FaxConfig.Id;
        }

        /// <summary>
        /// Builds a mapping from the current row and replaces the stored foreign key with the full
        /// FaxConfigOutbound object, fetched by id.
        /// </summary>
        private FaxConfigOutboundMapping getFaxConfigOutboundMappingFromSqlReaderRow(SqlDataReader reader) {
            FaxConfigOutboundMapping tempFaxConfigOutboundMapping = new FaxConfigOutboundMapping();
            if (reader["MappingValue"] != DBNull.Value) tempFaxConfigOutboundMapping.MappingValue = reader["MappingValue"].ToString();
            // Unlike the other columns, FaxConfigOutboundId is not checked for DBNull. A NULL
            // there makes Guid.Parse throw FormatException and aborts the whole read. The nested
            // lookup runs while the caller's reader is still open.
            tempFaxConfigOutboundMapping.FaxConfig = FaxConfigOutboundGetById(Guid.Parse(reader["FaxConfigOutboundId"].ToString()));
            return tempFaxConfigOutboundMapping;
        }

        #endregion
        #region DropFolderConfig
        /// <summary>
        /// Returns every drop folder configuration, fully built, or an empty list when there are no
        /// rows. Each row triggers nested lookups for its outbound settings and its parameter
        /// mappings.
        /// </summary>
        public List<DropFolderConfig> DropFolderConfigGetAll() {
            List<DropFolderConfig> DropFolderConfigs = new List<DropFolderConfig>();
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("DropFolderConfigGetAll", con);
                cmd.CommandType = CommandType.StoredProcedure;
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        DropFolderConfig tempDfConfig = getDropFolderConfigFromSqlReaderRow(reader);
                        DropFolderConfigs.Add(tempDfConfig);
                    }
                }
            }
            return DropFolderConfigs;
        }

        /// <summary>
        /// Returns the configuration with the given id, or null when no row matches. Mapping
        /// lookups behave differently and return an empty object instead, so callers must
        /// null-check the result here.
        /// </summary>
        public DropFolderConfig DropFolderConfigGetById(Guid id) {
            DropFolderConfig tempDfConfig = null;
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("DropFolderConfigGetByID", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    if (reader.Read()) {
                        tempDfConfig = getDropFolderConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return tempDfConfig;
        }

        /// <summary>
        /// Inserts a drop folder configuration. Insert and update fill their parameters through the
        /// same builder, so the two procedures receive the same parameter set.
        /// </summary>
        public void DropFolderConfigInsert(DropFolderConfig config) {
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("DropFolderConfigInsert", con);
                cmd.CommandType = CommandType.StoredProcedure;
                getDropFolderConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates a drop folder configuration, with the row chosen inside the procedure from the
        /// parameters supplied by the shared builder.
        /// </summary>
        public void DropFolderConfigUpdate(DropFolderConfig config) {
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("DropFolderConfigUpdate", con);
                cmd.CommandType = CommandType.StoredProcedure;
                getDropFolderConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes by id. A missing id runs without error, because ExecuteNonQuery's affected-row
        /// count is discarded.
        /// </summary>
        public void DropFolderConfigDeleteById(Guid id) {
            using (SqlConnection con = new SqlConnection(connectionString)) {
                con.Open();
                SqlCommand cmd = new SqlCommand("DropFolderConfigDeleteById", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds a DropFolderConfig from the current row. Columns that are NULL leave the
        /// constructor's defaults in place. Enum columns are unboxed straight to their enum type,
        /// which only works when the boxed value is exactly the enum's underlying type; for
        /// example, an int-based enum read from a smallint column throws InvalidCastException. Int
        /// and bool columns likewise have to come back as int and bit.
        /// </summary>
        private DropFolderConfig getDropFolderConfigFromSqlReaderRow(SqlDataReader reader) {
            DropFolderConfig tempDfConfig = new DropFolderConfig();
            if (reader["Id"] != DBNull.Value) tempDfConfig.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Description"] != DBNull.Value) tempDfConfig.Description = reader["Description"].ToString();
            if (reader["Enabled"] != DBNull.Value) tempDfConfig.Enabled = (bool)reader["Enabled"];
            if (reader["ProcessorType"] != DBNull.Value) tempDfConfig.ProcessorType = (ProcessorType)reader["ProcessorType"];
            if (reader["GetResult"] != DBNull.Value) tempDfConfig.GetResult = (bool)reader["GetResult"];
            if (reader["CreateNotificationFile"] != DBNull.Value) tempDfConfig.CreateNotificationFile = (bool)reader["CreateNotificationFile"];
            if (reader["ExecuteString"] != DBNull.Value) tempDfConfig.ExecuteString = reader["ExecuteString"].ToString();
            if (reader["FilePattern"] != DBNull.Value) tempDfConfig.FilePattern = reader["FilePattern"].ToString();
            if (reader["ClaimSleepMSecs"] != DBNull.Value) tempDfConfig.ClaimSleepMSecs = (int)reader["ClaimSleepMSecs"];
            if (reader["CoversheetSourceType"] != DBNull.Value) tempDfConfig.CoversheetSourceType = (CoversheetConfigSource)reader["CoversheetSourceType"];
            if (reader["CoversheetParamSourceType"] != DBNull.Value) tempDfConfig.CoversheetParamSourceType = (CoversheetDataConfigSource)reader["CoversheetParamSourceType"];
            if (reader["ProductSourceType"] != DBNull.Value) tempDfConfig.ProductSourceType = (ProductConfigSource)reader["ProductSourceType"];
            if (reader["FaxParamSourceType"] != DBNull.Value) tempDfConfig.FaxParamSourceType = (FaxParamSource)reader["FaxParamSourceType"];
            if (reader["WfUserSourceType"] != DBNull.Value) tempDfConfig.WfUserSourceType = (LoginConfigSource)reader["WfUserSourceType"];
            if (reader["ProductConfigMapField"] != DBNull.Value) tempDfConfig.ProductConfigMapField = (WfProductConfigMapField)reader["ProductConfigMapField"];
            if (reader["LoginConfigMapField"] != DBNull.Value) tempDfConfig.LoginConfigMapField = (WfLoginConfigMapField)reader["LoginConfigMapField"];
            // The outbound settings are loaded by a nested FaxConfigOutboundGetById call. When
            // FaxConfigId is NULL, FaxConfig keeps its default value.
            if (reader["FaxConfigId"] != DBNull.Value) tempDfConfig.FaxConfig = FaxConfigOutboundGetById(Guid.Parse(reader["FaxConfigId"].ToString()));
            if (reader["NotificationSuccessTemplatePath"] != DBNull.Value) tempDfConfig.NotificationSuccessTemplatePath = reader["NotificationSuccessTemplatePath"].ToString();
            if (reader["NotificationFailureTemplatePath"] != DBNull.Value) tempDfConfig.NotificationFailureTemplatePath = reader["NotificationFailureTemplatePath"].ToString();
            if (reader["PrintResult"] != DBNull.Value) tempDfConfig.PrintResult = (bool)reader["PrintResult"];
            if (reader["PrintResultToSourceMfp"] != DBNull.Value) tempDfConfig.PrintResultToSourceMfp = (bool)reader["PrintResultToSourceMfp"];
            if (reader["PrintResultTemplate"] != DBNull.Value) tempDfConfig.PrintResultTemplate = reader["PrintResultTemplate"].ToString();
            if (reader["PrintResultDefaultPrinter"] != DBNull.Value) tempDfConfig.PrintResultDefaultPrinter = reader["PrintResultDefaultPrinter"].ToString();

            // The five folders are stored as flat column groups with a shared prefix: Drop, Temp,
            // Success, Fail and Notification. Each group holds FullPath, PurgeActive and
            // PurgeFileAgeSecs. These assignments write into DropPath, TempPath, SuccessPath,
            // FailedPath and NotificationPath, so the DropFolderConfig constructor must already
            // have created those objects. Note that the Fail columns map to FailedPath.
            if (reader["DropFolderFullPath"] != DBNull.Value) tempDfConfig.DropPath.FullPath = reader["DropFolderFullPath"].ToString();
            if (reader["DropFolderPurgeActive"] != DBNull.Value) tempDfConfig.DropPath.PurgeActive = (bool)reader["DropFolderPurgeActive"];
            if (reader["DropFolderPurgeFileAgeSecs"] != DBNull.Value) tempDfConfig.DropPath.PurgeFileAgeSecs = (int)reader["DropFolderPurgeFileAgeSecs"];
            if (reader["TempFolderFullPath"] != DBNull.Value) tempDfConfig.TempPath.FullPath = reader["TempFolderFullPath"].ToString();
            if (reader["TempFolderPurgeActive"] != DBNull.Value) tempDfConfig.TempPath.PurgeActive = (bool)reader["TempFolderPurgeActive"];
            if (reader["TempFolderPurgeFileAgeSecs"] != DBNull.Value) tempDfConfig.TempPath.PurgeFileAgeSecs = (int)reader["TempFolderPurgeFileAgeSecs"];
            if (reader["SuccessFolderFullPath"] != DBNull.Value) tempDfConfig.SuccessPath.FullPath = reader["SuccessFolderFullPath"].ToString();
            if (reader["SuccessFolderPurgeActive"] != DBNull.Value) tempDfConfig.SuccessPath.PurgeActive = (bool)reader["SuccessFolderPurgeActive"];
            if (reader["SuccessFolderPurgeFileAgeSecs"] != DBNull.Value) tempDfConfig.SuccessPath.PurgeFileAgeSecs = (int)reader["SuccessFolderPurgeFileAgeSecs"];
            if (reader["FailFolderFullPath"] != DBNull.Value) tempDfConfig.FailedPath.FullPath = reader["FailFolderFullPath"].ToString();
            if (reader["FailFolderPurgeActive"] != DBNull.Value) tempDfConfig.FailedPath.PurgeActive = (bool)reader["FailFolderPurgeActive"];
            if (reader["FailFolderPurgeFileAgeSecs"] != DBNull.Value) tempDfConfig.FailedPath.PurgeFileAgeSecs = (int)reader["FailFolderPurgeFileAgeSecs"];
            if (reader["NotificationFolderFullPath"] != DBNull.Value) tempDfConfig.NotificationPath.FullPath = reader["NotificationFolderFullPath"].ToString();
            if (reader["NotificationFolderPurgeActive"] != DBNull.Value) tempDfConfig.NotificationPath.PurgeActive = (bool)reader["NotificationFolderPurgeActive"];
            if (reader["NotificationFolderPurgeFileAgeSecs"] != DBNull.Value) tempDfConfig.NotificationPath.PurgeFileAgeSecs = (int)reader["NotificationFolderPurgeFileAgeSecs"];
            if (reader["CoversheetNewline"] != DBNull.Value) tempDfConfig.CoversheetNewline = reader["CoversheetNewline"].ToString();
            if (reader["UseEmailFromAddrForFeedback"] != DBNull.Value) tempDfConfig.UseEmailFromAddrForFeedback = (bool)reader["UseEmailFromAddrForFeedback"];
            if (reader["FeedbackEmailSourceType"] != DBNull.Value) tempDfConfig.FeedbackEmailSourceType = (FeedbackEmailSource)reader["FeedbackEmailSourceType"];

            // Id is parsed again here without the DBNull check used for it above. A row with a
            // NULL Id therefore throws FormatException at this point instead of keeping an empty
            // Id. The parameter mappings are fetched by another nested call while the reader is
            // open.
            tempDfConfig.ParameterMappings = ParseParameterMappingGetByDropFolderConfigId(Guid.Parse(reader["Id"].ToString()));
            return tempDfConfig;
        }

        #endregion
    }
}
