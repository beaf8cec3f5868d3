/*
 * Reads configuration, login, fax line, contact and cover page rows from a SQL Server database and
 * inserts outbound fax records, all over plain ADO.NET. Each public method opens its own
 * SqlConnection from the single connectionString field, runs one parameterized text command, and
 * maps rows through a private get...FromSqlReaderRow helper, so no connection or reader stays open
 * after a call returns. The constructor rewrites connectionString by passing the password through
 * Jumble, and IsUp may rewrite it once more. Every later call uses whatever value the field holds
 * at that moment. Single-row lookups return null when nothing matches, and list lookups return an
 * empty list. OutboundFaxCreate pairs a fixed INSERT text with getOutboundFaxCreateSqlParameters,
 * which binds the values by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CloudFaxToolkit.SDK.Models;

using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.IO;

using CloudFaxToolkit.WebApi.Common;
using CloudFaxToolkit.WebApi.Controllers;
using System.Net.Mime;

using System.Web.Configuration;
using System.Web.Hosting;
using SELVILOR.SDK.Common;

namespace CloudFaxToolkit.WebApi.DAL
{
    // 2025.2050.1 added DalCftSqlDb
    public class DalCftSqlDb : IDal
    {
        /// <summary>
        /// Shared by every method. The constructor writes it and IsUp may overwrite it. Each method
        /// reads it fresh when it builds its SqlConnection, so a change made by IsUp applies to
        /// every call after it.
        /// </summary>
        string connectionString;

        /// <summary>
        /// Stores the given string, then tries to replace its password with the result of Jumble.
        /// If SqlConnectionStringBuilder rejects the string or Jumble throws, the empty catch keeps
        /// the string exactly as passed in, so construction does not fail on a malformed connection
        /// string.
        /// </summary>
        public DalCftSqlDb(string connectionString, bool isArchive = false)
        {
            this.connectionString = connectionString;

            try
            {
                // 2026.3031.1  enables bypass the issue with the db server domain and the password version between environments
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(this.connectionString);
                // The builder parses the string into keywords, so only the Password value changes.
                // Reading ConnectionString back on the next line rebuilds the full string with the
                // new password and every other keyword kept.
                csb.Password = csb.Password.Jumble();
                this.connectionString = csb.ConnectionString;

            }
            catch { }//2025.2050.11 
        }

        //2025.6051.1
        //check Database
        public bool IsUp()
        {
            // Starts true, and only the ConfigGet step below can turn it false. A failed
            // connection test on its own does not change the result.
            var result = true;
            // TestConnection returns null on success, so a non-null value means the first open
            // failed and the password retry runs. On that path the password has gone through
            // Jumble once in the constructor and goes through it once more here.
            if (TestConnection(this.connectionString) != null)
            {
                // 2026.3031.1  enables bypass the issue with the db server domain and the password version between environments
                
                string tmpConnStr = this.connectionString;

                try
                {
                    // The warning is logged before the builder is created, so it is written even
                    // if parsing the connection string then throws.
                    LogController.LogWarning("DalController", "First Connection attempt failed. Decrypting password and trying again.",
                         LogSeverity.Warning, LogVerbocity.Quiet);
                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(this.connectionString);
                    // Applies Jumble to the password currently stored, which is already the
                    // constructor's output. The result is written straight into the field so that
                    // the TestConnection call below uses it.
                    csb.Password = csb.Password.Jumble();
                    this.connectionString = csb.ConnectionString;
                    // On a second failure the field goes back to the value saved in tmpConnStr. On
                    // success the changed string stays in the field, and every later method
                    // connects with it.
                    if (TestConnection(this.connectionString) != null)
                    {
                        // If it still fails, restore the original connection string
                        this.connectionString = tmpConnStr;
                    }
                }
                catch
                {
                    // An exception from the builder or from Jumble also restores the saved string,
                    // so the field never keeps a partly applied change.
                    this.connectionString = tmpConnStr;
                }
            }
            try
            {
                // Runs a real query against ConfigXml whether or not either connection test
                // passed. A missing Global row makes ConfigGet return null without throwing, and
                // the database still counts as up. A failed open, a missing table, or XML that
                // will not deserialize throws, and the result becomes false.
                ConfigGet();//2025.6051.10
            }
            catch (Exception ex)
            {//2025.6054.1
                result = false;
                // Only the exception message is logged and the error is not rethrown, so callers
                // see nothing but the false return.
                LogController.LogError("DalController", "Dal check failed: " + ex.Message,
                LogSeverity.Error, LogVerbocity.Silent);
            }

           
            return result;
        }//bool IsUp()
        /// <summary>
        /// Reports connection problems as a returned Exception instead of throwing one. Null means
        /// the connection opened. Anything else is either the exception thrown by Open or a new one
        /// that names the unexpected state. The using block disposes the connection on every path,
        /// including the early returns inside try.
        /// </summary>
        public Exception TestConnection(string connStr)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                try
                {
                    conn.Open();
                    // Covers the case where Open returns without throwing but the state is
                    // something other than Open. That state is turned into an exception value
                    // whose message includes it.
                    if (conn.State == ConnectionState.Open)
                    {
                        return null;
                    }
                    else
                    {
                        return new Exception("Could not open database connection.  Connection state is: " + conn.State.ToString());
                    }
                }
                catch (Exception ex) { return ex; }
                
            }
        }//public Exception TestConnection(string connStr)

        // 2025.2050.1
        public Config ConfigGet()
        {
            // Stays null when no ConfigXml row has ConfigType Global. A row that exists but has
            // NULL XML gives a default Config instead, so callers can tell the two cases apart.
            Config config = null;
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                // Unlike TestConnection, nothing here is caught. Open, query and deserialization
                // exceptions all reach the caller, and IsUp relies on that to report the database
                // as down.
                conn.Open();

                string sql = "SELECT ConfigType , ConfigXml FROM ConfigXml WHERE ConfigType = @ConfigType ";

                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                // The enum value is bound as an Int, so the row is chosen by its numeric
                // ConfigType. The same table also holds the PrintDriver row that
                // PrintDriverConfigGet reads.
                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.Global;

                
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read. If several rows share the type, the query has no
                    // ORDER BY, so which one is used is not fixed.
                    if (reader.Read())
                    {
                        // OK Read row and map to object
                        config = getConfigFromSqlReaderRow(reader);
                        
                    }//if (reader.Read())

                }//using (SqlDataReader reader = cmd.ExecuteReader())

            }//using (SqlConnection conn = new SqlConnection(this.connectionString))


            return config;
        }//public Config ConfigGet()

        //2025.3030.2
        private Config getConfigFromSqlReaderRow(SqlDataReader reader)
        {
            // returns a Config object, from the config table row
            Config config = new Config();

            // A NULL ConfigXml yields a default-constructed Config rather than null, so ConfigGet
            // returns null only when no row exists at all.
            if (reader["ConfigXml"] != DBNull.Value)
            {
                //2025.8053.1 Json -> XML
                //Json would be better but so far it hasn't been as reliable
                //and standardizable, so here we are back to XML
                XmlSerializer mySerializer = new XmlSerializer(typeof(Config));
                // XmlSerializer needs the stored root element to match the serialized name of
                // Config. Text that does not match, or XML that is malformed, throws
                // InvalidOperationException, which propagates out through ConfigGet.
                config = (Config)mySerializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }
            return config;
        }//private Config getConfigFromSqlReaderRow(SqlDataReader reader)


        //2025.8053.1
        public OutboundFaxParameters PrintDriverConfigGet()
        {
            // Null is returned when there is no PrintDriver row. A row with NULL ConfigXml still
            // produces parameters, built from a default PrintDriverConfig.
            OutboundFaxParameters outboundFaxParameters = null;
            PrintDriverConfig cnfg = null;

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                string sql = "SELECT ConfigType , ConfigXml FROM ConfigXml WHERE ConfigType = @ConfigType ";

                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ConfigType", System.Data.SqlDbType.Int).Value = ConfigType.PrintDriver;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // OK Read row and map to object
                        cnfg = getPrinterDriverConfigFromSqlReaderRow(reader);

                    }//if (reader.Read())


                }//using (SqlDataReader reader = cmd.ExecuteReader())

            }//using (SqlConnection conn = new SqlConnection(this.connectionString))

            // Only four values are copied from the stored printer driver settings. AttachmentPath
            // must be non-null, or reading FullPath throws NullReferenceException; by then the
            // connection has already been closed.
            if (cnfg != null)
            { //convert to OutboundFaxParameters

                outboundFaxParameters = new OutboundFaxParameters();
                outboundFaxParameters.IsEnabled = cnfg.IsEnabled;
                // WorkerNode is left null, so getOutboundFaxCreateSqlParameters writes NULL into
                // CreationNode for faxes created with these parameters, unless a caller sets it
                // first.
                outboundFaxParameters.WorkerNode = null;
                outboundFaxParameters.AttachmentDirPath = cnfg.AttachmentPath.FullPath;
                // GetResults from the stored config becomes the GetResult bit on each fax inserted
                // with these parameters.
                outboundFaxParameters.GetResults = cnfg.GetResults;
            }



            return outboundFaxParameters;
        }//public OutboundFaxParameters PrintDriverConfigGet()

        //2025.8053.1
        private PrintDriverConfig getPrinterDriverConfigFromSqlReaderRow(SqlDataReader reader)
        {
            // returns a PrintDriverConfig object, from the config table row
            PrintDriverConfig config = new PrintDriverConfig();

            if (reader["ConfigXml"] != DBNull.Value)
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(PrintDriverConfig));
                // Follows the same NULL rule as the Config mapping: a NULL column gives a new
                // default instance rather than null, and malformed XML throws out of
                // PrintDriverConfigGet.
                config = (PrintDriverConfig)mySerializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
            }
            return config;
        }//private PrintDriverConfig getPrinterDriverConfigFromSqlReaderRow(SqlDataReader reader)


        //2025.8053.1
        public CftLogin CftLoginGetBySid(string sid)
        {
            // Null when no CftLogin row has this Sid. Otherwise the first row returned is mapped,
            // and with duplicates the order is not fixed.
            CftLogin fni = null;

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                string sql = "SELECT " +
                                "[Id] " +
                                ",[UserId] " +
                                ",[LastName] " +
                                ",[FirstName] " +
                                ",[Email] " +
                                ",[Upn] " +
                                ",[Sid] " +
                                ",[CloudNameId] " +
                                ",[IsCreatedFromSync] " +
                                ",[CreatedUtc] " +
                                ",[CreatedBy] " +
                                ",[LastUpdatedUtc] " +
                                ",[LastUpdatedBy] " +
                                ",[ADSyncKey] " +
                            "FROM [CftLogin] " +
                            "WHERE Sid = @Sid ";

                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                // A null sid leaves the parameter Value null, which SqlClient treats as not
                // supplied, so the command fails when it runs. A DBNull value would instead match
                // no rows, because equality with NULL is never true.
                cmd.Parameters.Add("@Sid", System.Data.SqlDbType.VarChar, 50).Value = sid;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // getCftLoginFromSqlReaderRow runs while this reader is still open. Through
                    // CloudLoginGetByAdSyncKey it opens a second connection for the LoginInfoCache
                    // lookup, so each login found holds two connections at once.
                    if (reader.Read())
                    {
                        // OK Read row and map to object
                        fni = getCftLoginFromSqlReaderRow(reader);

                    }

                }
            }

            return fni;
        }//public CftLogin CftLoginGetBySid(string sid)

        //2025.8053.1
        private CftLogin getCftLoginFromSqlReaderRow(SqlDataReader reader)
        {
            // returns a CftLogin object, from the login table row
            CftLogin unit = new CftLogin();
            // Id is parsed without a DBNull check. A NULL Id does not yield Guid text, so
            // Guid.Parse throws FormatException and the whole lookup fails. A uniqueidentifier
            // value's ToString gives the hyphenated form that Guid.Parse accepts.
            unit.Id = Guid.Parse(reader["Id"].ToString());
            // Nullable text columns are copied only when present. A NULL leaves the property at
            // whatever default CftLogin gives it.
            if (reader["UserId"] != DBNull.Value)
                unit.UserId = reader["UserId"].ToString();

            if (reader["LastName"] != DBNull.Value)
                unit.LastName = reader["LastName"].ToString();

            if (reader["FirstName"] != DBNull.Value)
                unit.FirstName = reader["FirstName"].ToString();

            if (reader["Email"] != DBNull.Value)
                unit.Email = reader["Email"].ToString();

            if (reader["Upn"] != DBNull.Value)
                unit.Upn = reader["Upn"].ToString();

            if (reader["Sid"] != DBNull.Value)
                unit.Sid = reader["Sid"].ToString();

            if (reader["CloudNameId"] != DBNull.Value)
                unit.CloudNameId = reader["CloudNameId"].ToString();

            if (reader["CreatedBy"] != DBNull.Value)
                unit.CreatedBy = reader["CreatedBy"].ToString();

            if (reader["LastUpdatedBy"] != DBNull.Value)
                unit.LastUpdatedBy = reader["LastUpdatedBy"].ToString();

            // The DateTime cast unboxes the value directly, so the column must hold a
            // datetime-family value; any other stored type throws InvalidCastException.
            if (reader["CreatedUtc"] != DBNull.Value)
                unit.CreatedUtc = (DateTime)reader["CreatedUtc"];

            if (reader["LastUpdatedUtc"] != DBNull.Value)
                unit.LastUpdatedUtc = (DateTime)reader["LastUpdatedUtc"];

            // IsCreatedFromSync has no DBNull check, so the column must be a non-null bit. A NULL
            // throws InvalidCastException and aborts CftLoginGetBySid.
            unit.IsCreatedFromSync = (bool)reader["IsCreatedFromSync"];

            try
            {
                // The row is read as AdSyncKey while the SELECT names ADSyncKey; SqlDataReader's
                // name lookup falls back to a case-insensitive match, so both spellings reach the
                // same column. A failure in the nested lookup, such as an open or query error, is
                // swallowed and LoginInfo keeps its default, so the login is still returned. When
                // no cache row matches, LoginInfo is set to null.
                unit.LoginInfo = CloudLoginGetByAdSyncKey(reader["AdSyncKey"].ToString());
            }
            catch { }//2025.8054.1

            return unit;
        }//private CftLogin getCftLoginFromSqlReaderRow(SqlDataReader reader)

        //2025.8053.2 7/28/25 
        //this now uses the table that has been added in sync
        //includes emr type info
        public CloudLogin CloudLoginGetByNameId(string nameId)
        {
            // Null when no LoginInfoCache row has this NameId. With duplicates, the first row
            // returned wins, in no fixed order.
            CloudLogin cllgn = null;
            // this is used for user browser API auth

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                string sql = "SELECT " +
                                "    Id " +
                                "    ,PrimaryAccountId " +
                                "    ,DefaultProductId " +
                                "    ,NameId " +
                                "    ,UserName " +
                                "    ,IdentityName " +
                                "    ,Acls " +
                                "    ,EmrUserId " +
                                "    ,EmrGroupId " +
                                "    ,DefaultCoverPageId " +
                                "    ,ContactEmail " +
                               "FROM LoginInfoCache " +
                               "WHERE NameId = @NameId ";

                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                // NameId is bound as VarChar(255), wider than the VarChar(50) used for the
                // ADSyncKey lookup below.
                cmd.Parameters.Add("@NameId", System.Data.SqlDbType.VarChar, 255).Value = nameId;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // OK Read row and map to object
                        cllgn = getCloudLoginFromSqlReaderRow(reader);

                    }

                }//using (SqlDataReader reader = cmd.ExecuteReader())

            }//using (SqlConnection conn = new SqlConnection(this.connectionString))

            return cllgn;
        }//public CloudLogin CloudLoginGetByNameId(string nameId)

        //2025.8054.3
        public CloudLogin CloudLoginGetByAdSyncKey(string ADSyncKey)
        {
            // Uses the same projection and mapping as CloudLoginGetByNameId and differs only in
            // the WHERE column. getCftLoginFromSqlReaderRow calls it to fill LoginInfo, so a null
            // result here becomes a null LoginInfo there.
            CloudLogin cllgn = null;
            // this is used for user browser API auth

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                string sql = "SELECT " +
                                "    Id " +
                                "    ,PrimaryAccountId " +
                                "    ,DefaultProductId " +
                                "    ,NameId " +
                                "    ,UserName " +
                                "    ,IdentityName " +
                                "    ,Acls " +
                                "    ,EmrUserId " +
                                "    ,EmrGroupId " +
                                "    ,DefaultCoverPageId " +
                                "    ,ContactEmail " +
                               "FROM LoginInfoCache " +
                               "WHERE ADSyncKey = @ADSyncKey ";

                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                // Bound as VarChar(50), the same size used for Sid in CftLoginGetBySid.
                cmd.Parameters.Add("@ADSyncKey", System.Data.SqlDbType.VarChar, 50).Value = ADSyncKey;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // OK Read row and map to object
                        cllgn = getCloudLoginFromSqlReaderRow(reader);

                    }

                }//using (SqlDataReader reader = cmd.ExecuteReader())

            }//using (SqlConnection conn = new SqlConnection(this.connectionString))

            return cllgn;
        }//public CloudLogin CloudLoginGetByAdSyncKey(string ADSyncKey)



        //2025.8053.2  7/28/2025
        private CloudLogin getCloudLoginFromSqlReaderRow(SqlDataReader reader)
        {
            // returns a CloudLogin object, from the login info cache row
            CloudLogin unit = new CloudLogin();

            // Unlike the CftLogin mapping, every column here is checked for DBNull, so a row full
            // of NULLs maps to defaults instead of throwing. The Guid columns still throw
            // FormatException if their text is not a Guid.
            if (reader["Id"] != DBNull.Value)
                unit.Id = Guid.Parse(reader["Id"].ToString());


            if (reader["PrimaryAccountId"] != DBNull.Value)
                unit.PrimaryAccountId = Guid.Parse(reader["PrimaryAccountId"].ToString());


            if (reader["DefaultProductId"] != DBNull.Value)
                unit.DefaultProductId = Guid.Parse(reader["DefaultProductId"].ToString());


            if (reader["NameId"] != DBNull.Value)
                unit.NameId = reader["NameId"].ToString();


            if (reader["UserName"] != DBNull.Value)
                unit.UserName = reader["UserName"].ToString();


            if (reader["IdentityName"] != DBNull.Value)
                unit.IdentityName = reader["IdentityName"].ToString();


            if (reader["Acls"] != DBNull.Value)
            {
                //2025.8053.1 replaces LoginAcl with CloudLoginAcl for name collision
                XmlSerializer mySerializer = new XmlSerializer(typeof(List<CloudLoginAcl>));
                // The case-sensitive Replace rewrites every LoginACL in the stored text to
                // CloudLoginAcl. Under XmlSerializer's default naming, a root named
                // ArrayOfLoginACL with LoginACL items becomes ArrayOfCloudLoginAcl with
                // CloudLoginAcl items, which List<CloudLoginAcl> can read. Text spelled LoginAcl
                // is left unchanged, and the replacement also changes matching text inside values,
                // not only element names.
                unit.AclList = (List<CloudLoginAcl>)mySerializer.Deserialize(new StringReader(reader["Acls"].ToString().Replace("LoginACL", "CloudLoginAcl")));
            }

            // these next three are new

            if (reader["EmrUserId"] != DBNull.Value)
                unit.EMRUserId = reader["EmrUserId"].ToString();


            if (reader["EmrGroupId"] != DBNull.Value)
                unit.EMRGroupId = reader["EmrGroupId"].ToString();


            if (reader["DefaultCoverPageId"] != DBNull.Value)
                unit.DefaultCoverPageId = Guid.Parse(reader["DefaultCoverPageId"].ToString());


            return unit;
        }//CloudLogin getCloudLoginFromSqlReaderRow(SqlDataReader reader)


        //2025.8053.3 7/30/25
        public FaxLine FaxLineGetById(Guid id)
        {
            // Reads one FaxLine by Id from ProductCache. Returns null when the Id is absent, and
            // the first row returned if several match.
            FaxLine fni = null;

            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                string sql = "SELECT " +

                    " Id " +
                    ",Name " +
                    ",InboundNumber" +
                    ",InboundCSID " +
                    ",OutboundANI " +
                    ",OutboundCSID " +
                    ",FaxHeader  " +
                    ",DefaultCoverPageId " +
                    ",Detail " +
                "FROM ProductCache " +
                "WHERE Id = @Id ";

                // In the SELECT above, InboundNumber has no trailing space, but the next fragment
                // starts with a comma, so the joined text still parses. A column added after it
                // needs its own leading comma.
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@Id", System.Data.SqlDbType.UniqueIdentifier).Value = id;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // OK Read row and map to object
                        fni = getFaxLineFromSqlReaderRow(reader);

                    }

                }
            }

            return fni;
        }//public FaxLine FaxLineGetById(Guid id)

        //2025.8053.3
        private FaxLine getFaxLineFromSqlReaderRow(SqlDataReader reader)
        {
            // returns a FaxLine object, from the product cache row
            FaxLine unit = new FaxLine();
            // Every column is optional here, so a ProductCache row with NULLs maps to a FaxLine
            // with default values. Only Guid.Parse on non-Guid text can throw.
            if (reader["Id"] != DBNull.Value)
                unit.Id = Guid.Parse(reader["Id"].ToString());

            if (reader["Name"] != DBNull.Value)
                unit.Name = reader["Name"].ToString();

            if (reader["InboundNumber"] != DBNull.Value)
                unit.InboundNumber = reader["InboundNumber"].ToString();

            if (reader["InboundCSID"] != DBNull.Value)
                unit.InboundCSID = reader["InboundCSID"].ToString();

            if (reader["OutboundCSID"] != DBNull.Value)
                unit.OutboundCSID = reader["OutboundCSID"].ToString();

            if (reader["OutboundANI"] != DBNull.Value)
                unit.OutboundANI = reader["OutboundANI"].ToString();

            if (reader["FaxHeader"] != DBNull.Value)
                unit.FaxHeader = reader["FaxHeader"].ToString();

            if (reader["DefaultCoverPageId"] != DBNull.Value)
                unit.DefaultCoverPageId = Guid.Parse(reader["DefaultCoverPageId"].ToString());

            if (reader["Detail"] != DBNull.Value)
                unit.Detail = reader["Detail"].ToString();


            return unit;
        }//private FaxLine getFaxLineFromSqlReaderRow(SqlDataReader reader)


        //2025.8053.4 
        public List<Contact> ContactGetByOwnerId(Guid ownerId)
        {

            // The list is created before connecting and is returned empty when the owner has no
            // contacts. Open or query errors propagate rather than producing an empty list.
            List<Contact> unitList = new List<Contact>();
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                // get contacts by owner id
                string sql = "SELECT " +
                "    [Id] " +
                "    ,[Title] " +
                "    ,[FirstName] " +
                "    ,[LastName] " +
                "    ,[CompanyName] " +
                "    ,[Email] " +
                "    ,[FaxNumber] " +
                "    ,[MobileNumber] " +
                "    ,[PhoneNumber] " +
                "    ,[Type] " +
                "    ,[OwnerId] " +
                "    ,[OwnerDisplayName] " +
                " FROM [ContactCache] " +
                " WHERE [OwnerId] = @OwnerId ";


                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@OwnerId", System.Data.SqlDbType.UniqueIdentifier).Value = ownerId;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Each row is mapped while the reader sits on it. The helper reads columns by
                    // name, so the SELECT order can change freely, but every name it reads must
                    // stay in the column list.
                    while (reader.Read())
                    {
                        unitList.Add(getContactFromSqlReaderRow(reader));
                    }
                }


            }//using (SqlConnection conn = new SqlConnection(this.connectionString))






            return unitList;

        }//public List<Contact> ContactGetByOwnerId(Guid ownerId)




        //2025.8055.1
        public List<Contact> ContactGetByType(ContactVisibility type)
        {

            // Uses the same projection and mapping as ContactGetByOwnerId, filtered on Type
            // instead. The ContactVisibility value is bound as an Int, so rows match on its
            // numeric value.
            List<Contact> unitList = new List<Contact>();
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                // get contacts by type
                string sql = "SELECT " +
                "    [Id] " +
                "    ,[Title] " +
                "    ,[FirstName] " +
                "    ,[LastName] " +
                "    ,[CompanyName] " +
                "    ,[Email] " +
                "    ,[FaxNumber] " +
                "    ,[MobileNumber] " +
                "    ,[PhoneNumber] " +
                "    ,[Type] " +
                "    ,[OwnerId] " +
                "    ,[OwnerDisplayName] " +
                " FROM [ContactCache] " +
                " WHERE [Type] = @Type ";

                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@Type", System.Data.SqlDbType.Int).Value = type;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        unitList.Add(getContactFromSqlReaderRow(reader));
                    }
                }


            }//using (SqlConnection conn = new SqlConnection(this.connectionString))






            return unitList;

        }//public List<Contact> ContactGetByType(ContactVisibility type)

        //2025.8055.1
        private Contact getContactFromSqlReaderRow(SqlDataReader reader)
        {
            // returns a Contact object, from the contact cache row
            Contact unit = new Contact();
            if (reader["Id"] != DBNull.Value)
                unit.Id = Guid.Parse(reader["Id"].ToString());

            if (reader["Title"] != DBNull.Value)
                unit.Title = reader["Title"].ToString();

            if (reader["FirstName"] != DBNull.Value)
                unit.FirstName = reader["FirstName"].ToString();

            if (reader["LastName"] != DBNull.Value)
                unit.LastName = reader["LastName"].ToString();

            if (reader["CompanyName"] != DBNull.Value)
                unit.CompanyName = reader["CompanyName"].ToString();

            if (reader["Email"] != DBNull.Value)
                unit.Email = reader["Email"].ToString();

            if (reader["FaxNumber"] != DBNull.Value)
                unit.FaxNumber = reader["FaxNumber"].ToString();

            if (reader["MobileNumber"] != DBNull.Value)
                unit.MobileNumber = reader["MobileNumber"].ToString();

            if (reader["PhoneNumber"] != DBNull.Value)
                unit.PhoneNumber = reader["PhoneNumber"].ToString();

            // The inner (int) cast unboxes the column before converting to ContactVisibility, so
            // Type must be an int column; a smallint or tinyint value would throw
            // InvalidCastException. Numbers with no matching enum member still convert and are
            // kept as they are.
            if (reader["Type"] != DBNull.Value)
                unit.Type = (ContactVisibility)(int)reader["Type"];

            if (reader["OwnerId"] != DBNull.Value)
                unit.OwnerId = Guid.Parse(reader["OwnerId"].ToString());

            if (reader["OwnerDisplayName"] != DBNull.Value)
                unit.OwnerDisplayName = reader["OwnerDisplayName"].ToString();

            return unit;
        }//private Contact getContactFromSqlReaderRow(SqlDataReader reader)


        //2025.8053.5
        public List<CoverPage> CoverPageGetByRefEntityId(Guid refEntityId)
        {

            // Returns every cached cover page whose RefEntityId matches, or an empty list when
            // none do.
            List<CoverPage> unitList = new List<CoverPage>();
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                // get cover pages by ref entity id
                string sql = "SELECT " +
                "    Id " +
                "    ,Name " +
                "    ,[Desc] " +
                "    ,RefEntityType " +
                "    ,RefEntityId " +
                "    ,HtmlContent " +
                " FROM FaxCoverPageCache " +
                " WHERE RefEntityId = @RefEntityId ";


                // Desc is bracketed in the SELECT above because DESC is a reserved T-SQL keyword.
                // Without the brackets the statement would not parse.
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@RefEntityId", System.Data.SqlDbType.UniqueIdentifier).Value = refEntityId;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        unitList.Add(getCoverPageFromSqlReaderRow(reader));
                    }
                }


            }//using (SqlConnection conn = new SqlConnection(this.connectionString))






            return unitList;

        }//public List<CoverPage> CoverPageGetByRefEntityId(Guid refEntityId)



        //2025.8055.1
        public List<CoverPage> CoverPageGetByRefEntityType(ACLType refEntityType)
        {

            // Selects by RefEntityType bound as Int and returns every cover page attached to that
            // kind of entity. The mapping reads the column back as ACLType.
            List<CoverPage> unitList = new List<CoverPage>();
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                // get cover pages by ref entity type
                string sql = "SELECT " +
                "    Id " +
                "    ,Name " +
                "    ,[Desc] " +
                "    ,RefEntityType " +
                "    ,RefEntityId " +
                "    ,HtmlContent " +
                " FROM FaxCoverPageCache " +
                " WHERE RefEntityType = @RefEntityType ";


                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@RefEntityType", System.Data.SqlDbType.Int).Value = refEntityType;


                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        unitList.Add(getCoverPageFromSqlReaderRow(reader));
                    }
                }


            }//using (SqlConnection conn = new SqlConnection(this.connectionString))






            return unitList;

        }//public List<CoverPage> CoverPageGetByRefEntityType(ACLType refEntityType)

        private CoverPage getCoverPageFromSqlReaderRow(SqlDataReader reader)
        {
            // returns a CoverPage object, from the cover page cache row
            CoverPage unit = new CoverPage();
            if (reader["Id"] != DBNull.Value)
                unit.Id = Guid.Parse(reader["Id"].ToString());

            if (reader["Name"] != DBNull.Value)
                unit.Name = reader["Name"].ToString();

            if (reader["Desc"] != DBNull.Value)
                unit.Desc = reader["Desc"].ToString();

            // The cast unboxes the stored value straight to ACLType. It succeeds only when the
            // column's type matches the enum's underlying type; otherwise InvalidCastException
            // stops the whole list load.
            if (reader["RefEntityType"] != DBNull.Value)
                unit.RefEntityType = (ACLType)reader["RefEntityType"];

            if (reader["RefEntityId"] != DBNull.Value)
                unit.RefEntityId = Guid.Parse(reader["RefEntityId"].ToString());

            if (reader["HtmlContent"] != DBNull.Value)
                unit.HtmlContent = reader["HtmlContent"].ToString();

            return unit;
        }//private CoverPage getCoverPageFromSqlReaderRow(SqlDataReader reader)


        //2025.8053.6
        public void OutboundFaxCreate(OutboundFax outboundFax, OutboundFaxParameters outboundFaxParameters)
        {
            // Inserts one FaxInfoOutbound row and returns nothing. It uses no transaction and does
            // no existence check, so two calls with the same fax Id insert twice unless a database
            // key rejects the second. In that case the SqlException propagates.
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                conn.Open();

                // The column list and the VALUES list are positional: the nth column receives the
                // nth placeholder, so both lists must change together. Each placeholder also needs
                // a parameter from getOutboundFaxCreateSqlParameters, and SQL Server rejects the
                // statement if one is missing.
                string sql = "INSERT INTO FaxInfoOutbound( "

                + "[FaxId] "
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
                + ",MfpName "
                + ",[MfpIp] "
                + ",[WfApiFaxSendSubmitStatus] "
                + ",[WfApiFaxSendSubmitUtc] "
                + ",[WfApiFaxResultRetrieveStatus] "
                + ",[WfApiFaxResultRetrieveUtc] "
                + ",[CreatedUtc] "
                + ",[CreationNode] "

                + ",GetResult "

                + ",[CreateNotificationFile] "
                + ",[NotificationFileStatus] "
                + ",PrintResult "
                + ",PrintResultStatus "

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

                + ",GetImages "
                + ",ImageDownloadStatus "
                + ",ImageDownloadStatusInfoStr "
                + ",ImagePdfPath  "
                + ",ImageTiffPath "
                + ",ActionsCreatedStatus "
                + ",ActionsCreatedInfoStr "

                + ",WfApiFaxSendSubmitInfoStr " //int? Fax send submit status won't fit in 255
                + ",WfApiFaxSendSubmitTimeMs "

                + ",WfApiFaxResultRetrieveInfoStr "
                + ",WfApiFaxResultRetrieveTimeMs "

                + ",WfApiSyncStateUtc"
                + ",WfApiSyncStateTimeMs "
                + ",WfApiSyncStateInfoStr "
                + ",ImageDownloadUtc "
                + ",ImageDownloadAveTimeMs "
                + ",ActionsCreatedUtc "

                + ",ResubmitCount"
                + ",ApiIdHistory"

                + ",CoverSheetSubject"


                + " ) VALUES("

                + " @FaxId "
                + ",@TermNumber "
                + ",@OrigNumber "
                + ",@OrigCsid "
                + ",@TermCsid "
                + ",@Header "
                + ",@JobName "
                + ",@BillingCode "
                + ",@FeedbackEmail "
                + ",@CallBackUrl "
                + ",@WfProductId "
                + ",@WfUserId "
                + ",@FromName "
                + ",@ToName "
                + ",@UseCoversheet "
                + ",@UseWFDefaultCoversheet "
                + ",@WfCoversheetId "
                + ",@CoversheetTo "
                + ",@CoversheetToCompany "

                + ",@CoversheetToFax "
                + ",@CoversheetToPhone "
                + ",@CoversheetFrom "
                + ",@CoversheetFromCompany "
                + ",@CoversheetFromFax "
                + ",@CoversheetFromPhone "
                + ",@CoversheetMessage "
                + ",@CoversheetMergeFirstFile "
                + ",@AttachmentPaths "

                + ",@SourceId "
                + ",@Source "
                + ",@SourceType "
                + ",@MfpName "
                + ",@MfpIp "
                + ",@WfApiFaxSendSubmitStatus "
                + ",@WfApiFaxSendSubmitUtc "
                + ",@WfApiFaxResultRetrieveStatus "
                + ",@WFApiFaxResultRetrieveUtc "
                + ",@CreatedUtc "
                + ",@CreationNode "
                + ",@GetResult "

                + ",@CreateNotificationFile "
                + ",@NotificationFileStatus "
                + ",@PrintResult "
                + ",@PrintResultStatus "

                + ",@TxApiJobId "
                + ",@TxSentUtc "
                + ",@TxCompletedUtc "
                + ",@TxResultStatus "
                + ",@TxTotalPages "

                + ",@Custom1 "
                + ",@Custom2 "
                + ",@Custom3 "
                + ",@Custom4 "
                + ",@Custom5 "
                + ",@Custom6 "
                + ",@Custom7 "
                + ",@Custom8 "
                + ",@Custom9 "
                + ",@Custom10 "

                + ",@GetImages "
                + ",@ImageDownloadStatus "
                + ",@ImageDownloadStatusInfoStr "
                + ",@ImagePdfPath "
                + ",@ImageTiffPath "
                + ",@ActionsCreatedStatus "
                + ",@ActionsCreatedInfoStr "

                + ",@WfApiFaxSendSubmitInfoStr "
                + ",@WfApiFaxSendSubmitTimeMs "
                + ",@WfApiFaxResultRetrieveInfoStr "
                + ",@WfApiFaxResultRetrieveTimeMs "

                + ",@WfApiSyncStateUtc "
                + ",@WfApiSyncStateTimeMs "
                + ",@WfApiSyncStateInfoStr "
                + ",@ImageDownloadUtc "
                + ",@ImageDownloadAveTimeMs "
                + ",@ActionsCreatedUtc "

                + ",@ResubmitCount"
                + ",@ApiIdHistory"
                + ",@CoverSheetSubject"


                + ") ";

                SqlCommand cmd = new SqlCommand(sql, conn);

                // Parameters must be added before ExecuteNonQuery runs. outboundFaxParameters
                // supplies only the creation node and the GetResult flag; every other value comes
                // from outboundFax or from a fixed initial value.
                getOutboundFaxCreateSqlParameters(outboundFax, outboundFaxParameters, cmd);

                cmd.ExecuteNonQuery();

            }//using (SqlConnection conn = new SqlConnection(this.connectionString))

        }//public void OutboundFaxCreate(OutboundFax outboundFax, OutboundFaxParameters outboundFaxParameters)

        //2025.5045.22
        private void getOutboundFaxCreateSqlParameters(OutboundFax outboundFax, OutboundFaxParameters outboundFaxParameters, SqlCommand cmd)
        {

            // Binds a value for each placeholder in the INSERT, by name, so the order here does
            // not have to match the column order. Reference-type fields fall back to DBNull,
            // because a null Value leaves the parameter unsent and the statement fails. The cast
            // to object lets both sides of ?? share one type.
            cmd.Parameters.Add("@FaxId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundFax.Id;
            cmd.Parameters.Add("@TermNumber", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.TermNumber ?? (object)DBNull.Value;

            // Columns with no value at creation time are set to NULL explicitly, so their
            // placeholders still have a bound parameter.
            cmd.Parameters.Add("@OrigNumber", System.Data.SqlDbType.VarChar, 50).Value = DBNull.Value;//no orig number on outbound
            cmd.Parameters.Add("@OrigCsid", System.Data.SqlDbType.VarChar, 50).Value = DBNull.Value; //no orig csid on outbound
            cmd.Parameters.Add("@TermCsid", System.Data.SqlDbType.VarChar, 50).Value = DBNull.Value; //not available on save

            cmd.Parameters.Add("@Header", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.FaxHeader ?? (object)DBNull.Value;
            cmd.Parameters.Add("@JobName", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.JobName ?? (object)DBNull.Value;
            // BillingCode is filled from outboundFax.Reference. The declared VarChar sizes cap
            // what is sent, and SqlClient truncates a longer string to that size.
            cmd.Parameters.Add("@BillingCode", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.Reference ?? (object)DBNull.Value;
            cmd.Parameters.Add("@FeedbackEmail", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.FeedbackEmail ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CallBackUrl", System.Data.SqlDbType.VarChar, 50).Value = DBNull.Value;//none avail as yet
            cmd.Parameters.Add("@WfProductId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundFax.FaxLineId;
            cmd.Parameters.Add("@WfUserId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundFax.CloudLoginId;
            cmd.Parameters.Add("@FromName", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //if use wf coverpage, not avail at save
            cmd.Parameters.Add("@ToName", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //if use wf coverpage, notavail at save

            // Bit parameters take C# bools directly. Further down, an int 0 is also used for bit
            // columns and is sent as false.
            cmd.Parameters.Add("@UseCoversheet", System.Data.SqlDbType.Bit).Value = outboundFax.UseCloudCoversheet;

            cmd.Parameters.Add("@UseWFDefaultCoversheet", System.Data.SqlDbType.Bit).Value = false; //not available on save
            cmd.Parameters.Add("@WfCoversheetId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundFax.CoverSheetId;
            cmd.Parameters.Add("@CoversheetTo", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoversheetToName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetToCompany", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoversheetToCompanyName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetToFax", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoversheetToFaxNumber ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetToPhone", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoversheetToPhoneNumber ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFrom", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoverSheetFromName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromCompany", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoverSheetFromCompanyName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromFax", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoverSheetFromFaxNumber ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetFromPhone", System.Data.SqlDbType.VarChar, 50).Value = outboundFax.CoverSheetFromPhoneNumber ?? (object)DBNull.Value;
            // A size of -1 declares varchar(max), so the cover sheet message is not capped at a
            // fixed length like the other text fields.
            cmd.Parameters.Add("@CoversheetMessage", System.Data.SqlDbType.VarChar, -1).Value = outboundFax.CoverSheetMessage ?? (object)DBNull.Value;
            cmd.Parameters.Add("@CoversheetMergeFirstFile", System.Data.SqlDbType.Bit).Value = outboundFax.CoversheetMergeFirstFile;

            // The list of attachment paths is turned into an XML string for the xml column. If the
            // helper returns null, the parameter becomes DBNull.
            cmd.Parameters.Add("@AttachmentPaths", System.Data.SqlDbType.Xml).Value = XmlSerializationHelper.SerializeToString(outboundFax.AttachmentPaths, typeof(List<string>),"",true, false, null, true, false, false) ?? (object)DBNull.Value; //sql xml type
            // ApiIdHistory comes near the end of the INSERT but is bound here among the source
            // fields, which works because binding is by name.
            cmd.Parameters.Add("@ApiIdHistory", System.Data.SqlDbType.Xml).Value = DBNull.Value;
            cmd.Parameters.Add("@SourceId", System.Data.SqlDbType.UniqueIdentifier).Value = outboundFax.SourceId;
            cmd.Parameters.Add("@Source", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@SourceType", System.Data.SqlDbType.Int).Value = outboundFax.SourceType;

            cmd.Parameters.Add("@MfpName", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@MfpIp", System.Data.SqlDbType.VarChar, 50).Value = DBNull.Value; //not available
            // Status columns start from fixed enum values cast to int, marking the fax as not yet
            // tested for submission or result retrieval. Their timestamp and info columns are set
            // to NULL.
            cmd.Parameters.Add("@WfApiFaxSendSubmitStatus", System.Data.SqlDbType.Int).Value = (int)FaxApiSendSubmitStatus.NotTested; //not avaialble
            cmd.Parameters.Add("@WfApiFaxSendSubmitUtc", System.Data.SqlDbType.DateTime).Value = DBNull.Value; //not avaialble
            cmd.Parameters.Add("@WfApiFaxResultRetrieveStatus", System.Data.SqlDbType.Int).Value = (int)FaxApiResultStatus.NotTested; //not available
            cmd.Parameters.Add("@WfApiFaxResultRetrieveUtc", System.Data.SqlDbType.DateTime).Value = DBNull.Value; //not avaialble
            // CreatedUtc is nullable on the model. When it is null, the column gets NULL rather
            // than the current time.
            cmd.Parameters.Add("@CreatedUtc", System.Data.SqlDbType.DateTime).Value = outboundFax.CreatedUtc ?? (object)DBNull.Value;
            // CreationNode comes from the parameters object. PrintDriverConfigGet leaves
            // WorkerNode null, so faxes created with its result store NULL here.
            cmd.Parameters.Add("@CreationNode", System.Data.SqlDbType.VarChar, 50).Value = outboundFaxParameters.WorkerNode ?? (object)DBNull.Value;

            cmd.Parameters.Add("@GetResult", System.Data.SqlDbType.Bit).Value = outboundFaxParameters.GetResults;
            cmd.Parameters.Add("@CreateNotificationFile", System.Data.SqlDbType.Bit).Value = 0; //not avail
            cmd.Parameters.Add("@NotificationFileStatus", System.Data.SqlDbType.Int).Value = (int)NotificationFileStatus.None; //not avail
            cmd.Parameters.Add("@PrintResult", System.Data.SqlDbType.Bit).Value = 0; //not avail
            cmd.Parameters.Add("@PrintResultStatus", System.Data.SqlDbType.Int).Value = (int)PrintResultStatus.None; //not avail

            cmd.Parameters.Add("@TxApiJobId", System.Data.SqlDbType.UniqueIdentifier).Value = Guid.Empty; //not avail
            cmd.Parameters.Add("@TxSentUtc", System.Data.SqlDbType.DateTime).Value = DBNull.Value; //not avail
            cmd.Parameters.Add("@TxCompletedUtc", System.Data.SqlDbType.DateTime).Value = DBNull.Value; //not avail
            // TxResultStatus is the only Tx column given a real status at creation, Waiting. The
            // Tx timestamps and the page count stay NULL.
            cmd.Parameters.Add("@TxResultStatus", System.Data.SqlDbType.Int).Value = (int)TxFaxApiResultStatus.Waiting; //go ahead and set this because tx and api resultstatus are together
            cmd.Parameters.Add("@TxTotalPages", System.Data.SqlDbType.Int).Value = DBNull.Value; //not avail

            // A new fax starts with a resubmit count of zero.
            cmd.Parameters.Add("@ResubmitCount", System.Data.SqlDbType.Int).Value = 0;

            // The ten free-form custom fields are copied as given. Each is declared VarChar(255)
            // and is NULL when unset.
            cmd.Parameters.Add("@Custom1", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom1 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom2", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom2 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom3", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom3 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom4", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom4 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom5", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom5 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom6", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom6 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom7", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom7 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom8", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom8 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom9", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom9 ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Custom10", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.Custom10 ?? (object)DBNull.Value;

            // GetImages is set to NULL rather than false. ImageDownloadStatus and
            // ActionsCreatedStatus start at their not-requested values, and their paths, info
            // strings and times are NULL.
            cmd.Parameters.Add("@GetImages", System.Data.SqlDbType.Bit).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@ImageDownloadStatus", System.Data.SqlDbType.Int).Value = (int)ImageDownloadStatus.NoImageRequested; //not available
            cmd.Parameters.Add("@ImageDownloadStatusInfoStr", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@ImagePdfPath", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@ImageTiffPath", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@ActionsCreatedStatus", System.Data.SqlDbType.Int).Value = (int)ActionsCreatedStatus.NoActionsRequested; //not available
            cmd.Parameters.Add("@ActionsCreatedInfoStr", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available

            cmd.Parameters.Add("@WfApiFaxSendSubmitInfoStr", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@WfApiFaxResultRetrieveInfoStr", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@WfApiSyncStateInfoStr", System.Data.SqlDbType.VarChar, 255).Value = DBNull.Value; //not available

            cmd.Parameters.Add("@WfApiFaxSendSubmitTimeMs", System.Data.SqlDbType.Int).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@WfApiFaxResultRetrieveTimeMs", System.Data.SqlDbType.Int).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@WfApiSyncStateTimeMs", System.Data.SqlDbType.Int).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@ImageDownloadAveTimeMs", System.Data.SqlDbType.Int).Value = DBNull.Value; //not available

            cmd.Parameters.Add("@WfApiSyncStateUtc", System.Data.SqlDbType.DateTime).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@ImageDownloadUtc", System.Data.SqlDbType.DateTime).Value = DBNull.Value; //not available
            cmd.Parameters.Add("@ActionsCreatedUtc", System.Data.SqlDbType.DateTime).Value = DBNull.Value; //not available
            // The subject is capped at VarChar(255) like the custom fields, and is NULL when the
            // model leaves it unset.
            cmd.Parameters.Add("@CoverSheetSubject", System.Data.SqlDbType.VarChar, 255).Value = outboundFax.CoversheetSubject ?? (object)DBNull.Value;

        }//private void getOutboundFaxCreateSqlParameters(OutboundFax outboundFax, OutboundFaxParameters outboundFaxParameters, SqlCommand cmd)

    }//public class DalCftSqlDb : IDal

}//namespace CloudFaxToolkit.WebApi.DAL
