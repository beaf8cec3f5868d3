/*
 * Saves and loads the allowed-sender sync module settings as one XML string in the ConfigXml
 * column, with @ConfigType set to ConfigType.AllowedSenderSync. Every config kind shares the same
 * sqlConfigXml command texts and differs only in that type value. Each public method opens and
 * disposes its own connection, so the calls can come in any order. Writes are serialized by
 * getAllowedSenderSyncModuleConfigAllSqlParameters, and reads are deserialized by
 * getAllowedSenderSyncModuleConfigFromSqlReaderRow.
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
		/// Returns null when no row matches the type. It returns a default-constructed object when
		/// a row exists but its ConfigXml is DBNull, so null and an empty config mean different
		/// things.
		/// </summary>
		public AllowedSenderSyncModuleConfig AllowedSenderSyncModuleConfigGet()
		{
			AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig = null;

			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.AllowedSenderSync);

				using (var reader = cmd.ExecuteReader())
				{
						// Only the first matching row is read, and any further rows for the same
						// type are ignored.
						if (reader.Read())
						{
							allowedSenderSyncModuleConfig = getAllowedSenderSyncModuleConfigFromSqlReaderRow(reader);
						}
				}
			} // close db connection

			return allowedSenderSyncModuleConfig;
		}

		/// <summary>
		/// A null argument is not rejected; it is stored with a DBNull ConfigXml, which a later Get
		/// turns into a default object.
		/// </summary>
		public void AllowedSenderSyncModuleConfigInsert(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);
				getAllowedSenderSyncModuleConfigAllSqlParameters(allowedSenderSyncModuleConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void AllowedSenderSyncModuleConfigUpdate(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);
				getAllowedSenderSyncModuleConfigAllSqlParameters(allowedSenderSyncModuleConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void AllowedSenderSyncModuleConfigDelete()
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.AllowedSenderSync);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		private AllowedSenderSyncModuleConfig getAllowedSenderSyncModuleConfigFromSqlReaderRow(SQLiteDataReader reader)
		{
			AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig = new AllowedSenderSyncModuleConfig();

			// Malformed XML makes XmlSerializer.Deserialize throw InvalidOperationException. The
			// exception leaves Get after its using blocks have closed the reader and connection.
			if (reader["ConfigXml"] != DBNull.Value)
			{
				// Deserialize allowedSenderSyncModuleConfig
				var serializer = new XmlSerializer(typeof(AllowedSenderSyncModuleConfig));
				allowedSenderSyncModuleConfig = (AllowedSenderSyncModuleConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
			}

			return allowedSenderSyncModuleConfig;
		}

		private void getAllowedSenderSyncModuleConfigAllSqlParameters(AllowedSenderSyncModuleConfig allowedSenderSyncModuleConfig, SQLiteCommand cmd)
		{
			if (allowedSenderSyncModuleConfig == null)
			{
				cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
			}
			else
			{
				// Serialize allowedSenderSyncModuleConfig
				var sb = new StringBuilder();
				// The StringWriter writes into sb, so writer.ToString() returns the whole
				// document. Because StringWriter reports UTF-16, the XML declaration names that
				// encoding.
				var writer = new StringWriter(sb);
				var serializer = new XmlSerializer(typeof(AllowedSenderSyncModuleConfig));
				serializer.Serialize(writer, allowedSenderSyncModuleConfig);
				cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
			}

			cmd.Parameters.AddWithValue("@ConfigType", ConfigType.AllowedSenderSync);
		}
	}
}
