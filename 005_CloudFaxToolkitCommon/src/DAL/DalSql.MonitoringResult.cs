/*
 * Persists MonitoringResult records through stored procedures, following the same pattern as the
 * lease data access. Insert and update share one parameter builder, the readers share one row
 * mapper, and each call uses a new connection. Four helpers also turn a List<string> or List<Guid>
 * into an XML string with XmlSerializer and back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.IO;

namespace CloudFaxToolkit.Common.DAL
{
    public partial class DalSql
    {
        /// <summary>
        /// Inserts using the full parameter set from getMonitoringResultAllSqlParameters.
        /// </summary>
        public void MonitoringResultInsert(MonitoringResult monitoringResult)
        {
            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("MonitoringResultInsert", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getMonitoringResultAllSqlParameters(monitoringResult, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        public void MonitoringResultUpdate(MonitoringResult monitoringResult)
        {
            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("MonitoringResultUpdate", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                getMonitoringResultAllSqlParameters(monitoringResult, cmd);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only the Id of the passed object is sent; its other fields are ignored.
        /// </summary>
        public void MonitoringResultDelete(MonitoringResult monitoringResult)
        {
            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("MonitoringResultDelete", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = monitoringResult.Id;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns all results of the given type. The enum travels as an Int parameter, so it is
        /// sent as its numeric value.
        /// </summary>
        public List<MonitoringResult> MonitoringResultGetByType(MonitoringType monitoringType)
        {

            List<MonitoringResult> results = new List<MonitoringResult>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("MonitoringResultGetByType", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@MonitoringType", SqlDbType.Int).Value = monitoringType;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        MonitoringResult MonitoringResult = getMonitoringResultFromSqlReaderRow(reader);
                        
                        results.Add(MonitoringResult);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Returns every row the procedure yields, or an empty list.
        /// </summary>
        public List<MonitoringResult> MonitoringResultGetAll()
        {

            List<MonitoringResult> results = new List<MonitoringResult>();

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("MonitoringResultGetAll", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        MonitoringResult MonitoringResult = getMonitoringResultFromSqlReaderRow(reader);
                        
                        results.Add(MonitoringResult);
                    }
                }
            }

            return results;
        }



        /// <summary>
        /// Returns null when no row has the id; otherwise the first row.
        /// </summary>
        public MonitoringResult MonitoringResultGet(Guid id)
        {
            MonitoringResult MonitoringResult = null;

            using (SqlConnection cn = new SqlConnection(this.connectionString))
            {
                cn.Open();

                SqlCommand cmd = new SqlCommand("MonitoringResultGet", cn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        MonitoringResult = getMonitoringResultFromSqlReaderRow(reader);
                    }
                }
            }

            return MonitoringResult;
        }
        private void getMonitoringResultAllSqlParameters(MonitoringResult monitoringResult, SqlCommand cmd)
        {
            cmd.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = monitoringResult.Id;
            cmd.Parameters.Add("@MonitoringType", SqlDbType.Int).Value = monitoringResult.MonitoringType;
            cmd.Parameters.Add("@Description", SqlDbType.VarChar, 255).Value = (object)monitoringResult.Description ?? System.DBNull.Value;
            cmd.Parameters.Add("@MonitoringResultInfo", SqlDbType.VarChar, -1).Value = (object)monitoringResult.MonitoringResultInfo ?? System.DBNull.Value;
        }

        /// <summary>
        /// NULL columns leave the new object's defaults in place. MonitoringType is unboxed from
        /// the column value, so the column's type must match the enum's underlying type or the cast
        /// throws InvalidCastException.
        /// </summary>
        private MonitoringResult getMonitoringResultFromSqlReaderRow(SqlDataReader reader)
        {
            MonitoringResult MonitoringResult = new MonitoringResult();

            if (reader["Id"] != System.DBNull.Value) MonitoringResult.Id = Guid.Parse(reader["Id"].ToString());
            if (reader["MonitoringType"] != System.DBNull.Value) MonitoringResult.MonitoringType = (MonitoringType)reader["MonitoringType"];
            if (reader["Description"] != System.DBNull.Value) MonitoringResult.Description = reader["Description"].ToString();
            if (reader["MonitoringResultInfo"] != System.DBNull.Value) MonitoringResult.MonitoringResultInfo = reader["MonitoringResultInfo"].ToString();

            return MonitoringResult;
        }

        /// <summary>
        /// Serializes the list with XmlSerializer into an XML document string. With default
        /// settings, a list of "a" and "b" becomes an ArrayOfString root holding two string
        /// elements, and the declaration names utf-16 because StringWriter reports that encoding. A
        /// null list throws NullReferenceException at GetType.
        /// </summary>
        private string stringListSerialize(List<string> myList)
        {

            StringWriter stringWriter = new StringWriter();

            XmlSerializer xmlSerializer = new XmlSerializer(myList.GetType());

            xmlSerializer.Serialize(stringWriter, myList);

            return stringWriter.ToString();

        }

        /// <summary>
        /// Reverses stringListSerialize. Input that is not the matching XML makes Deserialize throw
        /// InvalidOperationException, and a null string makes StringReader throw
        /// ArgumentNullException.
        /// </summary>
        private List<String> stringListDeserialize(String data)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<String>));

            List<String> myList = (List<String>)xmlSerializer.Deserialize(new StringReader(data));

            return myList;

        }

        /// <summary>
        /// Same as stringListSerialize for GUIDs: each Guid is written in its string form inside a
        /// guid element under an ArrayOfGuid root.
        /// </summary>
        private string guidListSerialize(List<Guid> myList)
        {

            StringWriter stringWriter = new StringWriter();

            XmlSerializer xmlSerializer = new XmlSerializer(myList.GetType());

            xmlSerializer.Serialize(stringWriter, myList);

            return stringWriter.ToString();

        }

        /// <summary>
        /// Reverses guidListSerialize; an element whose text is not a valid GUID makes
        /// deserialization throw InvalidOperationException.
        /// </summary>
        private List<Guid> guidListDeserialize(String data)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Guid>));

            List<Guid> myList = (List<Guid>)xmlSerializer.Deserialize(new StringReader(data));

            return myList;

        }
    }
}
