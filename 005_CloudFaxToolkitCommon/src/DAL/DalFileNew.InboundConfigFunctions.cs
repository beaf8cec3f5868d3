/*
 * Keeps the inbound settings as an XML string under ConfigType.Inbound. Each public method opens a
 * fresh connection and closes it when its using block ends. Object-to-XML conversion is done by
 * getInboundConfigAllSqlParameters, and XML-to-object conversion by
 * getInboundConfigFromSqlReaderRow.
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
		/// Null comes back when no Inbound row exists. A stored DBNull XML value yields a default
		/// InboundConfig instead.
		/// </summary>
		public InboundConfig InboundConfigGet()
		{
			InboundConfig inboundConfig = null;

			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Inbound);

				using (var reader = cmd.ExecuteReader())
				{
						// The if statement reads one row at most, so duplicates for the type are
						// not detected.
						if (reader.Read())
						{
							inboundConfig = getInboundConfigFromSqlReaderRow(reader);
						}
				}
			} // close db connection

			return inboundConfig;
		}

		/// <summary>
		/// Null input stores a DBNull ConfigXml rather than failing.
		/// </summary>
		public void InboundConfigInsert(InboundConfig inboundConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);
				getInboundConfigAllSqlParameters(inboundConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		/// <summary>
		/// The same parameter builder as Insert is used, so an update with null also binds DBNull
		/// XML.
		/// </summary>
		public void InboundConfigUpdate(InboundConfig inboundConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);
				getInboundConfigAllSqlParameters(inboundConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void InboundConfigDelete()
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Inbound);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		private InboundConfig getInboundConfigFromSqlReaderRow(SQLiteDataReader reader)
		{
			InboundConfig inboundConfig = new InboundConfig();

			// The DBNull check skips the serializer for empty columns. Badly formed XML throws
			// InvalidOperationException from Deserialize.
			if (reader["ConfigXml"] != DBNull.Value)
			{
				// Deserialize inboundConfig
				var serializer = new XmlSerializer(typeof(InboundConfig));
				inboundConfig = (InboundConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
			}

			return inboundConfig;
		}

		private void getInboundConfigAllSqlParameters(InboundConfig inboundConfig, SQLiteCommand cmd)
		{
			// The null branch keeps @ConfigXml present, so the command always has both of its
			// parameters.
			if (inboundConfig == null)
			{
				cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
			}
			else
			{
				// Serialize inboundConfig
				var sb = new StringBuilder();
				var writer = new StringWriter(sb);
				var serializer = new XmlSerializer(typeof(InboundConfig));
				serializer.Serialize(writer, inboundConfig);
				cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
			}

			// The type is bound in both branches, so each write is tagged as Inbound.
			cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Inbound);
		}
	}
}
