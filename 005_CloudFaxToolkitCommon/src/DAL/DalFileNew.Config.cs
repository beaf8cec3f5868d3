/*
 * Persists the global Config object as an XML string keyed by ConfigType.Global. Each operation
 * opens its own SQLite connection, and the two private helpers convert between a Config and its
 * ConfigXml value. A null Config on write becomes DBNull, and a DBNull value on read becomes a
 * default Config.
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
		/// Three outcomes are possible: null when no Global row exists, a default Config when the
		/// row's XML is DBNull, or the deserialized object.
		/// </summary>
		public Config ConfigGet()
		{
			Config config = null;

			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Global);

				using (var reader = cmd.ExecuteReader())
				{
						// If several rows match, the first one wins.
						if (reader.Read())
						{
							config = getConfigFromSqlReaderRow(reader);
						}
				}
			} // close db connection

			return config;
		}

		/// <summary>
		/// The serialized XML and the Global type are both bound by getConfigAllSqlParameters
		/// before the command runs.
		/// </summary>
		public void ConfigInsert(Config config)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);
				getConfigAllSqlParameters(config, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void ConfigUpdate(Config config)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);
				getConfigAllSqlParameters(config, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		/// <summary>
		/// Binds just the Global type, with no XML parameter.
		/// </summary>
		public void ConfigDelete()
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Global);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		private Config getConfigFromSqlReaderRow(SQLiteDataReader reader)
		{
			Config config = new Config();

			// Deserialization runs only for a non-null column. XML that does not match the Config
			// shape throws InvalidOperationException to the caller of ConfigGet.
			if (reader["ConfigXml"] != DBNull.Value)
			{
				// Deserialize config
				var serializer = new XmlSerializer(typeof(Config));
				config = (Config)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
			}

			return config;
		}

		private void getConfigAllSqlParameters(Config config, SQLiteCommand cmd)
		{
			if (config == null)
			{
				cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
			}
			else
			{
				// Serialize config
				var sb = new StringBuilder();
				var writer = new StringWriter(sb);
				var serializer = new XmlSerializer(typeof(Config));
				serializer.Serialize(writer, config);
				cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
			}

			cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Global);
		}
	}
}
