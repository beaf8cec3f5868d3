/*
 * Stores and reads Lease rows through stored procedures named after each operation. Insert and
 * update share one parameter builder, so both procedures receive the same six parameters, and both
 * readers share one row mapper. Each call opens its own connection and disposes it when the
 * command finishes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql
    {
        /// <summary>
        /// Adds a lease; the procedure receives every field, with null values sent as NULL.
        /// </summary>
        public void LeaseInsert(Lease lease)
        {
            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("LeaseInsert", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getLeaseAllSqlParameters(lease, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        public void LeaseUpdate(Lease lease)
        {
            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("LeaseUpdate", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getLeaseAllSqlParameters(lease, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        public void LeaseDelete(Guid id)
        {
            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("LeaseDelete", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A null expireUtc is sent as NULL; what a NULL cutoff means is decided inside the
        /// procedure.
        /// </summary>
        public void LeaseDeleteAllExpired(DateTime? expireUtc)
        {
            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("LeaseDeleteAllExpired", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@ExpireUtc", SqlDbType.DateTime).Value = (expireUtc != null) ? (object)expireUtc.GetValueOrDefault() : System.DBNull.Value;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every lease the procedure yields for the node, or an empty list when there are
        /// none.
        /// </summary>
        public List<Lease> LeaseGetByNode(string nodeName)
        {

            List<Lease> leaseList = new List<Lease>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("LeaseGetByNode", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@NodeName", SqlDbType.VarChar, 255).Value = nodeName;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Lease lease = getLeaseFromSqlReaderRow(reader);
                        
                        leaseList.Add(lease);
                    }
                }
            }

            return leaseList;
        }

        /// <summary>
        /// Returns null when no row has the given id; if several rows come back, only the first is
        /// read.
        /// </summary>
        public Lease LeaseGetById(Guid id)
        {
            Lease lease = null;

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("LeaseGetById", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        lease = getLeaseFromSqlReaderRow(reader);
                    }
                }
            }

            return lease;
        }

        /// <summary>
        /// The ?? turns a null field into DBNull.Value, because ADO.NET treats a parameter whose
        /// Value is null as not supplied rather than as SQL NULL. The (object) cast boxes a
        /// nullable DateTime with no value to null, so it also ends up as DBNull.
        /// </summary>
        private void getLeaseAllSqlParameters(Lease lease, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = lease.Id;
            cmd.Parameters.Add("@Type", SqlDbType.Int).Value = lease.Type;
            cmd.Parameters.Add("@NodeClaim", SqlDbType.VarChar, 255).Value = (object)lease.NodeClaim ?? System.DBNull.Value;
            cmd.Parameters.Add("@LeaseInfo", SqlDbType.VarChar, 255).Value = (object)lease.LeaseInfo ?? System.DBNull.Value;
            cmd.Parameters.Add("@StartUtc", SqlDbType.DateTime).Value = (object)lease.StartUtc ?? System.DBNull.Value;
            cmd.Parameters.Add("@ExpireUtc", SqlDbType.DateTime).Value = (object)lease.ExpireUtc ?? System.DBNull.Value;
        }

        /// <summary>
        /// Builds a Lease from the current row and sets only the fields whose column is not NULL,
        /// so NULL columns keep the Lease defaults. Id is read through its string form and
        /// Guid.Parse. Type is unboxed straight to Lease.LeaseType, which requires the column's
        /// boxed type to match the enum's underlying type.
        /// </summary>
        public Lease getLeaseFromSqlReaderRow(SqlDataReader reader)
        {
            Lease lease = new Lease();

            if (reader["Id"] != System.DBNull.Value) lease.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["Type"] != System.DBNull.Value) lease.Type = (Lease.LeaseType)reader["Type"];
            if (reader["NodeClaim"] != System.DBNull.Value) lease.NodeClaim = reader["NodeClaim"].ToString();
            if (reader["LeaseInfo"] != System.DBNull.Value) lease.LeaseInfo = reader["LeaseInfo"].ToString();
            if (reader["StartUtc"] != System.DBNull.Value) lease.StartUtc = (DateTime)reader["StartUtc"];
            if (reader["ExpireUtc"] != System.DBNull.Value) lease.ExpireUtc = (DateTime)reader["ExpireUtc"];

            return lease;
        }
    }
}
