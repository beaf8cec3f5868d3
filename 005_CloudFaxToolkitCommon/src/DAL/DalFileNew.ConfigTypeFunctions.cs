/*
 * Stores and loads several kinds of settings objects in a SQLite database, each kept as one XML
 * text value tagged by a ConfigType. It also reads the database schema version and manages rows of
 * outbound fax settings. For each settings kind, Insert and Update pass their command to a private
 * helper that XML-serializes the object into @ConfigXml and binds @ConfigType. Get passes the
 * first result row to a private reader helper that deserializes it. The SQL texts sqlConfigXmlGet,
 * sqlConfigXmlInsert, sqlConfigXmlUpdate and sqlConfigXmlDelete are reused by every settings kind,
 * so only the bound ConfigType tells their rows apart. Every method opens and disposes its own
 * connection from connectionString, so no connection state carries over between calls.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data.SQLite;
using System.Data;
using System;
using System.DirectoryServices.AccountManagement;
using System.IO;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        #region ConfigType.InboundEmailMessage

        /// <summary>
        /// Returns null when no row matches InboundEmailMessage. It returns a default-constructed
        /// InboundEmailMessageConfig when a row exists but its ConfigXml is NULL, so callers can
        /// tell a missing row from one saved with a null config.
        /// </summary>
        public InboundEmailMessageConfig InboundEmailMessageConfigGet()
        {
            InboundEmailMessageConfig result = null;

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // The query text is the same for every settings kind; the @ConfigType value bound
                // next is what selects the InboundEmailMessage row.
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.InboundEmailMessage);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first matching row is read; any further rows returned for the same
                    // ConfigType are ignored.
                    if (reader.Read())
                    {
                        result = getInboundEmailMessageConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Passing null is allowed and stores a NULL ConfigXml, which InboundEmailMessageConfigGet
        /// later turns into a default instance rather than null.
        /// </summary>
        public void InboundEmailMessageConfigInsert(InboundEmailMessageConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);

                // Insert and Update share this helper, so the same object produces the same stored
                // XML whichever statement writes it.
                getInboundEmailMessageConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The count of changed rows returned by ExecuteNonQuery is discarded, so the caller is not
        /// told whether a row for InboundEmailMessage existed to be updated.
        /// </summary>
        public void InboundEmailMessageConfigUpdate(InboundEmailMessageConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);

                getInboundEmailMessageConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void InboundEmailMessageConfigDelete()
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.InboundEmailMessage);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills a command for either the insert or the update text. A null config becomes DBNull,
        /// so the column is written as SQL NULL; otherwise the object is XML-serialized to a string
        /// with XmlSerializer and stored as text.
        /// </summary>
        private void getInboundEmailMessageConfigAllSqlParameters(InboundEmailMessageConfig config, SQLiteCommand cmd)
        {
            if (config == null) cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
            else
            {
                // Serializing through a StringWriter yields the whole XML document as one string,
                // and its XML declaration names utf-16 because that is the writer's encoding.
                StringWriter writer = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(InboundEmailMessageConfig));
                serializer.Serialize(writer, config);
                cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
            }

            // @ConfigType is bound in both branches, so the row is tagged with its settings kind
            // even when the XML is NULL.
            cmd.Parameters.AddWithValue("@ConfigType", ConfigType.InboundEmailMessage);
        }

        /// <summary>
        /// Expects a reader already positioned on a row by Read. If the stored text does not match
        /// the InboundEmailMessageConfig shape, Deserialize throws an InvalidOperationException
        /// instead of returning a default.
        /// </summary>
        private InboundEmailMessageConfig getInboundEmailMessageConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            InboundEmailMessageConfig result = new InboundEmailMessageConfig();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(InboundEmailMessageConfig));
                // The cast matches the serializer's own type, so any result Deserialize returns is
                // already an InboundEmailMessageConfig.
                result = (InboundEmailMessageConfig)deserializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return result;
        }

        #endregion

        #region ConfigType.RfConnect

        /// <summary>
        /// Same pattern as the inbound email getter, for the RfConnect kind: null when no row
        /// exists, and a default RfConnectConfig when the row holds NULL XML.
        /// </summary>
        public RfConnectConfig RfConnectConfigGet()
        {
            RfConnectConfig result = null;

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);

                // This ConfigType.RfConnect value, together with the ones in the helper and the
                // delete below, keeps these rows apart from the other kinds that share the SQL
                // text. A wrong value here would read another kind's XML.
                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.RfConnect);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = getRfConnectConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A null argument is stored as NULL XML rather than rejected.
        /// </summary>
        public void RfConnectConfigInsert(RfConnectConfig rfConnectConfig)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);

                getRfConnectConfigAllSqlParameters(rfConnectConfig, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void RfConnectConfigUpdate(RfConnectConfig rfConnectConfig)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);

                getRfConnectConfigAllSqlParameters(rfConnectConfig, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the RfConnect settings without a return value; a later RfConnectConfigGet then
        /// yields null if no row for this kind remains.
        /// </summary>
        public void RfConnectConfigDelete()
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.RfConnect);
                cmd.ExecuteNonQuery();
            }
        }

        private void getRfConnectConfigAllSqlParameters(RfConnectConfig config, SQLiteCommand cmd)
        {
            if (config == null) cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
            else
            {
                StringWriter writer = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(RfConnectConfig));
                serializer.Serialize(writer, config);
                cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
            }

            cmd.Parameters.AddWithValue("@ConfigType", ConfigType.RfConnect);
        }

        private RfConnectConfig getRfConnectConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            RfConnectConfig result = new RfConnectConfig();

            // A NULL column leaves the freshly constructed default in place; only non-NULL text is
            // passed to XmlSerializer.
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(RfConnectConfig));
                result = (RfConnectConfig)deserializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return result;
        }

        #endregion

        #region ConfigType.OutboundSync
        /// <summary>
        /// Returns null when there is no row, a default OutboundSyncConfig for NULL XML, and the
        /// deserialized object otherwise.
        /// </summary>
        public OutboundSyncConfig OutboundSyncConfigGet()
        {
            OutboundSyncConfig result = null;

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.OutboundSync);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // If several rows share ConfigType.OutboundSync, whichever row the query
                    // returns first is used.
                    if (reader.Read())
                    {
                        result = getOutboundSyncConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Insert and Update bind the same two parameters. The caller chooses between them and so
        /// must know whether an OutboundSync row already exists.
        /// </summary>
        public void OutboundSyncConfigInsert(OutboundSyncConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);

                getOutboundSyncConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void OutboundSyncConfigUpdate(OutboundSyncConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);

                getOutboundSyncConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes by settings kind only, so every OutboundSync row the delete text matches goes at
        /// once.
        /// </summary>
        public void OutboundSyncConfigDelete()
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.OutboundSync);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Serialization uses typeof(OutboundSyncConfig), so an object of a derived type would need
        /// that type known to the serializer, or Serialize throws.
        /// </summary>
        private void getOutboundSyncConfigAllSqlParameters(OutboundSyncConfig config, SQLiteCommand cmd)
        {
            if (config == null) cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
            else
            {
                StringWriter writer = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(OutboundSyncConfig));
                serializer.Serialize(writer, config);
                cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
            }

            cmd.Parameters.AddWithValue("@ConfigType", ConfigType.OutboundSync);
        }

        private OutboundSyncConfig getOutboundSyncConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            OutboundSyncConfig result = new OutboundSyncConfig();

            // As in the other reader helpers, a NULL ConfigXml gives a new default object instead
            // of null.
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(OutboundSyncConfig));
                result = (OutboundSyncConfig)deserializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return result;
        }
        #endregion

        #region ConfigType.SmtpClient

        /// <summary>
        /// Returns the stored SmtpClientConfig, null if no SmtpClient row exists, or a default
        /// instance if the row's XML is NULL.
        /// </summary>
        public SmtpClientConfig SmtpClientConfigGet()
        {
            SmtpClientConfig result = null;

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.SmtpClient);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // The reader helper is only reached after Read returned true, which it
                        // relies on to index columns by name.
                        result = getSmtpClientConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Stores the object as XML under ConfigType.SmtpClient; a null config is written as NULL.
        /// </summary>
        public void SmtpClientConfigInsert(SmtpClientConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);

                getSmtpClientConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void SmtpClientConfigUpdate(SmtpClientConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);

                getSmtpClientConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void SmtpClientConfigDelete()
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.SmtpClient);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each call builds a new XmlSerializer and StringWriter; no serializer is shared between
        /// calls or settings kinds.
        /// </summary>
        private void getSmtpClientConfigAllSqlParameters(SmtpClientConfig config, SQLiteCommand cmd)
        {
            if (config == null) cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
            else
            {
                StringWriter writer = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(SmtpClientConfig));
                serializer.Serialize(writer, config);
                cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
            }

            cmd.Parameters.AddWithValue("@ConfigType", ConfigType.SmtpClient);
        }

        private SmtpClientConfig getSmtpClientConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            SmtpClientConfig result = new SmtpClientConfig();

            // The column is compared against DBNull.Value rather than null, because the reader
            // reports SQL NULL as DBNull.
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(SmtpClientConfig));
                result = (SmtpClientConfig)deserializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return result;
        }

        #endregion

        #region ConfigType.PrintDriver

        /// <summary>
        /// Returns the stored PrintDriverConfig, null when no PrintDriver row exists, or a default
        /// instance when its XML is NULL.
        /// </summary>
        public PrintDriverConfig PrintDriverConfigGet()
        {
            PrintDriverConfig result = null;

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.PrintDriver);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = getPrintDriverConfigFromSqlReaderRow(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Stores the object as XML under ConfigType.PrintDriver; a null config is written as NULL.
        /// </summary>
        public void PrintDriverConfigInsert(PrintDriverConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);

                getPrintDriverConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void PrintDriverConfigUpdate(PrintDriverConfig config)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);

                getPrintDriverConfigAllSqlParameters(config, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes by ConfigType.PrintDriver alone; no other key is bound.
        /// </summary>
        public void PrintDriverConfigDelete()
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);

                cmd.Parameters.AddWithValue("@ConfigType", ConfigType.PrintDriver);
                cmd.ExecuteNonQuery();
            }
        }

        private void getPrintDriverConfigAllSqlParameters(PrintDriverConfig config, SQLiteCommand cmd)
        {
            if (config == null) cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
            else
            {
                StringWriter writer = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(PrintDriverConfig));
                serializer.Serialize(writer, config);
                cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
            }

            cmd.Parameters.AddWithValue("@ConfigType", ConfigType.PrintDriver);
        }

        /// <summary>
        /// Unreadable XML makes Deserialize throw, and the exception propagates out of
        /// PrintDriverConfigGet.
        /// </summary>
        private PrintDriverConfig getPrintDriverConfigFromSqlReaderRow(SQLiteDataReader reader)
        {
            PrintDriverConfig result = new PrintDriverConfig();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(PrintDriverConfig));
                result = (PrintDriverConfig)deserializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Reads SQLite's user_version header integer and formats it as major.minor, treating the
        /// last four decimal digits as the minor part and the digits before them as the major part.
        /// </summary>
        public CftVersion CftVersionGet()
        {
            CftVersion result = new CftVersion();

            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand("Pragma user_version", connection);

                result.DbVersion = cmd.ExecuteScalar().ToString();
                // Example: a user_version of 10002 gives "10002". The first Length-4 characters
                // "1" become the major part, the last four "0002" lose their leading zeros to
                // become "2", and the result is "1.2". Likewise, 20015 becomes "2.15".
                result.DbVersion = result.DbVersion.Substring(0, result.DbVersion.Length - 4).TrimStart(new char[] { '0' }) + "." + result.DbVersion.Substring(result.DbVersion.Length - 4).TrimStart(new char[] { '0' });
                // Marks that the version came from the file-based store this class reads.
                result.DbType = DalType.File;
            }

            return result;
        }

        #region OutboundFax
        /// <summary>
        /// Adds one FaxConfigOutbound row. Every column named in the INSERT has a matching @
        /// parameter, and getFaxConfigOutboundAllSqlParameters must bind each of them before
        /// ExecuteNonQuery runs.
        /// </summary>
        public void FaxConfigOutboundInsert(FaxConfigOutbound faxConfigOutbound)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // CoversheetFrom is written without brackets, unlike the other columns. In SQLite,
                // brackets only quote a name, so both forms refer to the same column.
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO [FaxConfigOutbound] ([Id] ,[Description] ,[WfUserId] ,[WfProductId] ,[WfCoversheetId] ,[OrigNumber] ,[OrigCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[FromName] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,CoversheetFrom  ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile]) VALUES (@Id ,@Description ,@WfUserId ,@WfProductId ,@WfCoversheetId ,@OrigNumber ,@OrigCsid ,@Header ,@JobName ,@BillingCode ,@FeedbackEmail ,@CallBackUrl ,@FromName ,@CoversheetTo ,@CoversheetToCompany ,@CoversheetToFax ,@CoversheetToPhone ,@CoversheetFrom  ,@CoversheetFromCompany ,@CoversheetFromFax ,@CoversheetFromPhone ,@CoversheetMessage ,@CoversheetMergeFirstFile) ", connection);

                getFaxConfigOutboundAllSqlParameters(faxConfigOutbound, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        public void FaxConfigOutboundUpdate(FaxConfigOutbound faxConfigOutbound)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // Id is both set and matched on @Id, so the row with that Id has all its other
                // columns rewritten and keeps its key. If no row has that Id, nothing changes and
                // no error is raised.
                SQLiteCommand cmd = new SQLiteCommand("UPDATE [FaxConfigOutbound] SET [Id] = @Id ,[Description] = @Description ,[WfUserId] = @WfUserId ,[WfProductId] = @WfProductId ,[WfCoversheetId] = @WfCoversheetId ,[OrigNumber] = @OrigNumber ,[OrigCsid] = @OrigCsid ,[Header] = @Header ,[JobName] = @JobName ,[BillingCode] = @BillingCode ,[FeedbackEmail] = @FeedbackEmail ,[CallBackUrl] = @CallBackUrl ,[FromName] = @FromName ,[CoversheetTo] = @CoversheetTo ,[CoversheetToCompany] = @CoversheetToCompany ,[CoversheetToFax] = @CoversheetToFax ,[CoversheetToPhone] = @CoversheetToPhone ,[CoversheetFrom] = @CoversheetFrom ,[CoversheetFromCompany] = @CoversheetFromCompany ,[CoversheetFromFax] = @CoversheetFromFax ,[CoversheetFromPhone] = @CoversheetFromPhone ,[CoversheetMessage] = @CoversheetMessage ,[CoversheetMergeFirstFile] = @CoversheetMergeFirstFile WHERE Id = @Id ", connection);

                getFaxConfigOutboundAllSqlParameters(faxConfigOutbound, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every row as a list, and the list is empty rather than null when the table has
        /// no rows. The mapper getFaxConfigOutboundFromSqlReaderRow works on this SELECT, so the
        /// column list here must cover whatever it reads.
        /// </summary>
        public List<FaxConfigOutbound> FaxConfigOutboundGetAll()
        {
            List<FaxConfigOutbound> result = new List<FaxConfigOutbound>();
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Description] ,[WfUserId] ,[WfProductId] ,[WfCoversheetId] ,[OrigNumber] ,[OrigCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[FromName] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,CoversheetFrom ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] FROM [FaxConfigOutbound] ", connection);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(getFaxConfigOutboundFromSqlReaderRow(reader));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when no row has the given Id; the same SELECT list as
        /// FaxConfigOutboundGetAll feeds the same mapper.
        /// </summary>
        public FaxConfigOutbound FaxConfigOutboundGetById(Guid id)
        {
            FaxConfigOutbound result = null;
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Description] ,[WfUserId] ,[WfProductId] ,[WfCoversheetId] ,[OrigNumber] ,[OrigCsid] ,[Header] ,[JobName] ,[BillingCode] ,[FeedbackEmail] ,[CallBackUrl] ,[FromName] ,[CoversheetTo] ,[CoversheetToCompany] ,[CoversheetToFax] ,[CoversheetToPhone] ,CoversheetFrom ,[CoversheetFromCompany] ,[CoversheetFromFax] ,[CoversheetFromPhone] ,[CoversheetMessage] ,[CoversheetMergeFirstFile] FROM [FaxConfigOutbound] WHERE Id = @Id ", connection);
                // The Guid is bound as its default string form, 32 lowercase hex digits with
                // hyphens. Ids must be stored in that same text form for the WHERE comparison to
                // match.
                cmd.Parameters.AddWithValue("@Id", id.ToString());

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = getFaxConfigOutboundFromSqlReaderRow(reader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the row with the given Id. An Id that matches nothing leaves the table unchanged
        /// and raises no error.
        /// </summary>
        public void FaxConfigOutboundDeleteById(Guid id)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand("Delete FROM [FaxConfigOutbound] WHERE Id = @Id", connection);
                // Binds the Id in the same string form as the lookup, so a key written through
                // this class's insert is matched here.
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
