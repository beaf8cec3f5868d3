/*
 * Each property defaults to its own name in braces, such as {FaxId}, so serializing a new instance
 * yields a JSON skeleton of placeholder tokens for inbound fax metadata.
 */
using System.Xml.Serialization;
using SELVILOR.SDK.Common;

namespace CloudFaxToolkit.Common.DAL
{
	public class InboundFaxMetaDataTemplate
	{
		/// <summary>
		/// Serializes the current instance, so any property that has been overwritten shows its new
		/// value instead of the placeholder.
		/// </summary>
		public string GetJSon()
		{
			return JSONSerializerHelper.SerializeToString<InboundFaxMetaDataTemplate>(this);
		}

		public string FaxId { get; set; } = "{FaxId}";

		public string TxReceivedUtc { get; set; } = "{TxReceivedUtc}";

		public string OrigNumber { get; set; } = "{OrigNumber}";

		public string OrigCSID { get; set; } = "{OrigCSID}";

		public string TermNumber { get; set; } = "{TermNumber}";

		public string TermCSID { get; set; } = "{TermCSID}";

		public string TxTotalPages { get; set; } = "{TxTotalPages}";

	}
}
