/*
 * Persists the user sync module settings as one XML string under ConfigType.UserSync. Each public
 * method opens its own SQLite connection and builds a command from the shared sqlConfigXml texts.
 * Writes pass through getUserSyncModuleConfigAllSqlParameters, which serializes the object or uses
 * DBNull. Reads pass through getUserSyncModuleConfigFromSqlReaderRow, which deserializes the XML
 * or falls back to a default instance.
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
		/// Returns null when no UserSync row exists. A row with DBNull XML yields a default
		/// UserSyncModuleConfig instead, so the two cases stay distinct.
		/// </summary>
		public UserSyncModuleConfig UserSyncModuleConfigGet()
		{
			UserSyncModuleConfig userSyncModuleConfig = null;

			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.UserSync);

				using (var reader = cmd.ExecuteReader())
				{
						// Only the first matching row is converted.
						if (reader.Read())
						{
							userSyncModuleConfig = getUserSyncModuleConfigFromSqlReaderRow(reader);
						}
				}
			} // close db connection

			return userSyncModuleConfig;
		}

		/// <summary>
		/// A null argument is stored as DBNull XML rather than rejected.
		/// </summary>
		public void UserSyncModuleConfigInsert(UserSyncModuleConfig userSyncModuleConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);
				getUserSyncModuleConfigAllSqlParameters(userSyncModuleConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		/// <summary>
		/// Binds exactly the same values as Insert, and only the command text differs.
		/// </summary>
		public void UserSyncModuleConfigUpdate(UserSyncModuleConfig userSyncModuleConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);
				getUserSyncModuleConfigAllSqlParameters(userSyncModuleConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		/// <summary>
		/// The delete is selected by the UserSync type alone.
		/// </summary>
		public void UserSyncModuleConfigDelete()
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.UserSync);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		private UserSyncModuleConfig getUserSyncModuleConfigFromSqlReaderRow(SQLiteDataReader reader)
		{
			UserSyncModuleConfig userSyncModuleConfig = new UserSyncModuleConfig();

			// Malformed XML in this column throws InvalidOperationException out of
			// UserSyncModuleConfigGet.
			if (reader["ConfigXml"] != DBNull.Value)
			{
				// Deserialize userSyncModuleConfig
				var serializer = new XmlSerializer(typeof(UserSyncModuleConfig));
				userSyncModuleConfig = (UserSyncModuleConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
			}

			return userSyncModuleConfig;
		}

		private void getUserSyncModuleConfigAllSqlParameters(UserSyncModuleConfig userSyncModuleConfig, SQLiteCommand cmd)
		{
			if (userSyncModuleConfig == null)
			{
				cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
			}
			else
			{
				// Serialize userSyncModuleConfig
				var sb = new StringBuilder();
				// Writing into sb through the StringWriter means writer.ToString() returns the
				// full serialized document.
				var writer = new StringWriter(sb);
				var serializer = new XmlSerializer(typeof(UserSyncModuleConfig));
				serializer.Serialize(writer, userSyncModuleConfig);
				cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
			}

			cmd.Parameters.AddWithValue("@ConfigType", ConfigType.UserSync);
		}
	}
}
