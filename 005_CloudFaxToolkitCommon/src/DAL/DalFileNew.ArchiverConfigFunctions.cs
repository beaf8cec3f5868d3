/*
 * Stores the archiver settings as serialized XML under ConfigType.Archiver, using the same shared
 * command texts as the other config kinds. Get reads a row back through
 * getArchiverConfigFromSqlReaderRow. Insert and Update both bind their parameters through
 * getArchiverConfigAllSqlParameters, so they differ only in the command text they run.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Data.SQLite;

namespace CloudFaxToolkit.Common.DAL
{
	public partial class DalFileNew : IDal
	{
		/// <summary>
		/// Yields null when nothing is stored for Archiver. It yields a new ArchiverConfig with
		/// default values when the stored XML is DBNull.
		/// </summary>
		public ArchiverConfig ArchiverConfigGet()
		{
			ArchiverConfig archiverConfig = null;

			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Archiver);

				using (var reader = cmd.ExecuteReader())
				{
						// A single Read call means at most one row is turned into an object.
						if (reader.Read())
						{
							archiverConfig = getArchiverConfigFromSqlReaderRow(reader);
						}
				}
			} // close db connection

			return archiverConfig;
		}

		public void ArchiverConfigInsert(ArchiverConfig archiverConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);
				getArchiverConfigAllSqlParameters(archiverConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void ArchiverConfigUpdate(ArchiverConfig archiverConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);
				getArchiverConfigAllSqlParameters(archiverConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void ArchiverConfigDelete()
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Archiver);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		private ArchiverConfig getArchiverConfigFromSqlReaderRow(SQLiteDataReader reader)
		{
			ArchiverConfig archiverConfig = new ArchiverConfig();

			// The fresh instance created above is the fallback, and it is replaced only when the
			// column holds XML.
			if (reader["ConfigXml"] != DBNull.Value)
			{
				// Deserialize archiverConfig
				var serializer = new XmlSerializer(typeof(ArchiverConfig));
				archiverConfig = (ArchiverConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
			}

			return archiverConfig;
		}

		private void getArchiverConfigAllSqlParameters(ArchiverConfig archiverConfig, SQLiteCommand cmd)
		{
			if (archiverConfig == null)
			{
				cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
			}
			else
			{
				// Serialize archiverConfig
				var sb = new StringBuilder();
				var writer = new StringWriter(sb);
				var serializer = new XmlSerializer(typeof(ArchiverConfig));
				serializer.Serialize(writer, archiverConfig);
				cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
			}

			// @ConfigType is added in both the null and non-null paths, so every insert and update
			// is tagged as Archiver.
			cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Archiver);
		}
	}
}
