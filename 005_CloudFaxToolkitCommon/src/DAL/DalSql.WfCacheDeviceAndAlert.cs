/*
 * Stores and loads products, logins, fax cover pages, devices, alerts and leases in SQL Server for
 * the DalSql data layer. Every public method except LoginInfoGetByFilter does this through a
 * stored procedure. Each public method opens its own connection from connectionString. It binds
 * parameters through a private get…AllSqlParameters helper, which turns null strings into DBNull,
 * and maps result rows back through a get…FromSqlReaderRow helper, which skips null columns. The
 * two CacheUpdate methods make a cached table match a list from the caller: they insert or update
 * each item after looking it up by Id, then delete cached rows whose Id is not in the list. Device
 * rows pull in their outbound fax configuration with one more lookup per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.ServiceProcess;
using System.Xml;
using System.Xml.Serialization;
using SELVILOR.SDK.Models;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql : IDal
    {
        /// <summary>
        /// Binds every Product field to a stored-procedure parameter of the same name. Null strings
        /// are sent as DBNull.Value, because ADO.NET rejects a parameter whose Value is a plain
        /// null reference when the command runs. The Guid fields are passed as they are.
        /// </summary>
        private void getProductAllSqlParameters(Product product, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = product.Id;                   
            cmd.Parameters.Add("@Name", SqlDbType.VarChar, 255).Value = product.Name ?? (object)DBNull.Value;
            cmd.Parameters.Add("@InboundNumber", SqlDbType.VarChar, 50).Value = product.InboundNumber ?? (object)DBNull.Value;
            cmd.Parameters.Add("@InboundCSID", SqlDbType.VarChar, 50).Value = product.InboundCSID ?? (object)DBNull.Value;
            cmd.Parameters.Add("@OutboundANI", SqlDbType.VarChar, 50).Value = product.OutboundANI ?? (object)DBNull.Value;
            cmd.Parameters.Add("@OutboundCSID", SqlDbType.VarChar, 50).Value = product.OutboundCSID ?? (object)DBNull.Value;
            cmd.Parameters.Add("@FaxHeader", SqlDbType.VarChar, 255).Value = product.FaxHeader ?? (object)DBNull.Value;
            cmd.Parameters.Add("@DefaultCoverPageId", SqlDbType.UniqueIdentifier).Value = product.DefaultCoverPageId;
            cmd.Parameters.Add("@Detail", SqlDbType.VarChar, 255).Value = product.Detail ?? (object)DBNull.Value;
        }

        /// <summary>
        /// Builds a Product from the reader's current row. Each column is copied only when it is
        /// not DBNull, so a null column leaves the property at whatever the Product constructor
        /// set. Guid columns are read by formatting the value as a string and parsing it back.
        /// </summary>
        private Product getProductFromSqlReaderRow(SqlDataReader reader)
        {
            Product o = new Product();

            if (reader["Id"] != DBNull.Value) o.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Name"] != DBNull.Value) o.Name = reader["Name"].ToString();
            if (reader["InboundNumber"] != DBNull.Value) o.InboundNumber = reader["InboundNumber"].ToString();
            if (reader["InboundCSID"] != DBNull.Value) o.InboundCSID = reader["InboundCSID"].ToString();
            if (reader["OutboundCSID"] != DBNull.Value) o.OutboundCSID = reader["OutboundCSID"].ToString();
            if (reader["OutboundANI"] != DBNull.Value) o.OutboundANI = reader["OutboundANI"].ToString();
            if (reader["FaxHeader"] != DBNull.Value) o.FaxHeader = reader["FaxHeader"].ToString();
            if (reader["DefaultCoverPageId"] != DBNull.Value) o.DefaultCoverPageId = Guid.Parse(reader["DefaultCoverPageId"].ToString());
            if (reader["Detail"] != DBNull.Value) o.Detail = reader["Detail"].ToString();
          
            return o;
        }



        #region LoginInfo

        /// <summary>
        /// Returns the cached login with the given Id, or null when the procedure returns no row;
        /// only the first row is read. LoginInfoCacheUpdate uses this null to choose between insert
        /// and update.
        /// </summary>
        public LoginInfo LoginInfoGetById(Guid id)
        {
            LoginInfo loginInfo = null;

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("LoginInfoGetById", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        loginInfo = getLoginInfoFromSqlReaderRow(reader);
                    }
                }
            }

            return loginInfo;
        }

        /// <summary>
        /// Loads every cached login into a new list. An empty table gives an empty list, never
        /// null.
        /// </summary>
        public List<LoginInfo> LoginInfoGetAll()
        {
            List<LoginInfo> list = new List<LoginInfo>();

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("LoginInfoGetAll", con);
                cmd.CommandType = CommandType.StoredProcedure;
                
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getLoginInfoFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Looks up a login by its sync key and returns null when no row comes back. A null key is
        /// sent as DBNull, and what that matches is decided by the procedure.
        /// </summary>
        public LoginInfo LoginInfoGetByAdSyncKey(string adSyncKey)
        {
            LoginInfo loginInfo = null;

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("LoginInfoGetByADSyncKey", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ADSyncKey", SqlDbType.VarChar, 50).Value = adSyncKey ?? (object)DBNull.Value;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        loginInfo = getLoginInfoFromSqlReaderRow(reader);
                    }
                }
            }

            return loginInfo;
        }
        
        /// <summary>
        /// Makes LoginInfoCache match the given list. Each entry is inserted when LoginInfoGetById
        /// finds no row with its Id and updated otherwise. Then every cached row whose Id is not in
        /// the list is deleted, so an empty list deletes every cached login. No transaction is
        /// opened, so an exception partway through leaves the earlier inserts, updates and deletes
        /// in place.
        /// </summary>
        public void LoginInfoCacheUpdate(List<LoginInfo> loginInfos)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                foreach (LoginInfo loginInfo in loginInfos)
                {
                    // This lookup opens a second connection of its own instead of using con, so
                    // the existence check and the write run on different connections.
                    LoginInfo li = LoginInfoGetById(loginInfo.Id);
                    if (li == null)
                    {
                        SqlCommand cmd = new SqlCommand("LoginInfoCacheInsert", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        getLoginInfoAllSqlParameters(loginInfo, cmd);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        SqlCommand cmd = new SqlCommand("LoginInfoCacheUpdate", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        getLoginInfoAllSqlParameters(loginInfo, cmd);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Check for inactive Users
                List<LoginInfo> lis = LoginInfoGetAll();
                // Runs after the upsert loop, so the rows just inserted are in lis and, being in
                // the input, are kept. Every cached row is compared with every input entry, and
                // the inner loop does not stop at a match: 200 cached rows against 150 inputs is
                // 30,000 comparisons.
                foreach (LoginInfo li in lis)
                {
                    bool found = false;
                    foreach (LoginInfo li2 in loginInfos)
                    {
                        if (li.Id == li2.Id)
                        {
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        // Delete User no longer active.
                        SqlCommand cmd = new SqlCommand("LoginInfoCacheDeleteById", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = li.Id;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Returns cached logins where the column named by the enum value equals value.
        /// field.ToString() gives the enum member's name, and that name goes into the WHERE clause
        /// as the column. Each WfLoginConfigMapField member used here must therefore match a
        /// LoginInfoCache column name; only the compared value is sent as a parameter.
        /// </summary>
        public List<LoginInfo> LoginInfoGetByFilter(WfLoginConfigMapField field, string value)
        {
            List<LoginInfo> list = new List<LoginInfo>();

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                // The select list must hold every column that getLoginInfoFromSqlReaderRow reads
                // by name, because reading a missing column name from a SqlDataReader throws
                // IndexOutOfRangeException. A field added to the mapper needs its column added
                // here too.
                string sql = "SELECT     Id     ,PrimaryAccountId     ,DefaultProductId     ,NameId     ,UserName     ,IdentityName     ,Acls ,   EmrUserId ,   EmrGroupId ,   DefaultCoverPageId ,   ContactEmail ,   ADSyncKey    FROM LoginInfoCache  WHERE " + field.ToString() + " = @Value ";

                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.CommandType = CommandType.Text;
                // The parameter type is inferred from the value. A null value is sent as DBNull,
                // and under SQL's usual null comparison, = NULL matches no row, so a null value
                // yields an empty list.
                cmd.Parameters.Add(new SqlParameter("@Value", value ?? (object)DBNull.Value));
                
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getLoginInfoFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Binds every LoginInfo field for the insert and update procedures. loginInfo.Contact is
        /// dereferenced without a check, so it must not be null. getLoginInfoFromSqlReaderRow
        /// always creates one, so a login read from this cache meets that rule.
        /// </summary>
        private void getLoginInfoAllSqlParameters(LoginInfo loginInfo, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = loginInfo.Id;
            cmd.Parameters.Add("@PrimaryAccountId", SqlDbType.UniqueIdentifier).Value = loginInfo.PrimaryAccountId;
            cmd.Parameters.Add("@DefaultProductId", SqlDbType.UniqueIdentifier).Value = loginInfo.DefaultProductId;
            cmd.Parameters.Add("@NameId", SqlDbType.VarChar, 255).Value = loginInfo.NameId ?? (object)DBNull.Value;
            cmd.Parameters.Add("@UserName", SqlDbType.VarChar, 255).Value = loginInfo.UserName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@IdentityName", SqlDbType.VarChar, 255).Value = loginInfo.IdentityName ?? (object)DBNull.Value;
            // A null ACL list is stored as SQL NULL. Otherwise the list is serialized with
            // XmlSerializer into an XML string for the xml-typed parameter. The reader
            // deserializes with the same List<LoginACL> type, so changing how LoginACL serializes
            // affects both directions and the rows already stored.
            if (loginInfo.AclList == null)
                cmd.Parameters.Add("@Acls", SqlDbType.Xml).Value = DBNull.Value;
            else
            {
                StringWriter stringWriter = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(List<LoginACL>));
                serializer.Serialize(stringWriter, loginInfo.AclList);
                cmd.Parameters.Add("@Acls", SqlDbType.Xml).Value = stringWriter.ToString();
            }
            cmd.Parameters.Add("@EmrUserId", SqlDbType.VarChar, 255).Value = loginInfo.EMRUserId ?? (object)DBNull.Value;
            cmd.Parameters.Add("@EmrGroupId", SqlDbType.VarChar, 255).Value = loginInfo.EMRGroupId ?? (object)DBNull.Value;
           
            cmd.Parameters.Add("@DefaultCoverPageId", SqlDbType.UniqueIdentifier).Value = loginInfo.DefaultCoverPageId;
            cmd.Parameters.Add("@ContactEmail", SqlDbType.VarChar, 255).Value = loginInfo.Contact.Email ?? (object)DBNull.Value;
            cmd.Parameters.Add("@ADSyncKey", SqlDbType.VarChar, 50).Value = loginInfo.ADSyncKey ?? (object)DBNull.Value;
        }

        /// <summary>
        /// Maps one LoginInfoCache row to a LoginInfo, skipping DBNull columns. Every column named
        /// here must be present in the result set, which is why LoginInfoGetByFilter selects them
        /// all.
        /// </summary>
        private LoginInfo getLoginInfoFromSqlReaderRow(SqlDataReader reader)
        {
            LoginInfo o = new LoginInfo();

            if (reader["Id"] != DBNull.Value) o.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["PrimaryAccountId"] != DBNull.Value) o.PrimaryAccountId = Guid.Parse(reader["PrimaryAccountId"].ToString());
            if (reader["DefaultProductId"] != DBNull.Value) o.DefaultProductId = Guid.Parse(reader["DefaultProductId"].ToString());
            if (reader["NameId"] != DBNull.Value) o.NameId = reader["NameId"].ToString();
            if (reader["UserName"] != DBNull.Value) o.UserName = reader["UserName"].ToString();
            if (reader["IdentityName"] != DBNull.Value) o.IdentityName = reader["IdentityName"].ToString();
            // The stored XML comes back as text and is rebuilt through the same serializer type
            // used when writing. Content that does not match that shape makes Deserialize throw
            // InvalidOperationException.
            if (reader["Acls"] != DBNull.Value)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<LoginACL>));
                o.AclList = (List<LoginACL>)serializer.Deserialize(new StringReader(reader["Acls"].ToString()));
            }
            if (reader["EmrUserId"] != DBNull.Value) o.EMRUserId = reader["EmrUserId"].ToString();
            if (reader["EmrGroupId"] != DBNull.Value) o.EMRGroupId = reader["EmrGroupId"].ToString();
            
            if (reader["DefaultCoverPageId"] != DBNull.Value) o.DefaultCoverPageId = Guid.Parse(reader["DefaultCoverPageId"].ToString());
            // Contact is created for every row, even when ContactEmail is null. Callers and
            // getLoginInfoAllSqlParameters can therefore read Contact.Email without a null check.
            o.Contact = new User();
            if (reader["ContactEmail"] != DBNull.Value) o.Contact.Email = reader["ContactEmail"].ToString();
            if (reader["ADSyncKey"] != DBNull.Value) o.ADSyncKey = reader["ADSyncKey"].ToString();
            
            return o;
        }

        #endregion


        #region FaxCoverPageDal

        /// <summary>
        /// Returns the cover page with the given Id, or null if there is none.
        /// FaxCoverPageCacheUpdate uses that null as its existence test.
        /// </summary>
        public FaxCoverPage FaxCoverPageGetById(Guid id)
        {
            FaxCoverPage o = null;

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("FaxCoverPageGetById", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        o = getFaxCoverPageFromSqlReaderRow(reader);
                    }
                }
            }

            return o;
        }

        public List<FaxCoverPage> FaxCoverPageGetAll()
        {
            List<FaxCoverPage> list = new List<FaxCoverPage>();

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("FaxCoverPageGetAll", con);
                cmd.CommandType = CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getFaxCoverPageFromSqlReaderRow(reader));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same sync pattern as LoginInfoCacheUpdate, for cover pages: each given page is inserted
        /// or updated by Id, then cached pages missing from the list are deleted. An empty list
        /// deletes every cached cover page, and the steps run without a transaction.
        /// </summary>
        public void FaxCoverPageCacheUpdate(List<FaxCoverPage> faxCoverPages)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                // Insert/Update new items
                foreach (FaxCoverPage item in faxCoverPages)
                {
                    // The lookup opens its own connection; con carries only the inserts, updates
                    // and deletes.
                    FaxCoverPage i = FaxCoverPageGetById(item.Id);
                    if (i == null)
                    {
                        SqlCommand cmd = new SqlCommand("FaxCoverPageCacheInsert", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        getFaxCoverPageAllSqlParameters(item, cmd);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        SqlCommand cmd = new SqlCommand("FaxCoverPageCacheUpdate", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        getFaxCoverPageAllSqlParameters(item, cmd);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Remove items not returned from API
                List<FaxCoverPage> fcps = FaxCoverPageGetAll();
                foreach (FaxCoverPage item in fcps)
                {
                    bool found = false;
                    foreach (FaxCoverPage fcp2 in faxCoverPages)
                    {
                        if (item.Id == fcp2.Id)
                        {
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        // Delete item no longer available.
                        SqlCommand cmd = new SqlCommand("FaxCoverPageCacheDeleteById", con);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = item.Id;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Binds the cover page fields. RefEntityType is sent as an int, and
        /// getFaxCoverPageFromSqlReaderRow unboxes it back into ACLType. Size -1 on the VarChar
        /// HtmlContent parameter declares it varchar(max), so long HTML is not cut to a fixed
        /// length.
        /// </summary>
        private void getFaxCoverPageAllSqlParameters(FaxCoverPage faxCoverPage, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = faxCoverPage.Id;
            cmd.Parameters.Add("@Name", SqlDbType.VarChar, 255).Value = faxCoverPage.Name ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Desc", SqlDbType.VarChar, 255).Value = faxCoverPage.Desc ?? (object)DBNull.Value;
            cmd.Parameters.Add("@RefEntityType", SqlDbType.Int).Value = faxCoverPage.RefEntityType;
            cmd.Parameters.Add("@RefEntityId", SqlDbType.UniqueIdentifier).Value = faxCoverPage.RefEntityId;
            cmd.Parameters.Add("@HtmlContent", SqlDbType.VarChar, -1).Value = faxCoverPage.HtmlContent ?? (object)DBNull.Value;

        }

        private FaxCoverPage getFaxCoverPageFromSqlReaderRow(SqlDataReader reader)
        {
            FaxCoverPage o = new FaxCoverPage();

            if (reader["Id"] != DBNull.Value) o.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Name"] != DBNull.Value) o.Name = reader["Name"].ToString();
            if (reader["Desc"] != DBNull.Value) o.Desc = reader["Desc"].ToString();
            // Unboxing to ACLType works only when the boxed column value has ACLType's underlying
            // integer type. A column that returns any other integer type throws
            // InvalidCastException here.
            if (reader["RefEntityType"] != DBNull.Value) o.RefEntityType = (ACLType)reader["RefEntityType"];
            if (reader["RefEntityId"] != DBNull.Value) o.RefEntityId = Guid.Parse(reader["RefEntityId"].ToString());
            if (reader["HtmlContent"] != DBNull.Value) o.HtmlContent = reader["HtmlContent"].ToString();
            
            return o;
        }

        #endregion




        #region DeviceDal

        /// <summary>
        /// Returns all devices. Each row that has a FaxConfigId also calls FaxConfigOutboundGetById
        /// while this reader is still open, so loading n devices makes up to n further lookups.
        /// </summary>
        public List<Device> DeviceGetAll()
        {
            List<Device> list = new List<Device>();

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("DeviceGetAll", con);
                cmd.CommandType = CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getDeviceFromSqlReaderRow(reader));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the devices that the DeviceGet procedure selects for the given name and IP.
        /// Either argument may be null and is then sent as DBNull.
        /// </summary>
        public List<Device> DeviceGet(string name, string ip)
        {
            List<Device> list = new List<Device>();

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("DeviceGet", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Name", SqlDbType.VarChar, 255).Value = name ?? (object)DBNull.Value;
                cmd.Parameters.Add("@Ip", SqlDbType.VarChar, 50).Value = ip ?? (object)DBNull.Value;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(getDeviceFromSqlReaderRow(reader));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the device with the given Id, or null. Its outbound fax configuration is
        /// resolved the same way as in DeviceGetAll.
        /// </summary>
        public Device DeviceGetById(Guid id)
        {
            Device o = null;

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("DeviceGetById", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        o = getDeviceFromSqlReaderRow(reader);
                    }
                }
            }
            return o;
        }

        /// <summary>
        /// The affected-row count from ExecuteNonQuery is discarded, so the caller cannot tell
        /// whether a row was actually removed.
        /// </summary>
        public void DeviceDelete(Guid id)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("DeviceDelete", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;
                
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Update and insert share getDeviceAllSqlParameters, so both procedures receive the same
        /// parameter set.
        /// </summary>
        public void DeviceUpdate(Device device)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("DeviceUpdate", con);
                cmd.CommandType = CommandType.StoredProcedure;
                getDeviceAllSqlParameters(device, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        public void DeviceInsert(Device device)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("DeviceInsert", con);
                cmd.CommandType = CommandType.StoredProcedure;
                getDeviceAllSqlParameters(device, cmd);

                cmd.ExecuteNonQuery();
            }
        }
 


        /// <summary>
        /// The FaxConfigId column is not kept as a bare Id; it is replaced by what
        /// FaxConfigOutboundGetById returns for it. PrintEnabled is cast straight to bool, so that
        /// column must come back as a SQL bit.
        /// </summary>
        private Device getDeviceFromSqlReaderRow(SqlDataReader reader)
        {
            Device o = new Device();

            if (reader["Id"] != DBNull.Value) o.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Name"] != DBNull.Value) o.Name = reader["Name"].ToString();
            if (reader["Ip"] != DBNull.Value) o.Ip = reader["Ip"].ToString();
            if (reader["FaxConfigId"] != DBNull.Value) o.FaxConfigOutbound = FaxConfigOutboundGetById(Guid.Parse(reader["FaxConfigId"].ToString()));
            if (reader["PrintEnabled"] != DBNull.Value) o.PrintEnabled = (bool)reader["PrintEnabled"];
            return o;
        }

        /// <summary>
        /// Only FaxConfigOutbound.Id is written, so FaxConfigOutbound must be set before an insert
        /// or update. If it is null, this line throws NullReferenceException.
        /// </summary>
        private void getDeviceAllSqlParameters(Device device, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = device.Id;
            cmd.Parameters.Add("@Name", SqlDbType.VarChar, 255).Value = device.Name ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Ip", SqlDbType.VarChar, 255).Value = device.Ip ?? (object)DBNull.Value;
            cmd.Parameters.Add("@FaxConfigId", SqlDbType.UniqueIdentifier).Value = device.FaxConfigOutbound.Id;
            cmd.Parameters.Add("@PrintEnabled", SqlDbType.Bit).Value = device.PrintEnabled;
        }

        #endregion




        #region AlertDal

        /// <summary>
        /// Insert and update both bind every alert field through getAlertAllSqlParameters.
        /// </summary>
        public void AlertInsert(Alert alert)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("AlertInsert", con);
                cmd.CommandType = CommandType.StoredProcedure;
                getAlertAllSqlParameters(alert, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        public void AlertUpdate(Alert alert)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("AlertUpdate", con);
                cmd.CommandType = CommandType.StoredProcedure;
                getAlertAllSqlParameters(alert, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only alert.Id is sent; the other fields of the argument are ignored.
        /// </summary>
        public void AlertDelete(Alert alert)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("AlertDelete", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = alert.Id;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the alert with the given Id, or null when no row comes back.
        /// </summary>
        public Alert AlertGet(Guid id)
        {
            Alert alert = null;

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("AlertGet", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        alert = getAlertFromSqlReaderRow(reader);
                    }
                }
            }

            return alert;
        }        

       
        /// <summary>
        /// CreatedUtc is nullable, and a null value is stored as SQL NULL. SqlDbType.DateTime
        /// accepts only years 1753 to 9999 and rounds to about a three-hundredth of a second.
        /// DateTime.MinValue therefore fails when the command runs, and stored times lose
        /// sub-millisecond detail. Size -1 makes Message a varchar(max).
        /// </summary>
        private void getAlertAllSqlParameters(Alert alert, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = alert.Id;
            cmd.Parameters.Add("@CreatedUtc", SqlDbType.DateTime).Value = alert.CreatedUtc ?? (object)DBNull.Value;
            cmd.Parameters.Add("@NodeName", SqlDbType.VarChar, 255).Value = alert.NodeName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Controller", SqlDbType.VarChar, 50).Value = alert.Controller ?? (object)DBNull.Value;
            cmd.Parameters.Add("@Message", SqlDbType.VarChar, -1).Value = alert.Message ?? (object)DBNull.Value;
        }

        /// <summary>
        /// The CreatedUtc value read back has DateTimeKind.Unspecified, because a SQL datetime
        /// carries no kind.
        /// </summary>
        private Alert getAlertFromSqlReaderRow(SqlDataReader reader)
        {
            Alert o = new Alert();

            if (reader["Id"] != DBNull.Value) o.Id = Guid.Parse(reader["Id"].ToString());
            if(reader["CreatedUtc"] != DBNull.Value) o.CreatedUtc = (DateTime)reader["CreatedUtc"];
            if (reader["NodeName"] != DBNull.Value) o.NodeName = reader["NodeName"].ToString();
            if (reader["Controller"] != DBNull.Value) o.Controller = reader["Controller"].ToString();
            if (reader["Message"] != DBNull.Value) o.Message = reader["Message"].ToString();

            return o;
        }

        #endregion





        #region LeaseDal

        /// <summary>
        /// Runs the LeaseClaim procedure and returns the row count from ExecuteNonQuery. That count
        /// sums the rows changed by the procedure's statements. It is 0 when they change nothing,
        /// and -1 when the procedure reports no counts, for example under SET NOCOUNT ON.
        /// </summary>
        public int LeaseClaim(Lease lease)
        {
            int rows = 0;

            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand("LeaseClaim", con);
                cmd.CommandType = CommandType.StoredProcedure;
                getLeaseAllSqlParameters(lease, cmd);

                rows = cmd.ExecuteNonQuery();
            }

            return rows;
        }

        #endregion

    }
}
