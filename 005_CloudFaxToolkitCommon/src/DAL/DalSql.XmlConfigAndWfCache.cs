/*
 * Stores and loads typed configuration objects, and keeps local contact and product caches, in SQL
 * Server through stored procedures. Each config kind (global, domain, inbound, outbound, archiver)
 * is one XML-serialized row chosen by a ConfigType value: the Get methods read that row and
 * deserialize it, and the Insert and Update methods serialize an object into the @ConfigXml
 * parameter. The contact and product sections expose single-row, owner and full-list reads, plus a
 * sync method that inserts or updates every entry in a given list and then deletes cached rows
 * missing from it. Every public method opens and disposes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CloudFaxToolkit.Common;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        #region ConfigXml4
        /// <summary>
        /// Update the global config
        /// </summary>
        /// <param name="config"></param>
        public void ConfigUpdate(Config config)
        {
            // Serializes config through getConfigAllSqlParameters and runs ConfigXmlUpdate for the
            // Global row. A null config is sent as a database NULL, not rejected. Nothing is read
            // back, so the method cannot tell whether a row was actually changed.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlUpdate", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getConfigAllSqlParameters(config, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }

        public void ConfigDelete()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlDelete", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                cmdUpdate.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Global);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Turns the current reader row into a Config. A NULL ConfigXml column gives a
        /// default-constructed Config rather than null, so a row that exists but holds no XML reads
        /// as empty settings.
        /// </summary>
        private Config getConfigFromSqlReaderRow(SqlDataReader reader)
        {
            Config config = new Config();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                //we need to deserialize the config xml
                XmlSerializer serializer = new XmlSerializer(typeof(Config));
                // The column value is turned into a string and parsed by XmlSerializer. Malformed
                // XML or a different root element makes Deserialize throw
                // InvalidOperationException.
                config = (Config)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return config;
        }
        /// <summary>
        /// Fills the two parameters that the update procedure gets: the serialized XML (or NULL)
        /// and the fixed Global type. Both must be added on every call, since the command is built
        /// fresh each time.
        /// </summary>
        private void getConfigAllSqlParameters(Config config, SqlCommand cmd)
        {
            if (config == null)
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                // XmlSerializer writes the whole object graph, XML declaration included, into the
                // StringWriter, and that text is passed as the Xml-typed parameter value.
                StringWriter sw = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(Config));
                serializer.Serialize(sw, config);
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = sw.ToString();
            }
            cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Global);
        }
        #endregion ConfigXml4


        #region DomainXmlConfig250
        /// <summary>
        /// Returns null when ConfigXmlGet yields no row for the Domain type, and a DomainConfig
        /// (possibly default) when a row exists. Callers can use the null to decide between
        /// DomainConfigInsert and DomainConfigUpdate.
        /// </summary>
        public DomainConfig DomainConfigGet()
        {
            DomainConfig result = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Domain);
                // Only the first row is read; any extra rows the procedure returns are ignored.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    //should only ever be 1 row
                    if (reader.Read())
                    {
                        result = getDomainConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Uses ConfigXmlInsert with the same parameters as the update path, so whether a second
        /// Domain row can exist is up to the procedure. Check with DomainConfigGet first to avoid
        /// that.
        /// </summary>
        public void DomainConfigInsert(DomainConfig domainConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlInsert", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getDomainConfigAllSqlParameters(domainConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Same parameters as DomainConfigInsert, but runs ConfigXmlUpdate, which is meant for a
        /// row that already exists.
        /// </summary>
        public void DomainConfigUpdate(DomainConfig domainConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlUpdate", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getDomainConfigAllSqlParameters(domainConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes the Domain row by type alone. Afterwards DomainConfigGet returns null until an
        /// insert is done.
        /// </summary>
        public void DomainConfigDelete()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlDelete", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                cmdUpdate.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Domain);

                cmdUpdate.CommandType = CommandType.StoredProcedure;
                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Maps the reader row to a DomainConfig. A NULL column gives a new empty DomainConfig, so
        /// only a missing row reaches the caller as null.
        /// </summary>
        private DomainConfig getDomainConfigFromSqlReaderRow(SqlDataReader reader)
        {
            DomainConfig config = new DomainConfig();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                //we need to deserialize the config xml
                XmlSerializer serializer = new XmlSerializer(typeof(DomainConfig));
                config = (DomainConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return config;
        }
        private void getDomainConfigAllSqlParameters(DomainConfig domainConfig, SqlCommand cmd)
        {
            // A null domainConfig becomes DBNull, so an insert or update with null stores a row
            // whose XML column is NULL. That row later reads back as a default DomainConfig, not
            // null.
            if (domainConfig == null)
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                StringWriter sw = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(DomainConfig));
                serializer.Serialize(sw, domainConfig);
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = sw.ToString();
            }
            cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Domain);
        }
        #endregion DomainXmlConfig250


        #region InboundXmlConfig260
        /// <summary>
        /// Same read pattern as DomainConfigGet with ConfigType.Inbound: null means no row, and a
        /// row with NULL XML gives an empty InboundConfig.
        /// </summary>
        public InboundConfig InboundConfigGet()
        {
            InboundConfig result = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Inbound);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    //should only ever be 1 row
                    if (reader.Read())
                    {
                        result = getInboundConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Inserts the Inbound row through ConfigXmlInsert. It does not check for an existing row;
        /// that is left to the caller or the procedure.
        /// </summary>
        public void InboundConfigInsert(InboundConfig inboundConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlInsert", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getInboundConfigAllSqlParameters(inboundConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Updates the Inbound row in place through ConfigXmlUpdate, using the same parameter
        /// builder as the insert.
        /// </summary>
        public void InboundConfigUpdate(InboundConfig inboundConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlUpdate", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getInboundConfigAllSqlParameters(inboundConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        public void InboundConfigDelete()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlDelete", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                cmdUpdate.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Inbound);

                cmdUpdate.CommandType = CommandType.StoredProcedure;
                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deserializes the Inbound row's XML column with an InboundConfig serializer. XML written
        /// for another config type fails here because the root element does not match.
        /// </summary>
        private InboundConfig getInboundConfigFromSqlReaderRow(SqlDataReader reader)
        {
            InboundConfig config = new InboundConfig();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                //we need to deserialize the config xml
                XmlSerializer serializer = new XmlSerializer(typeof(InboundConfig));
                config = (InboundConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return config;
        }
        /// <summary>
        /// Serializes inboundConfig (or sends NULL) and tags the parameters with the Inbound type.
        /// </summary>
        private void getInboundConfigAllSqlParameters(InboundConfig inboundConfig, SqlCommand cmd)
        {
            if (inboundConfig == null)
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                StringWriter sw = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(InboundConfig));
                serializer.Serialize(sw, inboundConfig);
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = sw.ToString();
            }
            cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Inbound);
        }

        #endregion InboundXmlConfig260

        #region OutboundXmlConfig270
        /// <summary>
        /// Reads the Outbound row. It returns null when no row exists and a default OutboundConfig
        /// when the XML column is NULL.
        /// </summary>
        public OutboundConfig OutboundConfigGet()
        {
            OutboundConfig result = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Outbound);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    //should only ever be 1 row
                    if (reader.Read())
                    {
                        result = getOutboundConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Adds the Outbound row via ConfigXmlInsert, with parameters from
        /// getOutboundConfigAllSqlParameters.
        /// </summary>
        public void OutboundConfigInsert(OutboundConfig outboundConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlInsert", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getOutboundConfigAllSqlParameters(outboundConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Overwrites the Outbound row via ConfigXmlUpdate. Passing null stores NULL XML instead of
        /// throwing.
        /// </summary>
        public void OutboundConfigUpdate(OutboundConfig outboundConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlUpdate", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getOutboundConfigAllSqlParameters(outboundConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes the Outbound row, selected only by its type value.
        /// </summary>
        public void OutboundConfigDelete()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlDelete", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                cmdUpdate.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Outbound);

                cmdUpdate.CommandType = CommandType.StoredProcedure;
                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Builds an OutboundConfig from the current row, falling back to a new instance when the
        /// XML column is NULL.
        /// </summary>
        private OutboundConfig getOutboundConfigFromSqlReaderRow(SqlDataReader reader)
        {
            OutboundConfig config = new OutboundConfig();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                //we need to deserialize the config xml
                XmlSerializer serializer = new XmlSerializer(typeof(OutboundConfig));
                config = (OutboundConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return config;
        }
        private void getOutboundConfigAllSqlParameters(OutboundConfig outboundConfig, SqlCommand cmd)
        {
            if (outboundConfig == null)
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                StringWriter sw = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(OutboundConfig));
                serializer.Serialize(sw, outboundConfig);
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = sw.ToString();
            }
            cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Outbound);
        }
        #endregion OutboundXmlConfig270

        #region ArchiverXmlConfig270
        /// <summary>
        /// Reads the Archiver row in the same way as the other config getters: null for no row, a
        /// default object for NULL XML.
        /// </summary>
        public ArchiverConfig ArchiverConfigGet()
        {
            ArchiverConfig result = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ConfigXmlGet", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Archiver);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    //should only ever be 1 row
                    if (reader.Read())
                    {
                        result = getArchiverConfigFromSqlReaderRow(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Inserts the Archiver row. The argument is an ArchiverConfig and is serialized as one
        /// through getArchiverConfigAllSqlParameters.
        /// </summary>
        public void ArchiverConfigInsert(ArchiverConfig outboundConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlInsert", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getArchiverConfigAllSqlParameters(outboundConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Updates the Archiver row through ConfigXmlUpdate, with parameters built as in the
        /// insert.
        /// </summary>
        public void ArchiverConfigUpdate(ArchiverConfig outboundConfig)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlUpdate", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                getArchiverConfigAllSqlParameters(outboundConfig, cmdUpdate);

                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes the Archiver row by type; later ArchiverConfigGet calls return null.
        /// </summary>
        public void ArchiverConfigDelete()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmdUpdate = new SqlCommand("ConfigXmlDelete", conn);
                cmdUpdate.CommandType = CommandType.StoredProcedure;

                //Parameters
                cmdUpdate.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Archiver);

                cmdUpdate.CommandType = CommandType.StoredProcedure;
                cmdUpdate.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deserializes the Archiver row with an ArchiverConfig serializer, or returns a new
        /// ArchiverConfig when the column is NULL.
        /// </summary>
        private ArchiverConfig getArchiverConfigFromSqlReaderRow(SqlDataReader reader)
        {
            ArchiverConfig config = new ArchiverConfig();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                //we need to deserialize the config xml
                XmlSerializer serializer = new XmlSerializer(typeof(ArchiverConfig));
                config = (ArchiverConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }

            return config;
        }
        private void getArchiverConfigAllSqlParameters(ArchiverConfig outboundConfig, SqlCommand cmd)
        {
            if (outboundConfig == null)
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                StringWriter sw = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(ArchiverConfig));
                serializer.Serialize(sw, outboundConfig);
                cmd.Parameters.Add("@ConfigXml", SqlDbType.Xml).Value = sw.ToString();
            }
            cmd.Parameters.Add("@ConfigType", SqlDbType.Int).Value = ((int)ConfigType.Archiver);
        }
        #endregion ArchiverXmlConfig270

        #region ContactCache290
        /// <summary>
        /// Makes the contact cache match the given list: each contact is inserted or updated, then
        /// cached contacts whose Id is not in the list are deleted. Example: list {A, B}, cache {B,
        /// C} gives an insert of A, an update of B, then ContactGetAll returns {A, B, C} and C is
        /// deleted. An empty list deletes every cached contact, and a null list throws at the first
        /// foreach. The writes run without a transaction, so an exception partway leaves the
        /// earlier changes in place.
        /// </summary>
        public void ContactCacheUpdate(List<Contact> contacts)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();

                // If the list holds the same Id twice, the first copy is inserted and the second
                // finds it and updates it, so the last copy wins.
                foreach (Contact contact in contacts)
                {
                    //if the entry doesn't exist, add it
                    if (ContactGetById(contact.Id) == null)
                    {
                        // ContactGetById opens its own connection for each check, separate from
                        // conn, so each contact costs two round trips.
                        SqlCommand cmdUpdate = new SqlCommand("ContactCacheInsert", conn);
                        cmdUpdate.CommandType = CommandType.StoredProcedure;
                        //Parameters
                        getContactAllSqlParameters(contact, cmdUpdate);

                        cmdUpdate.ExecuteNonQuery();
                    }
                    else //if it does, update it
                    {
                        SqlCommand cmdUpdate = new SqlCommand("ContactCacheUpdate", conn);
                        cmdUpdate.CommandType = CommandType.StoredProcedure;
                        //Parameters
                        getContactAllSqlParameters(contact, cmdUpdate);

                        cmdUpdate.ExecuteNonQuery();
                    }
                }

                //now if there are entries in the local cache that aren't in the
                //list, remove them
                List<Contact> cachedContacts = ContactGetAll();
                // The nested loop compares every cached contact with every listed one, so the work
                // grows with cache size times list size.
                foreach (Contact localContact in cachedContacts)
                {
                    bool exists = false;
                    foreach (Contact contact in contacts)
                    {
                        if (localContact.Id == contact.Id)
                        {
                            exists = true;
                            break;
                        }
                    }
                    //if it doesn't exist in the list, remove it from the local cache
                    if (!exists)
                    {
                        // Deletes by Id only, on the shared connection, once for each cached
                        // contact missing from the list.
                        SqlCommand cmdUpdate = new SqlCommand("ContactCacheDeleteById", conn);
                        cmdUpdate.CommandType = CommandType.StoredProcedure;
                        //Parameters
                        cmdUpdate.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = localContact.Id;
                        cmdUpdate.ExecuteNonQuery();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the mapped contact for the first row of ContactGetById, or null when no row
        /// matches. ContactCacheUpdate relies on that null to choose between insert and update.
        /// </summary>
        public Contact ContactGetById(Guid id)
        {
            Contact result = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ContactGetById", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    //should only ever be 1 row
                    if (reader.Read())
                    {
                        result = getContactFromSqlReaderRow(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns every contact row the procedure gives for the owner and visibility, as an empty
        /// list when none match. Never null.
        /// </summary>
        public List<Contact> ContactGetByOwner(ContactVisibility contactVisibility, Guid ownerId)
        {
            List<Contact> result = new List<Contact>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ContactGetByOwner", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@OwnerId", SqlDbType.UniqueIdentifier).Value = ownerId;
                // The enum value is passed as the value of an Int parameter and sent to the
                // procedure as its number.
                cmd.Parameters.Add("@ContactVisibility", SqlDbType.Int).Value = contactVisibility;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(getContactFromSqlReaderRow(reader));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Loads the whole contact cache into memory. ContactCacheUpdate uses it after its upserts,
        /// so the result already includes contacts just inserted.
        /// </summary>
        public List<Contact> ContactGetAll()
        {
            List<Contact> result = new List<Contact>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ContactGetAll", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(getContactFromSqlReaderRow(reader));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies each column into a new Contact, skipping NULL columns. Skipped fields keep the
        /// Contact's defaults, for example Guid.Empty for a NULL Id or OwnerId.
        /// </summary>
        private Contact getContactFromSqlReaderRow(SqlDataReader reader)
        {
            Contact contact = new Contact();

            if (reader["Id"] != DBNull.Value)
                contact.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Title"] != DBNull.Value)
                contact.Title = reader["Title"].ToString();

            if (reader["FirstName"] != DBNull.Value)
                contact.FirstName = reader["FirstName"].ToString();

            if (reader["LastName"] != DBNull.Value)
                contact.LastName = reader["LastName"].ToString();

            if (reader["CompanyName"] != DBNull.Value)
                contact.CompanyName = reader["CompanyName"].ToString();

            if (reader["Email"] != DBNull.Value)
                contact.Email = reader["Email"].ToString();

            if (reader["FaxNumber"] != DBNull.Value)
                contact.FaxNumber = reader["FaxNumber"].ToString();

            if (reader["MobileNumber"] != DBNull.Value)
                contact.MobileNumber = reader["MobileNumber"].ToString();

            if (reader["PhoneNumber"] != DBNull.Value)
                contact.PhoneNumber = reader["PhoneNumber"].ToString();

            // This is an unboxing cast: the column must come back boxed as the enum's underlying
            // type, or the cast throws InvalidCastException.
            if (reader["Type"] != DBNull.Value)
                contact.Type = (ContactVisibility)reader["Type"];

            if (reader["OwnerId"] != DBNull.Value)
                contact.OwnerId = Guid.Parse(reader["OwnerId"].ToString());

            if (reader["OwnerDisplayName"] != DBNull.Value)
                contact.OwnerDisplayName = reader["OwnerDisplayName"].ToString();

            return contact;
        }
        /// <summary>
        /// Adds every column parameter for the insert and update procedures. Null strings become
        /// DBNull so the procedures store SQL NULL. Id, Type and OwnerId are value types and are
        /// always sent, Guid.Empty included.
        /// </summary>
        private void getContactAllSqlParameters(Contact contact, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = contact.Id;
            cmd.Parameters.Add("@Title", SqlDbType.VarChar, 255).Value = (object)contact.Title ?? DBNull.Value;
            cmd.Parameters.Add("@FirstName", SqlDbType.VarChar, 255).Value = (object)contact.FirstName ?? DBNull.Value;
            cmd.Parameters.Add("@LastName", SqlDbType.VarChar, 255).Value = (object)contact.LastName ?? DBNull.Value;
            cmd.Parameters.Add("@CompanyName", SqlDbType.VarChar, 255).Value = (object)contact.CompanyName ?? DBNull.Value;
            cmd.Parameters.Add("@Email", SqlDbType.VarChar, 255).Value = (object)contact.Email ?? DBNull.Value;
            cmd.Parameters.Add("@FaxNumber", SqlDbType.VarChar, 255).Value = (object)contact.FaxNumber ?? DBNull.Value;
            cmd.Parameters.Add("@MobileNumber", SqlDbType.VarChar, 255).Value = (object)contact.MobileNumber ?? DBNull.Value;
            cmd.Parameters.Add("@PhoneNumber", SqlDbType.VarChar, 255).Value = (object)contact.PhoneNumber ?? DBNull.Value;
            // The visibility enum is sent as its integer value, matching how
            // getContactFromSqlReaderRow casts it back.
            cmd.Parameters.Add("@Type", SqlDbType.Int).Value = (int)contact.Type;
            cmd.Parameters.Add("@OwnerId", SqlDbType.UniqueIdentifier).Value = contact.OwnerId;
            cmd.Parameters.Add("@OwnerDisplayName", SqlDbType.VarChar, 255).Value = (object)contact.OwnerDisplayName ?? DBNull.Value;

        }

        #endregion ContactCache290

        #region ProdcutCache290
        /// <summary>
        /// Returns the first product row for the Id, or null when none exists. ProductCacheUpdate
        /// uses this to pick insert or update.
        /// </summary>
        public Product ProductGetById(Guid id)
        {
            Product result = null;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ProductGetById", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    //should only ever be 1 row
                    if (reader.Read())
                    {
                        result = getProductFromSqlReaderRow(reader);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Reads the whole product cache. It returns an empty list when the table has no rows, so
        /// callers need no null check.
        /// </summary>
        public List<Product> ProductGetAll()
        {
            List<Product> result = new List<Product>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("ProductGetAll", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(getProductFromSqlReaderRow(reader));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Syncs the product cache with the given list in the same two passes as
        /// ContactCacheUpdate: upsert each product, then delete cached ones whose Id is absent.
        /// Example: list {P1}, cache {P1, P2} gives an update of P1 and a delete of P2. An empty
        /// list clears the cache, a null list throws, and there is no transaction around the
        /// writes.
        /// </summary>
        public void ProductCacheUpdate(List<Product> products)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();

                // Each ProductGetById call uses its own connection, so the existence check sees
                // rows already written on conn in earlier passes of this loop.
                foreach (Product product in products)
                {
                    //if the entry doesn't exist, add it
                    if (ProductGetById(product.Id) == null)
                    {
                        SqlCommand cmdUpdate = new SqlCommand("ProductCacheInsert", conn);
                        cmdUpdate.CommandType = CommandType.StoredProcedure;
                        //Parameters
                        getProductAllSqlParameters(product, cmdUpdate);

                        cmdUpdate.ExecuteNonQuery();
                    }
                    else //if it does, update it
                    {
                        SqlCommand cmdUpdate = new SqlCommand("ProductCacheUpdate", conn);
                        cmdUpdate.CommandType = CommandType.StoredProcedure;
                        //Parameters
                        getProductAllSqlParameters(product, cmdUpdate);

                        cmdUpdate.ExecuteNonQuery();
                    }
                }

                //now if there are entries in the local cache that aren't in the
                //list, remove them
                List<Product> localProducts = ProductGetAll();
                // Reloads the full cache after the upserts, so newly inserted products are found
                // in the list and kept.
                foreach (Product localProduct in localProducts)
                {
                    bool exists = false;
                    foreach (Product product in products)
                    {
                        if (localProduct.Id == product.Id)
                        {
                            exists = true;
                            break;
                        }
                    }
                    //if it doesn't exist in the list, remove it from the local cache
                    if (!exists)
                    {
                        SqlCommand cmdUpdate = new SqlCommand("ProductCacheDeleteById", conn);
                        cmdUpdate.CommandType = CommandType.StoredProcedure;
                        //Parameters
                        cmdUpdate.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = localProduct.Id;
                        cmdUpdate.ExecuteNonQuery();
                    }
                }
            }
        }

        public List<Product> ProductGetByFilter(WfProductConfigMapField field, string value, string comparisonOperator = "=")
        {
            List<Product> result = new List<Product>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();

                //only known comparison operators may be placed into the statement
                string[] allowedOperators = { "=", "<>", "!=", "<", ">", "<=", ">=", "LIKE", "NOT LIKE" };
                // The operator is checked trimmed and upper-cased against the allowed list, but
                // the text written into the query is comparisonOperator itself. For example, "
                // like " passes the check and is concatenated as-is, "==" fails and becomes "=",
                // and null becomes "=".
                if (comparisonOperator == null || Array.IndexOf(allowedOperators, comparisonOperator.Trim().ToUpperInvariant()) < 0)
                    comparisonOperator = "=";

                // Example: field Name with "LIKE" gives "... FROM ProductCache WHERE Name LIKE
                // @Value". The selected columns must match what getProductFromSqlReaderRow reads.
                string cmd = "SELECT   Id   ,Name  ,InboundNumber   ,InboundCSID   ,OutboundANI   ,OutboundCSID   ,FaxHeader   ,DefaultCoverPageId   ,Detail FROM ProductCache WHERE " + field + " " + comparisonOperator + " @Value ";
                SqlCommand sc = new SqlCommand(cmd, conn);
                sc.CommandType = CommandType.Text;
                //Parameters
                sc.Parameters.Add(new SqlParameter("@Value", (value == null ? (object)DBNull.Value : value)));
                //execute and deserialize the SqlRecord
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    // All rows are collected; no match gives an empty list, not null.
                    while (reader.Read())
                    {
                        result.Add(getProductFromSqlReaderRow(reader));
                    }
                }
            }
            return result;
        }
        #endregion ProductCache
    }
}
