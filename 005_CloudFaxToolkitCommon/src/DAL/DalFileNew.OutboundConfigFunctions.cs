/*
 * Handles the outbound settings, which are stored as serialized XML under ConfigType.Outbound. The
 * four public operations run the shared sqlConfigXml command texts on their own short-lived
 * connections. The two private helpers translate between an OutboundConfig and the ConfigXml
 * value, so a property added to the class is persisted as long as XmlSerializer can handle it.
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
		/// The return value is null when nothing is stored, and a default OutboundConfig when the
		/// stored XML is DBNull.
		/// </summary>
		public OutboundConfig OutboundConfigGet()
		{
			OutboundConfig outboundConfig = null;

			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlGet, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Outbound);

				using (var reader = cmd.ExecuteReader())
				{
						// Reads just one row; any additional Outbound rows are left unread.
						if (reader.Read())
						{
							outboundConfig = getOutboundConfigFromSqlReaderRow(reader);
						}
				}
			} // close db connection

			return outboundConfig;
		}

		/// <summary>
		/// getOutboundConfigAllSqlParameters supplies both parameters, and the command is then run
		/// once.
		/// </summary>
		public void OutboundConfigInsert(OutboundConfig outboundConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlInsert, connection);
				getOutboundConfigAllSqlParameters(outboundConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		public void OutboundConfigUpdate(OutboundConfig outboundConfig)
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlUpdate, connection);
				getOutboundConfigAllSqlParameters(outboundConfig, cmd);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		/// <summary>
		/// Only the Outbound type is bound, and no object is serialized.
		/// </summary>
		public void OutboundConfigDelete()
		{
			using (SQLiteConnection connection = new SQLiteConnection(connectionString))
			{
				connection.Open();

				SQLiteCommand cmd = new SQLiteCommand(sqlConfigXmlDelete, connection);
				cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Outbound);
				cmd.ExecuteNonQuery();
			} // close db connection
		}

		private OutboundConfig getOutboundConfigFromSqlReaderRow(SQLiteDataReader reader)
		{
			OutboundConfig outboundConfig = new OutboundConfig();

			// Without XML in the column, the default OutboundConfig above is what the caller gets.
			if (reader["ConfigXml"] != DBNull.Value)
			{
				// Deserialize outboundConfig
				var serializer = new XmlSerializer(typeof(OutboundConfig));
				outboundConfig = (OutboundConfig)serializer.Deserialize(new StringReader(reader["ConfigXml"].ToString()));
			}

			return outboundConfig;
		}

		/// <summary>
		/// Shared by Insert and Update. It serializes the object or substitutes DBNull, then tags
		/// the command with the Outbound type.
		/// </summary>
		private void getOutboundConfigAllSqlParameters(OutboundConfig outboundConfig, SQLiteCommand cmd)
		{
			if (outboundConfig == null)
			{
				cmd.Parameters.AddWithValue("@ConfigXml", DBNull.Value);
			}
			else
			{
				// Serialize outboundConfig
				var sb = new StringBuilder();
				var writer = new StringWriter(sb);
				var serializer = new XmlSerializer(typeof(OutboundConfig));
				serializer.Serialize(writer, outboundConfig);
				cmd.Parameters.AddWithValue("@ConfigXml", writer.ToString());
			}

			cmd.Parameters.AddWithValue("@ConfigType", ConfigType.Outbound);
		}
	}
}
