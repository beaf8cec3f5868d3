/*
 * Reads and writes outbound fax settings, the mapping values that select them, and drop-folder
 * settings as rows in a SQLite database. Each public method opens its own connection from
 * connectionString, runs one parameterized command, and disposes the connection when the using
 * block ends, so no connection or transaction spans calls. Objects go into commands through the
 * AllSqlParameters helpers and come back out of readers through the FromSqlReaderRow helpers.
 * These helpers turn null strings into SQL NULL and Guids into text and back. Loading a mapping
 * row also loads its outbound fax config through FaxConfigOutboundGetById, so each mapping read
 * issues a further query.
 */
using System;
using System.Collections.Generic;
using CloudFaxToolkit.Common;
using System.Data.SQLite;
using System.Runtime.Remoting.Messaging;


namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew :IDal
    {
        //*******************************
        //  FaxConfigOutbound
        //*******************************
        private void getFaxConfigOutboundAllSqlParameters(FaxConfigOutbound config , SQLiteCommand cmd)
        {
            // Binds each outbound fax config property as a named parameter on the caller's
            // command, so the command text must use these exact @ names. Guids are bound as text
            // in the default ToString() form, e.g. "3f2504e0-4f89-11d3-9a0c-0305e82c3301", and any
            // WHERE clause comparing them must see the same form, because SQLite compares text
            // byte by byte by default.
            cmd.Parameters.AddWithValue("@Id", config.Id.ToString());
            // Null strings are stored as SQL NULL through DBNull.Value; the object cast gives both
            // sides of ?? one type so the expression compiles.
            cmd.Parameters.AddWithValue("@Description", config.Description ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@WfUserId", config.WfUserId.ToString());
            cmd.Parameters.AddWithValue("@WfProductId", config.WfProductId.ToString());
            cmd.Parameters.AddWithValue("@WfCoversheetId", config.WfCoversheetId.ToString());

            cmd.Parameters.AddWithValue("@OrigNumber", config.OrigNumber ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@OrigCsid", config.OrigCsid ?? (object)DBNull.Value);

            cmd.Parameters.AddWithValue("@Header", config.Header ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@JobName", config.JobName ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@BillingCode", config.BillingCode ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@FeedbackEmail", config.FeedbackEmail ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CallBackUrl", config.CallBackUrl ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@FromName", config.FromName ?? (object)DBNull.Value);

            cmd.Parameters.AddWithValue("@CoversheetTo", config.CoversheetTo ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetToCompany", config.CoversheetToCompany ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetToFax", config.CoversheetToFax ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetToPhone", config.CoversheetToPhone ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFrom", config.CoversheetFrom ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFromCompany", config.CoversheetFromCompany ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFromFax", config.CoversheetFromFax ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetFromPhone", config.CoversheetFromPhone ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@CoversheetMessage", config.CoversheetMessage ?? (object)DBNull.Value);
            // Bound without a DBNull fallback, so the property's value is written as it stands.
            cmd.Parameters.AddWithValue("@CoversheetMergeFirstFile", config.CoversheetMergeFirstFile );
        }
        /// <summary>
        /// Builds an outbound fax config from the reader's current row, reading each column by
        /// name, so the SELECT that produced the row must include every one of these columns or the
        /// indexer throws. A column holding NULL is skipped, and that property keeps whatever value
        /// the FaxConfigOutbound constructor gave it.
        /// </summary>
        private FaxConfigOutbound getFaxConfigOutboundFromSqlReaderRow(SQLiteDataReader reader)
        {
            FaxConfigOutbound retVal = new FaxConfigOutbound();

            // Ids are stored as text and parsed back; text that is not a valid Guid makes
            // Guid.Parse throw FormatException.
            if (reader["Id"] != DBNull.Value) retVal.Id = Guid.Parse( reader["Id"].ToString());

            if (reader["Description"] != DBNull.Value) retVal.Description = reader["Description"].ToString();

            if (reader["WfUserId"] != DBNull.Value) retVal.WfUserId = Guid.Parse(reader["WfUserId"].ToString());
            if (reader["WfProductId"] != DBNull.Value) retVal.WfProductId = Guid.Parse(reader["WfProductId"].ToString());
            if (reader["WfCoversheetId"] != DBNull.Value) retVal.WfCoversheetId = Guid.Parse(reader["WfCoversheetId"].ToString());

            if (reader["OrigNumber"] != DBNull.Value) retVal.OrigNumber = reader["OrigNumber"].ToString();
            if (reader["OrigCsid"] != DBNull.Value) retVal.OrigCsid = reader["OrigCsid"].ToString();

            if (reader["Header"] != DBNull.Value) retVal.Header = reader["Header"].ToString();
            if (reader["JobName"] != DBNull.Value) retVal.JobName = reader["JobName"].ToString();
            if (reader["BillingCode"] != DBNull.Value) retVal.BillingCode = reader["BillingCode"].ToString();
            if (reader["FeedbackEmail"] != DBNull.Value) retVal.FeedbackEmail = reader["FeedbackEmail"].ToString();
            if (reader["CallBackUrl"] != DBNull.Value) retVal.CallBackUrl = reader["CallBackUrl"].ToString();
            if (reader["FromName"] != DBNull.Value) retVal.FromName = reader["FromName"].ToString();

            if (reader["CoversheetTo"] != DBNull.Value) retVal.CoversheetTo = reader["CoversheetTo"].ToString();
            if (reader["CoversheetToCompany"] != DBNull.Value) retVal.CoversheetToCompany = reader["CoversheetToCompany"].ToString();
            if (reader["CoversheetToFax"] != DBNull.Value) retVal.CoversheetToFax = reader["CoversheetToFax"].ToString();
            if (reader["CoversheetToPhone"] != DBNull.Value) retVal.CoversheetToPhone = reader["CoversheetToPhone"].ToString();
            if (reader["CoversheetFrom"] != DBNull.Value) retVal.CoversheetFrom = reader["CoversheetFrom"].ToString();
            if (reader["CoversheetFromCompany"] != DBNull.Value) retVal.CoversheetFromCompany = reader["CoversheetFromCompany"].ToString();
            if (reader["CoversheetFromFax"] != DBNull.Value) retVal.CoversheetFromFax = reader["CoversheetFromFax"].ToString();
            if (reader["CoversheetFromPhone"] != DBNull.Value) retVal.CoversheetFromPhone = reader["CoversheetFromPhone"].ToString();
            if (reader["CoversheetMessage"] != DBNull.Value) retVal.CoversheetMessage = reader["CoversheetMessage"].ToString();
            // A direct unboxing cast, so the reader must return this column as a Boolean; any
            // other runtime type throws InvalidCastException.
            if (reader["CoversheetMergeFirstFile"] != DBNull.Value) retVal.CoversheetMergeFirstFile = (bool) reader["CoversheetMergeFirstFile"];

            return retVal;
        }

        /// <summary>
        /// Adds one mapping row linking a mapping value to an outbound fax config id. The mapping's
        /// FaxConfig must be set, because the parameter helper reads FaxConfig.Id.
        /// </summary>
        public void FaxConfigOutboundMappingInsert(FaxConfigOutboundMapping faxConfigOutboundMapping)
        {
            // The using block closes the connection even when the command throws.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO [FaxConfigOutboundMapping] ([MappingValue] ,[FaxConfigOutboundId]) VALUES( @MappingValue ,@FaxConfigOutboundId) ", conn);

                getFaxConfigOutboundMappingAllSqlParameters(faxConfigOutboundMapping, cmd);
                cmd.ExecuteNonQuery();
            }
        }
        
        public void FaxConfigOutboundMappingUpdate(FaxConfigOutboundMapping faxConfigOutboundMapping)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("UPDATE [FaxConfigOutboundMapping] SET [MappingValue] = @MappingValue ,[FaxConfigOutboundId] = @FaxConfigOutboundId WHERE MappingValue = @MappingValue ", conn);

                getFaxConfigOutboundMappingAllSqlParameters(faxConfigOutboundMapping, cmd);

                cmd.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Returns every mapping, each with its outbound fax config loaded; an empty table yields
        /// an empty list, not null.
        /// </summary>
        public List<FaxConfigOutboundMapping> FaxConfigOutboundMappingGetAll()
        {
            List<FaxConfigOutboundMapping> retVal = new List<FaxConfigOutboundMapping>();

            // define SQL statement
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                // The row mapper takes MappingValue and FaxConfigOutboundId from this result and
                // fetches the full config separately, so extra columns selected here do not change
                // what is returned.
                SQLiteCommand cmd = new SQLiteCommand("SELECT[MappingValue] ,[FaxConfigOutboundId] , Description FROM [FaxConfigOutboundMapping] left outer join FaxConfigOutbound on FaxConfigOutboundId = Id ", conn);


                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row triggers FaxConfigOutboundGetById while this reader is still
                        // open, so N mappings cost N+1 queries; for example, 20 mappings mean 21
                        // queries.
                        retVal.Add(getFaxConfigOutboundMappingFromSqlReaderRow(reader));
                    }
                }
            }

            return retVal;

        }
        
        /// <summary>
        /// Returns the mapping for one value, or null when no row matches.
        /// </summary>
        public FaxConfigOutboundMapping FaxConfigOutboundMappingGetByMappingValue(string mappingValue)
        {
            FaxConfigOutboundMapping retVal = null;

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [MappingValue] ,[FaxConfigOutboundId] FROM [FaxConfigOutboundMapping] WHERE MappingValue = @MappingValue ", conn);
                // A null argument becomes SQL NULL, and MappingValue = NULL is never true in SQL,
                // so a null argument always yields a null result.
                cmd.Parameters.AddWithValue("@MappingValue", mappingValue ?? (object)DBNull.Value);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read; if several rows share the value, the others are
                    // ignored.
                    if (reader.Read())
                    {
                        retVal =  getFaxConfigOutboundMappingFromSqlReaderRow(reader);
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Deletes every row whose MappingValue equals the argument; when no row matches, nothing
        /// is deleted and no error is raised.
        /// </summary>
        public void FaxConfigOutboundMappingDeleteByMappingValue(string mappingValue)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM [FaxConfigOutboundMapping] WHERE MappingValue = @MappingValue", conn);
                cmd.Parameters.AddWithValue("@MappingValue", mappingValue);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Binds the two parameters that the mapping insert and update both use.
        /// </summary>
        private void getFaxConfigOutboundMappingAllSqlParameters(FaxConfigOutboundMapping config, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@MappingValue", config.MappingValue ?? (object) DBNull.Value);
            // Reads through FaxConfig, so a mapping without a config throws NullReferenceException
            // before any SQL runs.
            cmd.Parameters.AddWithValue("@FaxConfigOutboundId", config.FaxConfig.Id.ToString());
        }
        /// <summary>
        /// Turns a mapping row into an object. The outbound config is fetched by id rather than
        /// read from this row, so the result carries the config as it is currently stored.
        /// </summary>
        private FaxConfigOutboundMapping getFaxConfigOutboundMappingFromSqlReaderRow(SQLiteDataReader reader)
        {
            FaxConfigOutboundMapping retVal = new FaxConfigOutboundMapping();
 
            if (reader["MappingValue"] != DBNull.Value) retVal.MappingValue = (reader["MappingValue"].ToString());

            // This column has no DBNull check and must hold valid Guid text, because Guid.Parse
            // throws FormatException on anything else, including a NULL column.
            retVal.FaxConfig = FaxConfigOutboundGetById(Guid.Parse( reader["FaxConfigOutboundId"].ToString()));
            
            return retVal;
        }
 
        /// <summary>
        /// Returns every drop-folder config in the order the reader yields them, or an empty list
        /// when the table has no rows.
        /// </summary>
        public List<DropFolderConfig> DropFolderConfigGetAll()
        {
            List<DropFolderConfig> retVal = new List<DropFolderConfig>();

            // define SQL statement
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                // This column list is repeated in DropFolderConfigGetById, and both queries feed
                // the same row mapper; keep the two lists in step when a column is added.
                SQLiteCommand cmd = new SQLiteCommand("SELECT  [Id] ,[Description] ,[Enabled] ,[ProcessorType] ,[GetResult] ,[CreateNotificationFile] ,[ExecuteString] ,[FilePattern] ,[ClaimSleepMSecs] ,[CoversheetSourceType] ,[CoversheetParamSourceType] ,[ProductSourceType] ,[FaxParamSourceType] ,[WfUserSourceType] ,ProductConfigMapField ,LoginConfigMapField ,[FaxConfigId] ,[NotificationSuccessTemplatePath] ,[NotificationFailureTemplatePath] ,[PrintResult] ,[PrintResultToSourceMfp] ,[PrintResultTemplate] ,[PrintResultDefaultPrinter] ,[DropFolderFullPath] ,[DropFolderPurgeActive] ,[DropFolderPurgeFileAgeSecs] ,[TempFolderFullPath] ,[TempFolderPurgeActive] ,[TempFolderPurgeFileAgeSecs] ,[SuccessFolderFullPath] ,[SuccessFolderPurgeActive] ,[SuccessFolderPurgeFileAgeSecs] ,[FailFolderFullPath] ,[FailFolderPurgeActive] ,[FailFolderPurgeFileAgeSecs] ,[NotificationFolderFullPath] ,[NotificationFolderPurgeActive] ,[NotificationFolderPurgeFileAgeSecs] ,[CoversheetNewline] , UseEmailFromAddrForFeedback , FeedbackEmailSourceType FROM [DropFolderConfig] ", conn);


                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DropFolderConfig newConfig =  getDropFolderConfigFromSqlReaderRow(reader);
                        retVal.Add(newConfig);
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Looks up one drop-folder config by id and returns null when none matches.
        /// </summary>
        public DropFolderConfig DropFolderConfigGetById(Guid id)
        {
            DropFolderConfig retVal = null;

            // define SQL statement
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Description] ,[Enabled] ,[ProcessorType] ,[GetResult] ,[CreateNotificationFile] ,[ExecuteString] ,[FilePattern] ,[ClaimSleepMSecs] ,[CoversheetSourceType] ,[CoversheetParamSourceType] ,[ProductSourceType] ,[FaxParamSourceType] ,[WfUserSourceType] ,ProductConfigMapField ,LoginConfigMapField ,[FaxConfigId] ,[NotificationSuccessTemplatePath] ,[NotificationFailureTemplatePath] ,[PrintResult] ,[PrintResultToSourceMfp] ,[PrintResultTemplate] ,[PrintResultDefaultPrinter] ,[DropFolderFullPath] ,[DropFolderPurgeActive] ,[DropFolderPurgeFileAgeSecs] ,[TempFolderFullPath] ,[TempFolderPurgeActive] ,[TempFolderPurgeFileAgeSecs] ,[SuccessFolderFullPath] ,[SuccessFolderPurgeActive] ,[SuccessFolderPurgeFileAgeSecs] ,[FailFolderFullPath] ,[FailFolderPurgeActive] ,[FailFolderPurgeFileAgeSecs] ,[NotificationFolderFullPath] ,[NotificationFolderPurgeActive] ,[NotificationFolderPurgeFileAgeSecs] ,[CoversheetNewline] , UseEmailFromAddrForFeedback , FeedbackEmailSourceType FROM [DropFolderConfig] WHERE Id = @Id ", conn);

                // The id is compared as text, so it must match the Guid.ToString() form the insert
                // wrote.
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        retVal = getDropFolderConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Inserts one drop-folder config. getDropFolderConfigAllSqlParameters supplies the values
        /// for the @ names in the list, and the update uses the same helper, so both statements
        /// must keep the same parameter names.
        /// </summary>
        public void DropFolderConfigInsert(DropFolderConfig config)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO [DropFolderConfig] (Id ,Description ,Enabled ,ProcessorType ,GetResult ,CreateNotificationFile ,ExecuteString ,FilePattern ,ClaimSleepMSecs ,CoversheetSourceType ,CoversheetParamSourceType ,ProductSourceType ,FaxParamSourceType ,WfUserSourceType ,ProductConfigMapField ,LoginConfigMapField ,FaxConfigId ,NotificationSuccessTemplatePath ,NotificationFailureTemplatePath ,PrintResult ,PrintResultToSourceMfp ,PrintResultTemplate ,PrintResultDefaultPrinter ,DropFolderFullPath ,DropFolderPurgeActive ,DropFolderPurgeFileAgeSecs ,TempFolderFullPath ,TempFolderPurgeActive ,TempFolderPurgeFileAgeSecs ,SuccessFolderFullPath ,SuccessFolderPurgeActive ,SuccessFolderPurgeFileAgeSecs ,FailFolderFullPath ,FailFolderPurgeActive ,FailFolderPurgeFileAgeSecs ,NotificationFolderFullPath ,NotificationFolderPurgeActive ,NotificationFolderPurgeFileAgeSecs ,CoversheetNewline, UseEmailFromAddrForFeedback , FeedbackEmailSourceType ) VALUES ( @Id ,@Description ,@Enabled ,@ProcessorType ,@GetResult ,@CreateNotificationFile ,@ExecuteString ,@FilePattern ,@ClaimSleepMSecs ,@CoversheetSourceType ,@CoversheetParamSourceType ,@ProductSourceType ,@FaxParamSourceType ,@WfUserSourceType ,@ProductConfigMapField ,@LoginConfigMapField ,@FaxConfigId ,@NotificationSuccessTemplatePath ,@NotificationFailureTemplatePath ,@PrintResult ,@PrintResultToSourceMfp ,@PrintResultTemplate ,@PrintResultDefaultPrinter ,@DropFolderFullPath ,@DropFolderPurgeActive ,@DropFolderPurgeFileAgeSecs ,@TempFolderFullPath ,@TempFolderPurgeActive ,@TempFolderPurgeFileAgeSecs ,@SuccessFolderFullPath ,@SuccessFolderPurgeActive ,@SuccessFolderPurgeFileAgeSecs ,@FailFolderFullPath ,@FailFolderPurgeActive ,@FailFolderPurgeFileAgeSecs ,@NotificationFolderFullPath ,@NotificationFolderPurgeActive ,@NotificationFolderPurgeFileAgeSecs ,@CoversheetNewline , @UseEmailFromAddrForFeedback , @FeedbackEmailSourceType ) ", conn);

                getDropFolderConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        public void DropFolderConfigUpdate(DropFolderConfig config)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                // Id appears in both SET and WHERE from one parameter, so an update can never
                // change a config's id. A config whose id is not in the table is not written, and
                // no error is raised.
                SQLiteCommand cmd = new SQLiteCommand("UPDATE [DropFolderConfig] SET Id = @Id ,Description = @Description ,Enabled = @Enabled ,ProcessorType = @ProcessorType ,GetResult = @GetResult ,CreateNotificationFile = @CreateNotificationFile ,ExecuteString = @ExecuteString ,FilePattern = @FilePattern ,ClaimSleepMSecs = @ClaimSleepMSecs ,CoversheetSourceType = @CoversheetSourceType ,CoversheetParamSourceType = @CoversheetParamSourceType ,ProductSourceType = @ProductSourceType ,FaxParamSourceType = @FaxParamSourceType ,WfUserSourceType = @WfUserSourceType ,ProductConfigMapField = @ProductConfigMapField ,LoginConfigMapField = @LoginConfigMapField ,FaxConfigId = @FaxConfigId ,NotificationSuccessTemplatePath = @NotificationSuccessTemplatePath ,NotificationFailureTemplatePath = @NotificationFailureTemplatePath ,PrintResult = @PrintResult ,PrintResultToSourceMfp = @PrintResultToSourceMfp ,PrintResultTemplate = @PrintResultTemplate ,PrintResultDefaultPrinter = @PrintResultDefaultPrinter ,DropFolderFullPath = @DropFolderFullPath ,DropFolderPurgeActive = @DropFolderPurgeActive ,DropFolderPurgeFileAgeSecs = @DropFolderPurgeFileAgeSecs ,TempFolderFullPath = @TempFolderFullPath ,TempFolderPurgeActive = @TempFolderPurgeActive ,TempFolderPurgeFileAgeSecs = @TempFolderPurgeFileAgeSecs ,SuccessFolderFullPath = @SuccessFolderFullPath ,SuccessFolderPurgeActive = @SuccessFolderPurgeActive ,SuccessFolderPurgeFileAgeSecs = @SuccessFolderPurgeFileAgeSecs ,FailFolderFullPath = @FailFolderFullPath ,FailFolderPurgeActive = @FailFolderPurgeActive ,FailFolderPurgeFileAgeSecs = @FailFolderPurgeFileAgeSecs ,NotificationFolderFullPath = @NotificationFolderFullPath ,NotificationFolderPurgeActive = @NotificationFolderPurgeActive ,NotificationFolderPurgeFileAgeSecs = @NotificationFolderPurgeFileAgeSecs ,CoversheetNewline = @CoversheetNewline , UseEmailFromAddrForFeedback = @UseEmailFromAddrForFeedback , FeedbackEmailSourceType = @FeedbackEmailSourceType WHERE Id = @Id ", conn);

                getDropFolderConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the config with this id; an unknown id deletes nothing and raises no error.
        /// </summary>
        public void DropFolderConfigDeleteById(Guid id )
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM[DropFolderConfig] WHERE Id = @Id", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                cmd.ExecuteNonQuery();
            }
        }
    }
}
