/*
 * Reads and writes the domain settings as an XML document stored under ConfigType.Domain. A Domain
 * row can be missing, carry DBNull, or carry XML, and Get returns null, a default DomainConfig or
 * the deserialized object for these three cases. Insert and Update share
 * getDomainConfigAllSqlParameters, so their bound values are identical and only the command text
 * differs.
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
		/// A null result signals that no Domain row was found, which is different from an empty
		/// DomainConfig.
		/// </summary>
		public DomainConfig DomainConfigGet()
		{
			DomainConfig domainConfig = null;

			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Domain);

				using (var reader = cmd.ExecuteReader())
				{
						// Only the first row returned is read.
						if (reader.Read())
						{
							domainConfig = getDomainConfigFromSqlReaderRow(reader);
						}
				}
			} // close db connection

			return domainConfig;
		}

		/// <summary>
		/// The whole DomainConfig is written as one XML string, so a change to any property
		/// rewrites the entire stored value.
		/// </summary>
		public void DomainConfigInsert(DomainConfig domainConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);
				getDomainConfigAllSqlParameters(domainConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void DomainConfigUpdate(DomainConfig domainConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);
				getDomainConfigAllSqlParameters(domainConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		/// <summary>
		/// No object is needed, because the type value alone selects what to delete.
		/// </summary>
		public void DomainConfigDelete()
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Domain);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		private DomainConfig getDomainConfigFromSqlReaderRow(SQLiteDataReader reader)
		{
			DomainConfig domainConfig = new DomainConfig();

			// If the column is DBNull, the default DomainConfig built above is returned unchanged.
			if (reader["ConfigXml"] != DBNull.Value)
			{
				// Deserialize domainConfig
				var serializer = new XmlSerializer(typeof(DomainConfig));
				domainConfig = (DomainConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
			}

			return domainConfig;
		}

		private void getDomainConfigAllSqlParameters(DomainConfig domainConfig, SQLiteCommand cmd)
		{
			if (domainConfig == null)
			{
				cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
			}
			else
			{
				// Serialize domainConfig
				var sb = new StringBuilder();
				var writer = new StringWriter(sb);
				var serializer = new XmlSerializer(typeof(DomainConfig));
				serializer.Serialize(writer, domainConfig);
				// The text captured here is exactly what getDomainConfigFromSqlReaderRow later
				// feeds to the XmlSerializer.
				cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
			}

			cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Domain);
		}
	}
}
