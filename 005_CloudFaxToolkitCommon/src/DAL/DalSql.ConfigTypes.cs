/*
 * Stores outbound actions, several feature configurations and outbound fax configs in SQL Server
 * through stored procedures, opening a new connection for each call and closing it before
 * returning. Each feature config (inbound email message, RfConnect, outbound sync, SMTP client,
 * print driver) is kept as one XML document. All of them go through the same ConfigXmlGet,
 * ConfigXmlInsert, ConfigXmlUpdate and ConfigXmlDelete procedures and are told apart only by the
 * ConfigType value. Public methods create the command and then pass it to a helper that adds the
 * parameters, or pass each reader row to a helper that rebuilds the object. The outbound action
 * row mapper calls other lookups of this class to turn foreign key ids into full objects.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        #region Common Methods
        /// <summary>
        /// Returns one action for each row the procedure yields for the given outbound fax, in
        /// reader order. An id with no rows gives an empty list, never null. Each row is mapped by
        /// getOutboundActionFromSqlReaderRow, which runs two more lookups per row, so ten actions
        /// cost twenty extra calls.
        /// </summary>
        public List<OutboundAction> OutboundActionGetByFaxInfoOutboundId(Guid faxInfoOutboundId)
        {
            List<OutboundAction> outboundActions = new List<OutboundAction>();
            // The using blocks close the connection even when the procedure or a row mapping
            // throws. The reader's block is nested inside, so the reader is disposed before the
            // connection.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionGetByFaxInfoOutboundId", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@faxInfoOutboundId", System.Data.SqlDbType.UniqueIdentifier).Value = faxInfoOutboundId;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        outboundActions.Add(getOutboundActionFromSqlReaderRow(reader));
                    }
                }
            }
            return outboundActions;
        }

        /// <summary>
        /// Sends every field that getOutboundActionAllSqlParameters adds: both ids, the claim, the
        /// claim time, the status and the process info. A property left null on the object is sent
        /// as SQL NULL, not skipped.
        /// </summary>
        public void OutboundActionUpdate(OutboundAction outboundAction)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionUpdate", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                this.getOutboundActionAllSqlParameters(outboundAction, cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only the two id parameters are sent. Which rows are removed therefore depends only on
        /// FaxInfo and ActionConfig, not on the claim or status fields.
        /// </summary>
        public void OutboundActionDelete(OutboundAction outboundAction)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("OutboundActionDelete", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // A missing FaxInfo is sent as Guid.Empty instead of NULL, so the procedure always
                // receives a non-null id. ActionConfig below is handled the same way.
                if (outboundAction.FaxInfo != null)
                    cmd.Parameters.Add("@FaxInfoOutboundId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundAction.FaxInfo.FaxId;
                else
                    cmd.Parameters.Add("@FaxInfoOutboundId", System.Data.SqlDbType.UniqueIdentifier).Value = Guid.Empty;

                if (outboundAction.ActionConfig != null)
                    cmd.Parameters.Add("@OutboundActionConfigId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundAction.ActionConfig.Id;
                else
                    cmd.Parameters.Add("@OutboundActionConfigId", System.Data.SqlDbType.UniqueIdentifier).Value = Guid.Empty;

                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds the six parameters used by OutboundActionUpdate. For a stored procedure, SqlClient
        /// matches parameters by name, so the order of the Add calls does not matter, but each name
        /// must match the procedure's.
        /// </summary>
        private void getOutboundActionAllSqlParameters(OutboundAction outboundAction, SqlCommand cmd)
        {
            // The same Guid.Empty substitution as in OutboundActionDelete, so both procedures get
            // the id pair in the same form.
            if (outboundAction.FaxInfo != null)
                cmd.Parameters.Add("@FaxInfoOutboundId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundAction.FaxInfo.FaxId;
            else
                cmd.Parameters.Add("@FaxInfoOutboundId", System.Data.SqlDbType.UniqueIdentifier).Value = Guid.Empty;

            if (outboundAction.ActionConfig != null)
                cmd.Parameters.Add("@OutboundActionConfigId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundAction.ActionConfig.Id;
            else
                cmd.Parameters.Add("@OutboundActionConfigId", System.Data.SqlDbType.UniqueIdentifier).Value = Guid.Empty;

            // The cast to object lets ?? combine a string with DBNull.Value. DBNull.Value is what
            // ADO.NET sends as SQL NULL, while a plain null Value would leave the parameter
            // unsupplied.
            cmd.Parameters.Add("@NodeClaim", System.Data.SqlDbType.VarChar, 50).Value = (object)outboundAction.NodeClaim ?? DBNull.Value;
            // Sends NULL for the claim time when the boxed property is null, in the same way as
            // NodeClaim.
            cmd.Parameters.Add("@NodeClaimUtc", System.Data.SqlDbType.DateTime).Value = (object)outboundAction.NodeClaimUtc ?? DBNull.Value;
            // Status has no null branch, so it is always written, as its enum value in an Int
            // parameter.
            cmd.Parameters.Add("@Status", System.Data.SqlDbType.Int).Value = outboundAction.Status;
            // The size of 255 is the declared length of the VarChar parameter sent to the
            // procedure.
            cmd.Parameters.Add("@ProcessInfoStr", System.Data.SqlDbType.VarChar, 255).Value = (object)outboundAction.ProcessInfoStr ?? DBNull.Value;
        }

        /// <summary>
        /// Builds an OutboundAction from the current reader row. The reader must already be
        /// positioned on a row by Read. FaxInfo and ActionConfig are loaded by id through
        /// FaxInfoOutboundGetById and OutboundActionConfigGetById, so the returned action holds
        /// full objects and not bare ids.
        /// </summary>
        private OutboundAction getOutboundActionFromSqlReaderRow(SqlDataReader reader)
        {
            OutboundAction outboundAction = new OutboundAction();

            // Get FaxInfo and ActionConfig Foreign Key
            outboundAction.FaxInfo = FaxInfoOutboundGetById(Guid.Parse(reader["FaxInfoOutboundId"].ToString()));
            // Both key columns go through ToString and Guid.Parse. A NULL key column therefore
            // makes Guid.Parse throw a FormatException instead of leaving the reference null.
            outboundAction.ActionConfig = OutboundActionConfigGetById(Guid.Parse(reader["OutboundActionConfigId"].ToString()));

            // Process
            if (reader["NodeClaim"] != DBNull.Value) outboundAction.NodeClaim = (String)reader["NodeClaim"].ToString();
            // A NULL column leaves the property at the value the OutboundAction constructor set,
            // so NULL never overwrites that value.
            if (reader["NodeClaimUtc"] != DBNull.Value) outboundAction.NodeClaimUtc = (DateTime)reader["NodeClaimUtc"];
            // The direct cast unboxes the column value, which works only when its CLR type matches
            // the enum's underlying type. A stored 3 becomes (ProcessStatus)3 even if no named
            // member has that value.
            if (reader["Status"] != DBNull.Value) outboundAction.Status = (ProcessStatus)reader["Status"];
            if (reader["ProcessInfoStr"] != DBNull.Value) outboundAction.ProcessInfoStr = reader["ProcessInfoStr"].ToString();

            return outboundAction;
        }
        #endregion
        #region Common Methods
        /// <summary>
        /// Has three outcomes. With no row for this ConfigType it returns null. With a row whose
        /// ConfigXml is NULL it returns a new default InboundEmailMessageConfig. Otherwise it
        /// returns the deserialized XML. Callers must treat null differently from a default object.
        /// </summary>
        public InboundEmailMessageConfig InboundEmailMessageConfigGet()
        {
            InboundEmailMessageConfig inboundMessageConfig = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // This ConfigType value is the only thing that picks this config's record out of
                // the shared procedures. Insert, update and delete must use the same value.
                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.InboundEmailMessage;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read. Any further rows for this type are ignored.
                    if (reader.Read())
                    {
                        inboundMessageConfig = getInboundEmailMessageConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return inboundMessageConfig;
        }

        /// <summary>
        /// Insert and update differ only in the procedure they call. Both get the same two
        /// parameters from the helper, so passing null stores a NULL XML value under this type.
        /// </summary>
        public void InboundEmailMessageConfigInsert(InboundEmailMessageConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlInsert", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getInboundEmailMessageConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        public void InboundEmailMessageConfigUpdate(InboundEmailMessageConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlUpdate", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getInboundEmailMessageConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes by ConfigType alone, so no config object is needed.
        /// </summary>
        public void InboundEmailMessageConfigDelete()
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlDelete", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.InboundEmailMessage;

                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Serializes the config with XmlSerializer into a string and sends it as an Xml parameter.
        /// The ConfigType parameter is added in both branches, so even a null config reaches the
        /// procedure with its type.
        /// </summary>
        private void getInboundEmailMessageConfigAllSqlParameters(InboundEmailMessageConfig config, SqlCommand cmd)
        {
            if (config == null)
                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                var xmlWriter = new StringWriter();
                var serializer = new XmlSerializer(typeof(InboundEmailMessageConfig));
                serializer.Serialize(xmlWriter, config);

                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = xmlWriter.ToString();
            }

            cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.InboundEmailMessage;
        }

        /// <summary>
        /// Reverses the helper above. The column text is read through a StringReader and
        /// deserialized as InboundEmailMessageConfig. If the stored document's root does not match
        /// that type, Deserialize throws InvalidOperationException.
        /// </summary>
        private InboundEmailMessageConfig getInboundEmailMessageConfigFromSqlReaderRow(SqlDataReader reader)
        {
            InboundEmailMessageConfig inboundMessageConfig = new InboundEmailMessageConfig();
            // A NULL column keeps the new default object, which is why the Get method can return a
            // non-null but empty config.
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(InboundEmailMessageConfig));
                inboundMessageConfig = (InboundEmailMessageConfig)mySerializer.Deserialize(new StringReader((String)reader["ConfigXml"].ToString()));
            }
            return inboundMessageConfig;
        }
        #endregion

        #region Common Methods

        /// <summary>
        /// Gets RfConnect config
        /// </summary>
        public RfConnectConfig RfConnectConfigGet()
        {
            // Uses the same three outcomes as InboundEmailMessageConfigGet for
            // ConfigType.RfConnect. It returns null when ConfigXmlGet yields no row, a default
            // RfConnectConfig when the XML column is NULL, and the deserialized object otherwise.
            RfConnectConfig rfConnectConfig = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Switching this value to another ConfigType would make the row mapper below try
                // to read another feature's XML as RfConnectConfig.
                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.RfConnect;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        rfConnectConfig = getRfConnectConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return rfConnectConfig;
        }

        /// <summary>
        /// Insert config xml record
        /// </summary>
        public void RfConnectConfigInsert(RfConnectConfig rfConnectConfig)
        {
            // Writes the RfConnect XML through ConfigXmlInsert using the two parameters added by
            // getRfConnectConfigAllSqlParameters.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlInsert", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getRfConnectConfigAllSqlParameters(rfConnectConfig, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same parameters as the insert but sent to ConfigXmlUpdate, so a null argument stores a
        /// NULL XML value instead of removing the record. Use RfConnectConfigDelete to remove it.
        /// </summary>
        public void RfConnectConfigUpdate(RfConnectConfig rfConnectConfig)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlUpdate", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getRfConnectConfigAllSqlParameters(rfConnectConfig, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the RfConnect record by type only.
        /// </summary>
        public void RfConnectConfigDelete()
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlDelete", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.RfConnect;

                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Public, unlike the matching mappers for the other config types, so other code can map a
        /// ConfigXmlGet row straight to RfConnectConfig. Nothing here checks the row's ConfigType,
        /// so the caller must pass a row read for ConfigType.RfConnect.
        /// </summary>
        public RfConnectConfig getRfConnectConfigFromSqlReaderRow(SqlDataReader reader)
        {
            RfConnectConfig rfConnectConfig = new RfConnectConfig();
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(RfConnectConfig));
                rfConnectConfig = (RfConnectConfig)mySerializer.Deserialize(new StringReader((String)reader["ConfigXml"].ToString()));
            }
            return rfConnectConfig;
        }
        
        public void getRfConnectConfigAllSqlParameters(RfConnectConfig rfConnectConfig, SqlCommand cmd)
        {
            if (rfConnectConfig == null)
                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                var xmlWriter = new StringWriter();
                var serializer = new XmlSerializer(typeof(RfConnectConfig));
                serializer.Serialize(xmlWriter, rfConnectConfig);

                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = xmlWriter.ToString();
            }

            cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.RfConnect;
        }
        #endregion


        #region Common Methods

        /// <summary>
        /// Gets Outbound Sync config
        /// </summary>
        public OutboundSyncConfig OutboundSyncConfigGet()
        {
            // Returns null when there is no outbound sync row and a default OutboundSyncConfig
            // when the stored XML is NULL. Otherwise it returns the config deserialized by
            // getOutboundSyncConfigFromSqlReaderRow.
            OutboundSyncConfig outboundSyncConfig = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // ConfigType.OutboundSync is the key that separates this record from the other XML
                // configs held through the same procedures.
                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.OutboundSync;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        outboundSyncConfig = getOutboundSyncConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return outboundSyncConfig;
        }

        /// <summary>
        /// Stores the serialized OutboundSyncConfig through ConfigXmlInsert.
        /// </summary>
        public void OutboundSyncConfigInsert(OutboundSyncConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlInsert", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getOutboundSyncConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Replaces the stored outbound sync XML with the serialized form of the argument. A null
        /// argument writes NULL.
        /// </summary>
        public void OutboundSyncConfigUpdate(OutboundSyncConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlUpdate", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getOutboundSyncConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the outbound sync record, identified only by its ConfigType.
        /// </summary>
        public void OutboundSyncConfigDelete()
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlDelete", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.OutboundSync;

                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Private Methods
        private void getOutboundSyncConfigAllSqlParameters(OutboundSyncConfig config, SqlCommand cmd)
        {
            if (config == null)
                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                var xmlWriter = new StringWriter();
                var serializer = new XmlSerializer(typeof(OutboundSyncConfig));
                serializer.Serialize(xmlWriter, config);

                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = xmlWriter.ToString();
            }

            cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.OutboundSync;
        }

        /// <summary>
        /// Deserializes ConfigXml as OutboundSyncConfig. A NULL column yields a default-constructed
        /// object, not null.
        /// </summary>
        private OutboundSyncConfig getOutboundSyncConfigFromSqlReaderRow(SqlDataReader reader)
        {
            OutboundSyncConfig outboundSyncConfig = new OutboundSyncConfig();
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(OutboundSyncConfig));
                outboundSyncConfig = (OutboundSyncConfig)mySerializer.Deserialize(new StringReader((String)reader["ConfigXml"].ToString()));
            }
            return outboundSyncConfig;
        }
        #endregion


        #region Common Methods

        /// <summary>
        /// Gets SmtpClient config
        /// </summary>
        public SmtpClientConfig SmtpClientConfigGet()
        {
            // For ConfigType.SmtpClient: no row gives null, a NULL XML column gives a default
            // SmtpClientConfig, and stored XML gives the deserialized settings.
            SmtpClientConfig smtpClientConfig = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Because only this value is sent, at most one SMTP configuration is read, the
                // first row the procedure returns.
                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.SmtpClient;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        smtpClientConfig = getSmtpClientConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return smtpClientConfig;
        }

        /// <summary>
        /// Inserts the serialized SMTP settings under ConfigType.SmtpClient through
        /// ConfigXmlInsert.
        /// </summary>
        public void SmtpClientConfigInsert(SmtpClientConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlInsert", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getSmtpClientConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites the SMTP record through ConfigXmlUpdate with the same parameter pair the
        /// insert sends.
        /// </summary>
        public void SmtpClientConfigUpdate(SmtpClientConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlUpdate", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getSmtpClientConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the SMTP record by type. Afterwards SmtpClientConfigGet returns null only if the
        /// procedure removed the row.
        /// </summary>
        public void SmtpClientConfigDelete()
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlDelete", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.SmtpClient;

                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Private Methods
        private void getSmtpClientConfigAllSqlParameters(SmtpClientConfig config, SqlCommand cmd)
        {
            if (config == null)
                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                var xmlWriter = new StringWriter();
                var serializer = new XmlSerializer(typeof(SmtpClientConfig));
                serializer.Serialize(xmlWriter, config);

                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = xmlWriter.ToString();
            }

            cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.SmtpClient;
        }

        /// <summary>
        /// Turns the ConfigXml column into a SmtpClientConfig. A NULL column returns a freshly
        /// constructed instance with the class defaults.
        /// </summary>
        private SmtpClientConfig getSmtpClientConfigFromSqlReaderRow(SqlDataReader reader)
        {
            SmtpClientConfig smtpClientConfig = new SmtpClientConfig();
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(SmtpClientConfig));
                smtpClientConfig = (SmtpClientConfig)mySerializer.Deserialize(new StringReader((String)reader["ConfigXml"].ToString()));
            }
            return smtpClientConfig;
        }
        #endregion


        #region Common Methods

        /// <summary>
        /// Gets PrintDriver config
        /// </summary>
        public PrintDriverConfig PrintDriverConfigGet()
        {
            // For ConfigType.PrintDriver: null when no row exists, a default PrintDriverConfig
            // when the XML is NULL, and otherwise the deserialized config.
            PrintDriverConfig printDriverConfig = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // The integer sent here must match the value used when the print driver record was
                // inserted, or this read finds nothing.
                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.PrintDriver;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        printDriverConfig = getPrintDriverConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return printDriverConfig;
        }

        /// <summary>
        /// Stores the serialized PrintDriverConfig through ConfigXmlInsert.
        /// </summary>
        public void PrintDriverConfigInsert(PrintDriverConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlInsert", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getPrintDriverConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates the print driver XML. As with the other config types, null is written as a NULL
        /// XML value.
        /// </summary>
        public void PrintDriverConfigUpdate(PrintDriverConfig config)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlUpdate", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getPrintDriverConfigAllSqlParameters(config, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the print driver record, selected by type alone.
        /// </summary>
        public void PrintDriverConfigDelete()
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlDelete", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.PrintDriver;

                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds the XML text, or DBNull for a null config, and the PrintDriver type. These are the
        /// only two parameters the ConfigXml procedures receive from this class.
        /// </summary>
        private void getPrintDriverConfigAllSqlParameters(PrintDriverConfig config, SqlCommand cmd)
        {
            if (config == null)
                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                var xmlWriter = new StringWriter();
                var serializer = new XmlSerializer(typeof(PrintDriverConfig));
                serializer.Serialize(xmlWriter, config);

                cmd.Parameters.Add("@ConfigXml", System.Data.SqlDbType.Xml).Value = xmlWriter.ToString();
            }

            cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.PrintDriver;
        }

        /// <summary>
        /// Deserializes the row's XML as PrintDriverConfig. A NULL column returns a new default
        /// instance.
        /// </summary>
        private PrintDriverConfig getPrintDriverConfigFromSqlReaderRow(SqlDataReader reader)
        {
            PrintDriverConfig printDriverConfig = new PrintDriverConfig();
            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(PrintDriverConfig));
                printDriverConfig = (PrintDriverConfig)mySerializer.Deserialize(new StringReader((String)reader["ConfigXml"].ToString()));
            }
            return printDriverConfig;
        }
        #endregion

        #region Common Methods
        /// <summary>
        /// Sets DbType to SQL before querying, so the returned CftVersion is never null. If
        /// DbVersionGet yields no row, DbVersion keeps the value from the CftVersion constructor.
        /// </summary>
        public CftVersion CftVersionGet()
        {
            CftVersion version = new CftVersion();
            version.DbType = DalType.SQL;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("DbVersionGet", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // ToString turns any column type into text. A NULL Version becomes an
                        // empty string, because DBNull converts to one.
                        version.DbVersion = (String)reader["Version"].ToString();
                    }
                }
            }

            return version;
        }

        /// <summary>
        /// Insert and update share getFaxConfigOutboundAllSqlParameters, so both procedures receive
        /// the same parameter set. A new column then needs changing in only that helper.
        /// </summary>
        public void FaxConfigOutboundInsert(FaxConfigOutbound faxConfigOutbound)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("faxConfigOutboundInsert", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                getFaxConfigOutboundAllSqlParameters(faxConfigOutbound, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the same parameters as the insert but to faxConfigOutboundUpdate.
        /// </summary>
        public void FaxConfigOutboundUpdate(FaxConfigOutbound faxConfigOutbound)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("faxConfigOutboundUpdate", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                getFaxConfigOutboundAllSqlParameters(faxConfigOutbound, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns null when no row matches the id. When there is a match, only the first row is
        /// mapped by getFaxConfigOutboundFromSqlReaderRow.
        /// </summary>
        public FaxConfigOutbound FaxConfigOutboundGetById(Guid id)
        {
            FaxConfigOutbound faxConfigOutbound = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("FaxConfigOutboundGetById", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", System.Data.SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        faxConfigOutbound = getFaxConfigOutboundFromSqlReaderRow(reader);
                    }
                }
            }
            return faxConfigOutbound;
        }

        /// <summary>
        /// Returns one FaxConfigOutbound per row. An empty result gives an empty list, never null.
        /// </summary>
        public List<FaxConfigOutbound> FaxConfigOutboundGetAll()
        {
            List<FaxConfigOutbound> faxConfigOutbounds = new List<FaxConfigOutbound>();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("FaxConfigOutboundGetAll", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        faxConfigOutbounds.Add(getFaxConfigOutboundFromSqlReaderRow(reader));
                    }
                }
            }
            return faxConfigOutbounds;
        }

        /// <summary>
        /// Deletes by id. The affected-row count from ExecuteNonQuery is discarded, so an id with
        /// no match finishes without any signal to the caller.
        /// </summary>
        public void FaxConfigOutboundDeleteById(Guid id)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("FaxConfigOutboundDeleteById", connection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", System.Data.SqlDbType.UniqueIdentifier).Value = id;

                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
