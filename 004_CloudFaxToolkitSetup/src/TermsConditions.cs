/*
 * Wraps a stream's full text in Data. Streams under six bytes give null, and disposing the reader
 * also closes the stream that was passed in.
 */
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
	public class TermsConditions
	{
		public string Data;

		public static TermsConditions FromStream(Stream stream)
		{
			if (stream.Length < 6) {
				return null;
			}

			using (var stringReader = new StreamReader(stream)) {
				return new TermsConditions()
				{
					Data = stringReader.ReadToEnd(),
				};
			}
		}
	}
}
