/*
 * Keeps three SQLite cache tables (contacts, products and login records) in step with lists passed
 * in, and reads them back as model objects. Each cache follows one pattern: a sync method inserts
 * or updates every incoming item, then deletes cached rows whose Id is missing from the list.
 * Lookups return one row by Id or all rows, and private helpers bind an object's fields to named
 * parameters or rebuild an object from a reader row. Every public method opens its own connection
 * from the shared connectionString field. Sync methods call lookups that open further connections
 * while the outer one stays open.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SELVILOR.SDK.Models;
using System.Xml.Serialization;
using System.IO;
namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalFileNew : IDal
    {
        /// <summary>
        /// Makes ContactCache mirror the given list exactly. Rows are inserted or overwritten
        /// first, and leftovers are deleted last. No transaction is used, so each statement commits
        /// on its own and an exception midway leaves earlier rows already written. An empty list
        /// inserts nothing and then deletes every cached contact. A null list throws in the first
        /// foreach.
        /// </summary>
        public void ContactCacheUpdate(List<Contact> contacts)
        {
            // This connection runs only the insert, update and delete commands. The existence
            // check and the full reread each open a separate connection of their own.
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                // Duplicate Ids in the list are handled in order. If the list holds Id A twice,
                // the first pass inserts A. The second pass then finds that committed row and
                // updates it, so the later entry's values remain.
                foreach (var contact in contacts)
                {
                    // Choosing insert or update by a prior lookup decides which of the two
                    // statements runs. The row count itself is not checked, so an update that
                    // matches nothing raises no error.
                    if (ContactGetById(contact.Id) == null)
                    {
                        //insert
                        SQLiteCommand cmd = new SQLiteCommand("INSERT INTO [ContactCache] " +
                            " ( [Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName] ) " +
                            " Values ( @Id ,@Title ,@FirstName ,@LastName ,@CompanyName ,@Email ,@FaxNumber ,@MobileNumber ,@PhoneNumber ,@Type ,@OwnerId ,@OwnerDisplayName ) ", conn);
                        // The insert and the update use the same parameter names, so one binding
                        // helper serves both statements.
                        getContactAllSqlParameters(contact, cmd);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        //update
                        SQLiteCommand cmd = new SQLiteCommand("UPDATE [ContactCache] SET " +
                            " [Id] = @Id " +
                            ",[Title] = @Title " +
                            ",[FirstName]= @FirstName " +
                            ",[LastName]= @LastName " +
                            ",[CompanyName]= @CompanyName " +
                            ",[Email]= @Email " +
                            ",[FaxNumber]= @FaxNumber " +
                            ",[MobileNumber]= @MobileNumber " +
                            ",[PhoneNumber]= @PhoneNumber " +
                            ",[Type]= @Type " +
                            ",[OwnerId]= @OwnerId " +
                            ",[OwnerDisplayName]= @OwnerDisplayName " +
                            "WHERE Id = @Id ", conn);
                        // The SET list also writes Id = @Id. Since the WHERE matches the same Id,
                        // the key value stays the same.
                        getContactAllSqlParameters(contact, cmd);
                        cmd.ExecuteNonQuery();

                    }
                }

                //Delete remaining cached Contacts that were removed from the global contacts
                var contactCache = ContactGetAll();
                // The cache is reread after all upserts, so freshly inserted rows also appear
                // here. They survive because each of them has a matching Id in the list.
                foreach (var cc in contactCache)
                {
                    // The flag starts true and is cleared by any match. Each cached row is
                    // compared against every incoming contact, so the work grows with cached count
                    // times list count.
                    bool delete = true; // true if contact was removed from the global contact cache

                    // There is no break on a match. Scanning further only sets the flag to false
                    // again.
                    foreach (var contact in contacts)
                    {
                        if (cc.Id == contact.Id)
                        {
                            delete = false;
                        }
                    }

                    // A row is deleted only when no incoming contact shares its Id. Fields that
                    // differ never cause a delete.
                    if (delete == true)
                    {
                        //delete row
                        SQLiteCommand cmd = new SQLiteCommand("DELETE FROM[ContactCache] WHERE Id = @Id", conn);
                        // The Id is bound as Guid text, the same form the insert helper writes.
                        // The text comparison in WHERE therefore matches rows this class created.
                        cmd.Parameters.AddWithValue("@Id", cc.Id.ToString());
                        cmd.ExecuteNonQuery();
                    }

                }


            }

        }

        /// <summary>
        /// Returns the contact whose stored Id text equals the Guid's string form, or null when no
        /// row matches. Only the first row read is used.
        /// </summary>
        public Contact ContactGetById(Guid id)
        {
            Contact result = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName] " +
                    " FROM [ContactCache] WHERE Id = @Id ", conn);
                // Guid.ToString() gives the lowercase hyphenated 36-character form. Rows whose Id
                // was stored in another text form would not match here.
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // If zero rows match, Read returns false and result stays null. Callers such
                    // as ContactCacheUpdate rely on that null to choose insert.
                    if (reader.Read())
                    {
                        result = getContactFromSqlReaderRow(reader);
                    }
                }
            }


            return result;
        }
        /// <summary>
        /// The contactVisibility argument is not used in the query. Rows are selected by OwnerId
        /// alone, and an unknown owner yields an empty list rather than null.
        /// </summary>
        public List<Contact> ContactGetByOwner(ContactVisibility contactVisibility, Guid ownerId)
        {
            var result = new List<Contact>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName] " +
                    " FROM [ContactCache] WHERE OwnerId = @OwnerId ", conn);
                // The owner Guid is compared as text, in the same string form that
                // getContactAllSqlParameters stores.
                cmd.Parameters.AddWithValue("@OwnerId", ownerId.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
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
        /// Reads every cached contact in whatever order SQLite returns them, since there is no
        /// ORDER BY. An empty table gives an empty list.
        /// </summary>
        public List<Contact> ContactGetAll()
        {
            var result = new List<Contact>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT [Id] ,[Title] ,[FirstName] ,[LastName] ,[CompanyName] ,[Email] ,[FaxNumber] ,[MobileNumber] ,[PhoneNumber] ,[Type] ,[OwnerId] ,[OwnerDisplayName] " +
                    " FROM [ContactCache] ", conn);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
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
        /// Builds a Contact from the reader's current row by column name. Each NULL column leaves
        /// the property at the value a new Contact already has, so NULL Title stays whatever the
        /// constructor set.
        /// </summary>
        private Contact getContactFromSqlReaderRow(SQLiteDataReader reader)
        {
            Contact result = new Contact();
            // Guid.Parse throws FormatException if the stored text is not a valid Guid. One bad
            // row therefore aborts the whole read that called this helper.
            if (reader["Id"] != DBNull.Value) result.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Title"] != DBNull.Value) result.Title = reader["Title"].ToString();
            if (reader["FirstName"] != DBNull.Value) result.FirstName = reader["FirstName"].ToString();
            if (reader["LastName"] != DBNull.Value) result.LastName = reader["LastName"].ToString();
            if (reader["CompanyName"] != DBNull.Value) result.CompanyName = reader["CompanyName"].ToString();
            if (reader["Email"] != DBNull.Value) result.Email = reader["Email"].ToString();
            if (reader["FaxNumber"] != DBNull.Value) result.FaxNumber = reader["FaxNumber"].ToString();
            if (reader["MobileNumber"] != DBNull.Value) result.MobileNumber = reader["MobileNumber"].ToString();
            if (reader["PhoneNumber"] != DBNull.Value) result.PhoneNumber = reader["PhoneNumber"].ToString();
            // Type is cast directly from the boxed reader value to the enum rather than parsed
            // from text, unlike the string and Guid columns.
            if (reader["Type"] != DBNull.Value) result.Type = (ContactVisibility)reader["Type"];
            if (reader["OwnerId"] != DBNull.Value) result.OwnerId = Guid.Parse(reader["OwnerId"].ToString());
            if (reader["OwnerDisplayName"] != DBNull.Value) result.OwnerDisplayName = reader["OwnerDisplayName"].ToString();


            return result;
        }
        /// <summary>
        /// Binds all twelve contact columns by name, so the order of AddWithValue calls does not
        /// matter to the SQL. The command must not already hold these names.
        /// </summary>
        private void getContactAllSqlParameters(Contact contact, SQLiteCommand cmd)
        {
            // Guids are written as text so they compare equal to the id.ToString() values the
            // lookups bind.
            cmd.Parameters.AddWithValue("@Id", contact.Id.ToString());
            // The object cast lets ?? choose between a string and DBNull. A null property then
            // becomes SQL NULL instead of a missing parameter value.
            cmd.Parameters.AddWithValue("@Title", (object)contact.Title ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@FirstName", (object)contact.FirstName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@LastName", (object)contact.LastName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CompanyName", (object)contact.CompanyName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Email", (object)contact.Email ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@FaxNumber", (object)contact.FaxNumber ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@MobileNumber", (object)contact.MobileNumber ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@PhoneNumber", (object)contact.PhoneNumber ?? DBNull.Value);
            // Type is bound as the enum value itself with no null check. The cast to object only
            // boxes it.
            cmd.Parameters.AddWithValue("@Type", (object)contact.Type);
            cmd.Parameters.AddWithValue("@OwnerId", contact.OwnerId.ToString());
            cmd.Parameters.AddWithValue("@OwnerDisplayName", (object)contact.OwnerDisplayName ?? DBNull.Value);

        }

        /// <summary>
        /// Same single-row pattern as ContactGetById, run against ProductCache. It returns null
        /// when the Id is absent and otherwise the first matching row.
        /// </summary>
        public Product ProductGetById(Guid id)
        {
            Product result = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT  Id " +
                    " ,Name " +
                    " ,InboundNumber " +
                    " ,InboundCSID " +
                    " ,OutboundANI " +
                    " ,OutboundCSID " +
                    " ,FaxHeader " +
                    " ,DefaultCoverPageId " +
                    " ,Detail " +
                    "FROM ProductCache WHERE Id = @Id ", conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Only one Read is made. Any further rows with the same Id are ignored.
                    if (reader.Read())
                    {
                        result = getProductFromSqlReaderRow(reader);
                    }
                }
            }


            return result;
        }
        /// <summary>
        /// Returns all cached products, or an empty list when the table is empty. Row order is not
        /// fixed because there is no ORDER BY.
        /// </summary>
        public List<Product> ProductGetAll()
        {
            var result = new List<Product>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT  Id " +
                    " ,Name " +
                    " ,InboundNumber " +
                    " ,InboundCSID " +
                    " ,OutboundANI " +
                    " ,OutboundCSID " +
                    " ,FaxHeader " +
                    " ,DefaultCoverPageId " +
                    " ,Detail " +
                    "FROM ProductCache ", conn);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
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
        /// Mirrors the contact sync for ProductCache. Every listed product is inserted or
        /// overwritten, then cached products whose Id is absent from the list are deleted. An empty
        /// list clears the table, and no transaction spans the steps.
        /// </summary>
        public void ProductCacheUpdate(List<Product> products)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                foreach (var product in products)
                {
                    // ProductGetById opens its own connection. Earlier inserts in this loop are
                    // already committed there, so a repeated Id later in the list takes the update
                    // path.
                    if (ProductGetById(product.Id) == null)
                    {
                        //insert
                        SQLiteCommand cmd = new SQLiteCommand("INSERT INTO ProductCache " +
                            " ( Id " +
                            " ,Name " +
                            " ,InboundNumber " +
                            " ,InboundCSID " +
                            " ,OutboundANI " +
                            " ,OutboundCSID " +
                            " ,FaxHeader " +
                            " ,DefaultCoverPageId " +
                            " ,Detail " +
                            " ) " +
                            " Values ( " +
                            " @Id  " +
                            " ,@Name " +
                            " ,@InboundNumber " +
                            " ,@InboundCSID " +
                            " ,@OutboundANI " +
                            " ,@OutboundCSID " +
                            " ,@FaxHeader " +
                            " ,@DefaultCoverPageId " +
                            " ,@Detail " +
                            " ) ", conn);
                        // Insert and update share getProductAllSqlParameters, so both statements
                        // bind the same nine names.
                        getProductAllSqlParameters(product, cmd);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        //update
                        SQLiteCommand cmd = new SQLiteCommand("UPDATE ProductCache SET " +
                            " Id = @Id " +
                            " ,Name = @Name " +
                            " ,InboundNumber = @InboundNumber " +
                            " ,InboundCSID = @InboundCSID " +
                            " ,OutboundANI = @OutboundANI " +
                            " ,OutboundCSID = @OutboundCSID " +
                            " ,FaxHeader = @FaxHeader " +
                            " ,DefaultCoverPageId = @DefaultCoverPageId " +
                            " ,Detail = @Detail " +
                            "WHERE Id = @Id ", conn);
                        getProductAllSqlParameters(product, cmd);
                        cmd.ExecuteNonQuery();

                    }
                }

                //Delete remaining cached Productss that were removed from the global Productss
                var productCache = ProductGetAll();
                // Each product row read back is kept if any incoming product has the same Id. For
                // example, with cached A, B and C and an incoming list of A and C, only B is
                // deleted.
                foreach (var pc in productCache)
                {
                    bool delete = true; // true if Products was removed from the global Products cache

                    foreach (var product in products)
                    {
                        if (pc.Id == product.Id)
                        {
                            delete = false;
                        }
                    }

                    if (delete == true)
                    {
                        //delete row
                        SQLiteCommand cmd = new SQLiteCommand("DELETE FROM ProductCache WHERE Id = @Id", conn);
                        cmd.Parameters.AddWithValue("@Id", pc.Id.ToString());
                        cmd.ExecuteNonQuery();
                    }

                }
            }
        }
        /// <summary>
        /// Returns products whose column, named by the enum member, compares to value with the
        /// given operator. field.ToString() becomes the column name in the SQL text, while value is
        /// bound as a parameter. An empty result is an empty list.
        /// </summary>
        public List<Product> ProductGetByFilter(WfProductConfigMapField field, string value, string comparisonOperator = "=")
        {
            var result = new List<Product>();
            // These are the only operator spellings accepted. LIKE forms use SQLite pattern
            // matching on the bound value, for example a value of "%44%".
            var allowedOperators = new[] { "=", "<>", "!=", "<", ">", "<=", ">=", "LIKE", "NOT LIKE" };
            // The check trims and uppercases a copy, so "like" or " >= " pass. Anything else, such
            // as "~", or a null operator is replaced by "=".
            if (comparisonOperator == null || Array.IndexOf(allowedOperators, comparisonOperator.Trim().ToUpperInvariant()) < 0) comparisonOperator = "=";
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                // The column name and operator are joined into the query text because SQL
                // parameters can only carry values. With field InboundNumber and operator "=", the
                // clause reads "InboundNumber = @Value".
                string sqlQuery = "SELECT  " +
                    " Id " +
                    " ,Name  " +
                    " ,InboundNumber  " +
                    " ,InboundCSID  " +
                    " ,OutboundANI  " +
                    " ,OutboundCSID  " +
                    " ,FaxHeader  " +
                    " ,DefaultCoverPageId  " +
                    " ,Detail" +
                    " FROM ProductCache WHERE " +
                    field.ToString() + " " + comparisonOperator + " @Value ";
                SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                // A null value binds SQL NULL. With "=", "<>" or LIKE, a comparison against NULL
                // is never true in SQL, so the result is empty.
                cmd.Parameters.AddWithValue("@Value", (object)value ?? DBNull.Value);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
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
        /// Binds all nine product columns by name for the insert and update in ProductCacheUpdate.
        /// Nullable strings become SQL NULL.
        /// </summary>
        private void getProductAllSqlParameters(Product product, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", product.Id.ToString());
            cmd.Parameters.AddWithValue("@Name", (object)product.Name ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@InboundNumber", (object)product.InboundNumber ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@InboundCSID", (object)product.InboundCSID ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@OutboundANI", (object)product.OutboundANI ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@OutboundCSID", (object)product.OutboundCSID ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@FaxHeader", (object)product.FaxHeader ?? DBNull.Value);
            // DefaultCoverPageId is written through ToString with no DBNull fallback, matching how
            // getProductFromSqlReaderRow parses it back as a Guid.
            cmd.Parameters.AddWithValue("@DefaultCoverPageId", product.DefaultCoverPageId.ToString());
            cmd.Parameters.AddWithValue("@Detail", (object)product.Detail ?? DBNull.Value);
        }
        /// <summary>
        /// Rebuilds a Product from the current row. Both Guid columns go through Guid.Parse, so
        /// malformed text throws, and NULL columns keep the new object's defaults.
        /// </summary>
        private Product getProductFromSqlReaderRow(SQLiteDataReader reader)
        {
            var result = new Product();
            // Columns are read by name, so their order in the SELECT does not affect the mapping.
            if (reader["Id"] != DBNull.Value) result.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Name"] != DBNull.Value) result.Name = reader["Name"].ToString();
            if (reader["InboundNumber"] != DBNull.Value) result.InboundNumber = reader["InboundNumber"].ToString();
            if (reader["InboundCSID"] != DBNull.Value) result.InboundCSID = reader["InboundCSID"].ToString();
            if (reader["OutboundCSID"] != DBNull.Value) result.OutboundCSID = reader["OutboundCSID"].ToString();
            if (reader["OutboundANI"] != DBNull.Value) result.OutboundANI = reader["OutboundANI"].ToString();
            if (reader["FaxHeader"] != DBNull.Value) result.FaxHeader = reader["FaxHeader"].ToString();
            // A NULL DefaultCoverPageId leaves the property as constructed. Non-null text must be
            // a valid Guid.
            if (reader["DefaultCoverPageId"] != DBNull.Value) result.DefaultCoverPageId = Guid.Parse(reader["DefaultCoverPageId"].ToString());
            if (reader["Detail"] != DBNull.Value) result.Detail = reader["Detail"].ToString();
            return result;
        }

        /// <summary>
        /// Returns the login record with the given Id, or null when none exists. It is used by
        /// LoginInfoCacheUpdate to choose between insert and update.
        /// </summary>
        public LoginInfo LoginInfoGetById(Guid id)
        {
            LoginInfo result = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                string sqlQuery = "SELECT  Id " +
                    " ,PrimaryAccountId " +
                    " ,DefaultProductId " +
                    " ,NameId " +
                    " ,UserName " +
                    " ,IdentityName " +
                    " ,Acls " +
                    " ,EmrUserId " +
                    " ,EmrGroupId " +
                    " ,DefaultCoverPageId " +
                    " ,ContactEmail" +
                    " ,ADSyncKey " +
                    "FROM LoginInfoCache WHERE Id = @Id ";

                SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                cmd.Parameters.AddWithValue("@Id", id.ToString());
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = getLoginInfoFromSqlReaderRow(reader);
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Looks a login record up by its ADSyncKey text rather than its Id. When several rows
        /// share the key, only the first one read is returned.
        /// </summary>
        public LoginInfo LoginInfoGetByAdSyncKey(string adSyncKey)
        {
            LoginInfo result = null;
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                string sqlQuery = "SELECT  Id " +
                    " ,PrimaryAccountId " +
                    " ,DefaultProductId " +
                    " ,NameId " +
                    " ,UserName " +
                    " ,IdentityName " +
                    " ,Acls " +
                    " ,EmrUserId " +
                    " ,EmrGroupId " +
                    " ,DefaultCoverPageId " +
                    " ,ContactEmail" +
                    " ,ADSyncKey " +
                    "FROM LoginInfoCache WHERE ADSyncKey = @ADSyncKey ";

                SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                // The key string is bound as given. A null key binds NULL, and "ADSyncKey = NULL"
                // matches no row in SQL, so the method returns null.
                cmd.Parameters.AddWithValue("@ADSyncKey", adSyncKey);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Zero matching rows leave result at null.
                    if (reader.Read())
                    {
                        result = getLoginInfoFromSqlReaderRow(reader);
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// Reads every cached login record through the same row mapper as the single-row lookups.
        /// It returns an empty list for an empty table.
        /// </summary>
        public List<LoginInfo> LoginInfoGetAll()
        {
            var result = new List<LoginInfo>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                string sqlQuery = "SELECT  Id " +
                    " ,PrimaryAccountId " +
                    " ,DefaultProductId " +
                    " ,NameId " +
                    " ,UserName " +
                    " ,IdentityName " +
                    " ,Acls " +
                    " ,EmrUserId " +
                    " ,EmrGroupId " +
                    " ,DefaultCoverPageId " +
                    " ,ContactEmail" +
                    " ,ADSyncKey " +
                    "FROM LoginInfoCache ";
                SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(getLoginInfoFromSqlReaderRow(reader));
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Synchronises LoginInfoCache the same way as the contact and product caches. Upserts come
        /// first, then login rows absent from the list are deleted. An empty list clears the table,
        /// and a failure partway leaves the earlier statements committed.
        /// </summary>
        public void LoginInfoCacheUpdate(List<LoginInfo> loginInfos)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();

                foreach (var loginInfo in loginInfos)
                {
                    // A null here means no committed row has this Id. A later duplicate of the
                    // same Id in the list therefore updates the row inserted earlier in this loop.
                    if (LoginInfoGetById(loginInfo.Id) == null)
                    {
                        //insert
                        string sqlQuery = "INSERT INTO LoginInfoCache " +
                            " ( Id " +
                            " ,PrimaryAccountId " +
                            " ,DefaultProductId " +
                            " ,NameId " +
                            " ,UserName " +
                            " ,IdentityName " +
                            " ,Acls " +
                            " ,EmrUserId " +
                            " ,EmrGroupId " +
                            " ,DefaultCoverPageId " +
                            " ,ContactEmail" +
                            " ,ADSyncKey " +
                            " ) VALUES ( " +
                            " @Id " +
                            " ,@PrimaryAccountId " +
                            " ,@DefaultProductId " +
                            " ,@NameId " +
                            " ,@UserName " +
                            " ,@IdentityName " +
                            " ,@Acls " +
                            " ,@EmrUserId " +
                            " ,@EmrGroupId " +
                            " ,@DefaultCoverPageId " +
                            " ,@ContactEmail" +
                            " ,@ADSyncKey " +
                            " ) ";
                        SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                        // Binding can throw before ExecuteNonQuery runs, for instance on the
                        // Contact dereference or ACL serialisation inside the helper. That record
                        // is then not written, while earlier ones already are.
                        getLoginInfoAllSqlParameters(loginInfo, cmd);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        //update
                        string sqlQuery = "UPDATE LoginInfoCache SET " +
                            " Id = @Id " +
                            " ,PrimaryAccountId = @PrimaryAccountId " +
                            " ,DefaultProductId = @DefaultProductId " +
                            " ,NameId = @NameId " +
                            " ,UserName = @UserName " +
                            " ,IdentityName = @IdentityName " +
                            " ,Acls = @Acls " +
                            " ,EmrUserId = @EmrUserId " +
                            " ,EmrGroupId = @EmrGroupId " +
                            " ,DefaultCoverPageId = @DefaultCoverPageId " +
                            " ,ContactEmail = @ContactEmail" +
                            " ,ADSyncKey = @ADSyncKey " +
                            "WHERE Id = @Id ";

                        SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                        getLoginInfoAllSqlParameters(loginInfo, cmd);
                        cmd.ExecuteNonQuery();

                    }
                }

                //Delete remaining cached LoginInfos that were removed from the global LoginInfos
                var loginInfoCache = LoginInfoGetAll();
                // Every cached login row is checked against the whole incoming list by Id. Rows
                // with no match are deleted one statement at a time.
                foreach (var mc in loginInfoCache)
                {
                    bool delete = true; // true if LoginInfos was removed from the global LoginInfos cache

                    foreach (var loginInfo in loginInfos)
                    {
                        if (mc.Id == loginInfo.Id)
                        {
                            delete = false;
                        }
                    }

                    if (delete == true)
                    {
                        //delete row
                        string sqlQuery = "DELETE FROM LoginInfoCache WHERE Id = @Id";
                        SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                        cmd.Parameters.AddWithValue("@Id", mc.Id.ToString());
                        cmd.ExecuteNonQuery();
                    }

                }
            }
        }

        /// <summary>
        /// Filters login records on the column named by the enum member, always using "=". The
        /// value is bound as a parameter, and a null value binds NULL, which matches nothing.
        /// </summary>
        public List<LoginInfo> LoginInfoGetByFilter(WfLoginConfigMapField field, string value)
        {
            var result = new List<LoginInfo>();
            using (SQLiteConnection conn = new SQLiteConnection(this.connectionString))
            {
                conn.Open();
                // field.ToString() is the enum member's name and must equal a LoginInfoCache
                // column for the query to prepare.
                string sqlQuery = "SELECT " +
                    "    Id " +
                    "    ,PrimaryAccountId " +
                    "    ,DefaultProductId " +
                    "    ,NameId " +
                    "    ,UserName " +
                    "    ,IdentityName " +
                    "    ,Acls " +
                    " ,EmrUserId " +
                    " ,EmrGroupId " +
                    " ,DefaultCoverPageId " +
                    " ,ContactEmail" +
                    " ,ADSyncKey " +
                    " FROM LoginInfoCache " +
                    " WHERE " + field.ToString() + " = @Value ";
                SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn);
                // The object cast lets ?? fall back to DBNull.Value, so a null string still
                // produces a bound parameter.
                cmd.Parameters.AddWithValue("@Value", (object)value ?? DBNull.Value);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(getLoginInfoFromSqlReaderRow(reader));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Binds all twelve login columns by name. ContactEmail comes from the nested Contact
        /// object, and the ACL list is stored as one XML string.
        /// </summary>
        private void getLoginInfoAllSqlParameters(LoginInfo loginInfo, SQLiteCommand cmd)
        {
            cmd.Parameters.AddWithValue("@Id", loginInfo.Id.ToString());
            // PrimaryAccountId, DefaultProductId and DefaultCoverPageId are written through
            // ToString with no NULL fallback.
            cmd.Parameters.AddWithValue("@PrimaryAccountId", loginInfo.PrimaryAccountId.ToString());
            cmd.Parameters.AddWithValue("@DefaultProductId", loginInfo.DefaultProductId.ToString());
            cmd.Parameters.AddWithValue("@NameId", (object)loginInfo.NameId ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@UserName", (object)loginInfo.UserName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@IdentityName", (object)loginInfo.IdentityName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@EmrUserId", (object)loginInfo.EMRUserId ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@EmrGroupId", (object)loginInfo.EMRGroupId ?? DBNull.Value);
            // This reads loginInfo.Contact.Email, so loginInfo.Contact must be non-null. A null
            // Contact throws NullReferenceException, and only a null Email becomes SQL NULL.
            cmd.Parameters.AddWithValue("@ContactEmail", (object)loginInfo.Contact.Email ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@DefaultCoverPageId", loginInfo.DefaultCoverPageId.ToString());
            cmd.Parameters.AddWithValue("@ADSyncKey", (object)loginInfo.ADSyncKey ?? DBNull.Value);

            // A null AclList is stored as SQL NULL, while an empty list is serialised to XML like
            // any other. Reading back can therefore tell "no list" from "empty list".
            if (loginInfo.AclList == null) cmd.Parameters.AddWithValue("@Acls", DBNull.Value);
            else
            {
                //Serialize
                StringWriter writer = new StringWriter();
                // XmlSerializer writes the whole List<LoginACL> into the StringWriter. Its text is
                // then bound as the Acls value, so every ACL entry must be XML-serialisable or
                // Serialize throws.
                var serializer = new XmlSerializer(typeof(List<LoginACL>));
                serializer.Serialize(writer, loginInfo.AclList);
                //Save it as a string
                cmd.Parameters.AddWithValue("@Acls", writer.ToString());
            }
        }
    }
}
