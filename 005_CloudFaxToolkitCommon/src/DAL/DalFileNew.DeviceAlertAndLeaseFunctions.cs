/*
 * Stores login, fax cover page cache, device, alert and lease records in a SQLite database as part
 * of the partial DalFileNew data-access class. Every public method opens its own connection from
 * connectionString and runs parameterized SQL; the connection closes when its using block ends, so
 * no open state is shared between calls. Row readers leave a property at its default when its
 * column is DBNull and turn stored Guid text back into Guids. Parameter builders write Guids as
 * strings, nulls as DBNull and timestamps as "yyyy-MM-dd HH:mm:ss" text. The lease methods let a
 * node claim work by inserting a row only when no unexpired matching lease is left.
 */
using System;
using System.Data.SQLite;
using System.Xml.Serialization;
using System.Collections.Generic;
using SELVILOR.SDK.Models;
using System.IO;
using SELVILOR.SDK.Mgt;
using System.Management;
using System.Windows.Forms;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        #region TABLE Login
        /// <summary>
        /// Builds a LoginInfo from the row the reader is already on, so the caller must have called
        /// Read and selected every column named here, or the indexer throws. A DBNull column leaves
        /// the matching property at its default.
        /// </summary>
        private SELVILOR.SDK.Models.LoginInfo getLoginInfoFromSqlReaderRow(SQLiteDataReader reader)
        {
            SELVILOR.SDK.Models.LoginInfo loginInfo = new SELVILOR.SDK.Models.LoginInfo();
            if (reader["Id"] != DBNull.Value) loginInfo.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["PrimaryAccountId"] != DBNull.Value) loginInfo.PrimaryAccountId = Guid.Parse(reader["PrimaryAccountId"].ToString());
            if (reader["DefaultProductId"] != DBNull.Value) loginInfo.DefaultProductId = Guid.Parse(reader["DefaultProductId"].ToString());
            if (reader["NameId"] != DBNull.Value) loginInfo.NameId = reader["NameId"].ToString();
            if (reader["UserName"] != DBNull.Value) loginInfo.UserName = reader["UserName"].ToString();
            if (reader["IdentityName"] != DBNull.Value) loginInfo.IdentityName = reader["IdentityName"].ToString();
            // The Acls column holds a List<LoginACL> serialized as XML. A new XmlSerializer is
            // built for each row, and text that does not match that shape makes Deserialize throw.
            if (reader["Acls"] != DBNull.Value)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<LoginACL>));
                loginInfo.AclList = ((List<LoginACL>)serializer.Deserialize(new StringReader(reader["Acls"].ToString())));
            }
            if (reader["EmrUserId"] != DBNull.Value) loginInfo.EMRUserId = reader["EmrUserId"].ToString();
            if (reader["EmrGroupId"] != DBNull.Value) loginInfo.EMRGroupId = reader["EmrGroupId"].ToString();
            // Contact is always created, even when ContactEmail is null, so callers get a non-null
            // Contact whose Email may be unset.
            loginInfo.Contact = new User();
            if (reader["ContactEmail"] != DBNull.Value) loginInfo.Contact.Email = reader["ContactEmail"].ToString();
            if (reader["DefaultCoverPageId"] != DBNull.Value) loginInfo.DefaultCoverPageId = Guid.Parse(reader["DefaultCoverPageId"].ToString());
            if (reader["ADSyncKey"] != DBNull.Value) loginInfo.ADSyncKey = reader["ADSyncKey"].ToString();
            return loginInfo;
        }
        #endregion

        #region TABLE Fax Cover Page & Fax Cover Page Cache
        /// <summary>
        /// Returns the cached cover page with this Id, or null when no row matches. The Id is
        /// compared in its string form, the same form getFaxCoverPageAllSqlParameters stores.
        /// </summary>
        public FaxCoverPage FaxCoverPageGetById(Guid id)
        {
            FaxCoverPage faxCoverPage = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT  Id ,Name ,[Desc] ,RefEntityType ,RefEntityId ,HtmlContent FROM FaxCoverPageCache WHERE Id = @Id ", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read; any further rows with the same Id are ignored.
                    if (reader.Read())
                    {
                        faxCoverPage = getFaxCoverPageFromSqlReaderRow(reader);
                    }
                }
            }
            return faxCoverPage;
        }
        /// <summary>
        /// Returns every cached cover page in the order the reader gives them, or an empty list
        /// when the table has no rows.
        /// </summary>
        public List<FaxCoverPage> FaxCoverPageGetAll()
        {
            List<FaxCoverPage> faxCoverPageList = new List<FaxCoverPage>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT  Id ,Name ,[Desc] ,RefEntityType ,RefEntityId ,HtmlContent FROM FaxCoverPageCache ", conn);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        faxCoverPageList.Add(getFaxCoverPageFromSqlReaderRow(reader));
                    }
                }
            }
            return faxCoverPageList;
        }
        /// <summary>
        /// Makes the cache table match the given list. Each page is inserted or updated by Id, and
        /// then every cached row whose Id is not in the list is deleted. For example, if the cache
        /// holds A and B and the list holds B and C, B is updated, C is inserted and A is deleted.
        /// An empty list therefore empties the table.
        /// </summary>
        public void FaxCoverPageCacheUpdate(List<FaxCoverPage> faxCoverPages)
        {
            // BEGIN Insert or Update DB Records
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                foreach (FaxCoverPage faxCoverPageNext in faxCoverPages)
                {
                    // The existence check goes through FaxCoverPageGetById, which opens a second
                    // connection of its own rather than using conn.
                    if (FaxCoverPageGetById(faxCoverPageNext.Id) == null)
                    {
                        // Insert and update bind the same parameter set through
                        // getFaxCoverPageAllSqlParameters, so both statements use the same
                        // parameter names.
                        SQLiteCommand cmd = new SQLiteCommand("INSERT INTO FaxCoverPageCache ( Id ,Name ,[Desc] ,RefEntityType ,RefEntityId ,HtmlContent ) VALUES ( @Id ,@Name ,@Desc ,@RefEntityType ,@RefEntityId ,@HtmlContent ) ", conn);
                        getFaxCoverPageAllSqlParameters(faxCoverPageNext, cmd);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        // Id is also assigned to itself in the SET list, because the shared
                        // parameter builder always supplies @Id.
                        SQLiteCommand cmd = new SQLiteCommand("UPDATE FaxCoverPageCache SET  Id = @Id ,Name = @Name ,[Desc] = @Desc ,RefEntityType = @RefEntityType ,RefEntityId = @RefEntityId ,HtmlContent = @HtmlContent WHERE Id = @Id ", conn);
                        getFaxCoverPageAllSqlParameters(faxCoverPageNext, cmd);
                        cmd.ExecuteNonQuery();
                    }
                }
                // END Insert or Update DB Records
                // BEGIN Delete DB Records
                List<FaxCoverPage> fixedCoverPageList = FaxCoverPageGetAll();
                // The list is read again after the upserts, so pages inserted just above are in
                // it, match an incoming Id and are kept.
                foreach (FaxCoverPage faxCoverPageExisting in fixedCoverPageList)
                {
                    Boolean match = false;
                    // A linear scan over the incoming list for each cached row. Once any Id
                    // matches, match stays true for the rest of the scan.
                    foreach (FaxCoverPage faxCoverPageNext in faxCoverPages)
                    {
                        if (faxCoverPageExisting.Id == faxCoverPageNext.Id)
                        {
                            match = true;
                        }
                    }
                    // A row with no match in the incoming list is gone from the source, so it is
                    // removed from the cache.
                    if (!match)
                    {
                        SQLiteCommand cmd = new SQLiteCommand("DELETE FROM FaxCoverPageCache WHERE Id = @Id", conn);
                        cmd.Parameters.AddWithValue("@Id", faxCoverPageExisting.Id.ToString());
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            // END Delete DB Records, from Fixed List
        }
        /// <summary>
        /// Name, Desc and HtmlContent may be null and are then bound as SQL NULL. RefEntityType is
        /// bound as its ACLType value and RefEntityId as Guid text.
        /// </summary>
        private void getFaxCoverPageAllSqlParameters(FaxCoverPage faxCoverPage, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", faxCoverPage.Id.ToString());
            cmd.Parameters.AddWithValue("@Name", faxCoverPage.Name == null ? DBNull.Value : (object)faxCoverPage.Name);
            cmd.Parameters.AddWithValue("@Desc", faxCoverPage.Desc == null ? DBNull.Value : (object)faxCoverPage.Desc);
            cmd.Parameters.AddWithValue("@RefEntityType", faxCoverPage.RefEntityType);
            cmd.Parameters.AddWithValue("@RefEntityId", faxCoverPage.RefEntityId.ToString());
            cmd.Parameters.AddWithValue("@HtmlContent", faxCoverPage.HtmlContent == null ? DBNull.Value : (object)faxCoverPage.HtmlContent);
        }
        /// <summary>
        /// The reverse of getFaxCoverPageAllSqlParameters: Guid columns are parsed from text and
        /// RefEntityType is cast from the column value to ACLType.
        /// </summary>
        private FaxCoverPage getFaxCoverPageFromSqlReaderRow(SQLiteDataReader reader)
        {
            FaxCoverPage faxCoverPage = new FaxCoverPage();
            if (reader["Id"] != DBNull.Value) faxCoverPage.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Name"] != DBNull.Value) faxCoverPage.Name = reader["Name"].ToString();
            if (reader["Desc"] != DBNull.Value) faxCoverPage.Desc = reader["Desc"].ToString();
            if (reader["RefEntityType"] != DBNull.Value) faxCoverPage.RefEntityType = (ACLType)reader["RefEntityType"];
            if (reader["RefEntityId"] != DBNull.Value) faxCoverPage.RefEntityId = Guid.Parse(reader["RefEntityId"].ToString());
            if (reader["HtmlContent"] != DBNull.Value) faxCoverPage.HtmlContent = reader["HtmlContent"].ToString();
            return faxCoverPage;
        }
        #endregion

        #region TABLE Device
        /// <summary>
        /// Each device row leads to a FaxConfigOutboundGetById lookup inside
        /// getDeviceFromSqlReaderRow, so one extra query runs per device.
        /// </summary>
        public List<Device> DeviceGetAll()
        {
            List<Device> deviceList = new List<Device>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT Id ,Name ,Ip ,FaxConfigId ,PrintEnabled FROM Device ", conn);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        deviceList.Add(getDeviceFromSqlReaderRow(reader));
                    }
                }
            }
            return deviceList;
        }
        public List<Device> DeviceGet(string name, string ip)
        {
            List<Device> deviceList = new List<Device>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT Id ,Name ,Ip ,FaxConfigId ,PrintEnabled FROM Device WHERE Name = @Name OR Ip = @Ip ", conn);
                cmd.Parameters.AddWithValue("@Name", name == null ? DBNull.Value : (object)name);
                cmd.Parameters.AddWithValue("@Ip", ip == null ? DBNull.Value : (object)ip);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        deviceList.Add(getDeviceFromSqlReaderRow(reader));
                    }
                }
            }
            return deviceList;
        }
        /// <summary>
        /// Returns the device with this Id, or null when none exists. Its outbound fax config is
        /// loaded through getDeviceFromSqlReaderRow.
        /// </summary>
        public Device DeviceGetById(Guid id)
        {
            Device device = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT Id ,Name ,Ip ,FaxConfigId ,PrintEnabled FROM Device WHERE Id = @Id ", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        device = getDeviceFromSqlReaderRow(reader);
                    }
                }
            }
            return device;
        }
        /// <summary>
        /// Deletes by Id. When no row has that Id, nothing changes and no error is raised.
        /// </summary>
        public void DeviceDelete(Guid id)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Device WHERE Id = @Id", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Rewrites every column of the row whose Id equals device.Id. When no such row exists, no
        /// row is changed.
        /// </summary>
        public void DeviceUpdate(Device device)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("Update Device SET Id = @Id ,Name = @Name  ,Ip = @Ip ,FaxConfigId = @FaxConfigId  ,PrintEnabled = @PrintEnabled WHERE Id = @Id ", conn);
                getDeviceAllSqlParameters(device, cmd);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Inserts a new row with the device's own Id and the Id of its FaxConfigOutbound.
        /// </summary>
        public void DeviceInsert(Device device)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO Device ( Id ,Name ,Ip ,FaxConfigId ,PrintEnabled ) VALUES ( @Id ,@Name ,@Ip ,@FaxConfigId ,@PrintEnabled ) ", conn);
                getDeviceAllSqlParameters(device, cmd);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Only the FaxConfigId is stored, so the full FaxConfigOutbound is fetched by that Id.
        /// When the column is DBNull, FaxConfigOutbound is left unset.
        /// </summary>
        private Device getDeviceFromSqlReaderRow(SQLiteDataReader reader)
        {
            Device device = new Device();
            if (reader["Id"] != DBNull.Value) device.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Name"] != DBNull.Value) device.Name = reader["Name"].ToString();
            if (reader["Ip"] != DBNull.Value) device.Ip = reader["Ip"].ToString();
            if (reader["FaxConfigId"] != DBNull.Value) device.FaxConfigOutbound = this.FaxConfigOutboundGetById(Guid.Parse(reader["FaxConfigId"].ToString()));
            // PrintEnabled is cast directly from the column value to Boolean.
            if (reader["PrintEnabled"] != DBNull.Value) device.PrintEnabled = (Boolean)reader["PrintEnabled"];
            return device;
        }
        /// <summary>
        /// device.FaxConfigOutbound must be non-null, because its Id is read here without a check.
        /// </summary>
        private void getDeviceAllSqlParameters(Device device, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", device.Id.ToString());
            cmd.Parameters.AddWithValue("@Name", device.Name == null ? DBNull.Value : (object)device.Name);
            cmd.Parameters.AddWithValue("@Ip", device.Ip == null ? DBNull.Value : (object)device.Ip);
            // Only the Id of the fax config is written; getDeviceFromSqlReaderRow later rebuilds
            // the object from it.
            cmd.Parameters.AddWithValue("@FaxConfigId", device.FaxConfigOutbound.Id.ToString());
            cmd.Parameters.AddWithValue("@PrintEnabled", device.PrintEnabled);
        }
        #endregion

        #region TABLE: Alert
        /// <summary>
        /// Inserts one alert row; the column values come from getAlertAllSqlParameters.
        /// </summary>
        public void AlertInsert(Alert alert)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO ALERT( Id ,createdutc ,NodeName ,Controller ,Message ) VALUES ( @Id  ,@CreatedUtc  ,@NodeName  ,@Controller  ,@Message ) ", conn);
                this.getAlertAllSqlParameters(alert, cmd);

                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Overwrites every column of the alert with the same Id. When no row matches, nothing
        /// changes.
        /// </summary>
        public void AlertUpdate(Alert alert)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("UPDATE Alert SET Id = @Id ,CreatedUtc = @CreatedUtc ,NodeName = @NodeName ,Controller = @Controller ,Message = @Message WHERE Id = @Id ", conn);
                this.getAlertAllSqlParameters(alert, cmd);

                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Only alert.Id is used to pick the row to delete.
        /// </summary>
        public void AlertDelete(Alert alert)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Alert WHERE Id = @Id", conn);
                cmd.Parameters.AddWithValue("@Id", alert.Id.ToString());
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Both bounds are exclusive, so an alert created exactly at startUtc or endUtc is not
        /// returned. A null bound is bound as SQL NULL, and a comparison with NULL is never true,
        /// so passing null for either argument returns an empty list.
        /// </summary>
        public List<Alert> AlertGetByDateRange(DateTime? startUtc, DateTime? endUtc)
        {
            List<Alert> alertList = new List<Alert>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[CreatedUtc] ,[NodeName] ,[Controller] ,[Message] FROM Alert WHERE CreatedUtc > @StartUtc AND CreatedUtc < @EndUtc ", conn);
                cmd.Parameters.AddWithValue("@StartUtc", startUtc == null ? DBNull.Value : (object)startUtc);
                cmd.Parameters.AddWithValue("@EndUtc", endUtc == null ? DBNull.Value : (object)endUtc);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        alertList.Add(this.getAlertFromSqlReaderRow(reader));
                    }
                }
            }
            return alertList;
        }
        /// <summary>
        /// Returns the alert with this Id, or null when none exists.
        /// </summary>
        public Alert AlertGet(Guid id)
        {
            Alert alert = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[CreatedUtc] ,[NodeName] ,[Controller] ,[Message] FROM Alert WHERE Id = @Id ", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        alert = this.getAlertFromSqlReaderRow(reader);
                    }
                }
            }
            return alert;
        }

        /// <summary>
        /// CreatedUtc is stored as text to whole seconds, so a time of 10:15:30.750 is saved as
        /// 10:15:30. A null CreatedUtc is stored as SQL NULL.
        /// </summary>
        private void getAlertAllSqlParameters(Alert alert, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", alert.Id.ToString());
            cmd.Parameters.AddWithValue("@CreatedUtc", alert.CreatedUtc == null ? DBNull.Value : (object)alert.CreatedUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@NodeName", alert.NodeName == null ? DBNull.Value : (object)alert.NodeName);
            cmd.Parameters.AddWithValue("@Controller", alert.Controller == null ? DBNull.Value : (object)alert.Controller);
            cmd.Parameters.AddWithValue("@Message", alert.Message == null ? DBNull.Value : (object)alert.Message);
        }
        /// <summary>
        /// CreatedUtc is cast directly from the column value to DateTime.
        /// </summary>
        private Alert getAlertFromSqlReaderRow(SQLiteDataReader reader)
        {
            Alert alert = new Alert();
            if (reader["Id"] != DBNull.Value) alert.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["CreatedUtc"] != DBNull.Value) alert.CreatedUtc = (DateTime)reader["CreatedUtc"];
            if (reader["NodeName"] != DBNull.Value) alert.NodeName = reader["NodeName"].ToString();
            if (reader["Controller"] != DBNull.Value) alert.Controller = reader["Controller"].ToString();
            if (reader["Message"] != DBNull.Value) alert.Message = reader["Message"].ToString();
            return alert;
        }
        #endregion

        #region TABLE: Lease
        /// <summary>
        /// Tries to take a lease for one LeaseInfo and Type pair. In a single batch, it first
        /// deletes every expired lease and then inserts this lease only if no row with the same
        /// LeaseInfo and Type is left. For example, if node A holds a lease on a given LeaseInfo
        /// that has not expired, node B's claim inserts nothing; once A's ExpireUtc has passed, the
        /// delete removes A's row and B's insert goes through.
        /// </summary>
        public int LeaseClaim(Lease lease)
        {
            int updateCount = 0;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                // Running the delete first lets a lease whose time has run out be taken over in
                // the same call. The NOT EXISTS check makes the insert depend on the current
                // contents of the table.
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Lease WHERE ExpireUtc < @NowUtc; "
                                                        + "INSERT INTO [Lease] ([Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc]) "
                                                        + "SELECT @Id ,@Type ,@NodeClaim ,@LeaseInfo ,@StartUtc ,@ExpireUtc "
                                                        + "WHERE NOT EXISTS ("
                                                        + "SELECT * FROM Lease WHERE LeaseInfo = @LeaseInfo AND [Type] = @Type); ", conn);
                getLeaseAllSqlParameters(lease, cmd);
                // NowUtc uses the same text format as the stored ExpireUtc. That format orders by
                // time when compared as text, so "<" between the two works.
                cmd.Parameters.AddWithValue("@NowUtc", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
                // The value returned is ExecuteNonQuery's row count for the whole batch.
                updateCount = cmd.ExecuteNonQuery();
            }
            return updateCount;
        }
        /// <summary>
        /// A plain insert with no existence check and no removal of expired leases, unlike
        /// LeaseClaim.
        /// </summary>
        public void LeaseInsert(Lease lease)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO [Lease] ([Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc]) "
                                                    + "VALUES ( @Id ,@Type ,@NodeClaim ,@LeaseInfo ,@StartUtc ,@ExpireUtc ) ", conn);
                getLeaseAllSqlParameters(lease, cmd);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Overwrites every column of the lease with the same Id, including NodeClaim and
        /// ExpireUtc. When no row matches, nothing changes.
        /// </summary>
        public void LeaseUpdate(Lease lease)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("UPDATE [Lease] SET Id = @Id  ,[Type] = @Type ,NodeClaim = @NodeClaim ,LeaseInfo = @LeaseInfo ,StartUtc = @StartUtc ,ExpireUtc = @ExpireUtc WHERE Id = @Id ", conn);
                getLeaseAllSqlParameters(lease, cmd);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Deletes a single lease by Id; an unknown Id changes nothing.
        /// </summary>
        public void LeaseDelete(Guid id)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM[Lease] WHERE Id = @Id", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes leases whose ExpireUtc is strictly earlier than the given time, compared as text
        /// in the shared timestamp format. A null argument is bound as SQL NULL and matches no row.
        /// </summary>
        public void LeaseDeleteAllExpired(DateTime? expireUtc)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("\tDELETE FROM [Lease] WHERE ExpireUtc < @ExpireUtc ", conn);
                cmd.Parameters.AddWithValue("@ExpireUtc", expireUtc == null ? DBNull.Value : (object)expireUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns every lease whose NodeClaim equals nodeName, whether or not it has expired, or
        /// an empty list when there are none.
        /// </summary>
        public List<Lease> LeaseGetByNode(string nodeName)
        {
            List<Lease> leaseList = new List<Lease>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc] FROM [Lease] WHERE NodeClaim = @NodeClaim ", conn);
                cmd.Parameters.AddWithValue("@NodeClaim", nodeName);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        leaseList.Add(this.getLeaseFromSqlReaderRow(reader));
                    }
                }
            }
            return leaseList;
        }
        /// <summary>
        /// Returns the lease with this Id, or null when none exists.
        /// </summary>
        public Lease LeaseGetById(Guid id)
        {
            Lease lease = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Type] ,[NodeClaim] ,[LeaseInfo] ,[StartUtc] ,[ExpireUtc] FROM [Lease] WHERE Id = @Id ", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        lease = this.getLeaseFromSqlReaderRow(reader);
                    }
                }
            }
            return lease;
        }

        /// <summary>
        /// The parameter set shared by LeaseClaim, LeaseInsert and LeaseUpdate. Type and NodeClaim
        /// are bound as they are. LeaseInfo may be null, and StartUtc and ExpireUtc are formatted
        /// to whole seconds to match the NowUtc comparisons.
        /// </summary>
        private void getLeaseAllSqlParameters(Lease lease, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", lease.Id.ToString());
            cmd.Parameters.AddWithValue("@Type", lease.Type);
            cmd.Parameters.AddWithValue("@LeaseInfo", lease.LeaseInfo == null ? DBNull.Value : (object)lease.LeaseInfo);
            cmd.Parameters.AddWithValue("@NodeClaim", lease.NodeClaim);
            cmd.Parameters.AddWithValue("@StartUtc", lease.StartUtc == null ? DBNull.Value : (object)lease.StartUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@ExpireUtc", lease.ExpireUtc == null ? DBNull.Value : (object)lease.ExpireUtc.Value.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        #endregion
    }
}
