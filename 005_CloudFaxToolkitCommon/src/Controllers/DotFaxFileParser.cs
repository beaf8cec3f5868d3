/*
 * Turns one drop file into a single outbound fax. The file starts with a header of <KEY:VALUE>
 * lines, followed by body text split into pages by form-feed characters. ParseFile calls
 * ReadHeader once and then calls ReadPage repeatedly on the same StreamReader, so the header must
 * be read first; ReadHeader leaves the reader at the first body line. Header values fill the
 * routing and coversheet fields, and each non-blank page is wrapped in HTML and written to a file
 * beside the drop file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CloudFaxToolkit.Common.DAL;
using System.IO;
using SuperCommon;

namespace CloudFaxToolkit.Common.Controllers
{
    public class DotFaxFileParser : IFileParseController
    {
        /// <summary>
        /// Replaces each "&gt;&lt;" between header entries, so the joined header can be split on
        /// one character.
        /// </summary>
        private const char sHeaderDelimiterChar = '\u0008';
        /// <summary>
        /// Form feed: a line containing it ends the current page.
        /// </summary>
        private const string sEOPChar = "\u000C";
        /// <summary>
        /// A line starting with the Unicode replacement character becomes a horizontal rule.
        /// </summary>
        private const char sHRChar = '\uFFFD';

        /// <summary>
        /// The returned list always holds exactly one fax. After an exception, that fax is only
        /// partly filled and the drop file's status is Error.
        /// </summary>
        public List<FaxInfoOutbound> ParseFile(DropFileInfo dropFileInfo)
        {
            List<FaxInfoOutbound> faxInfos = new List<FaxInfoOutbound>();

            // create base fax
            FaxInfoOutbound parsedInputFax = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, FileParserHelper.CreateNewMapDictionary());

            Dictionary<string, string> header = null;
            List<string> attachments = new List<string>();
            try
            {
                using (StreamReader sr = File.OpenText(dropFileInfo.CurrentFullPath))
                {
                    // read the header parameters in with escaping
                    header = ReadHeader(sr);

                    // now read the pages
                    bool isEOF = false;
                    while (!isEOF)
                    {
                        // A null page means end of stream or a blank page. Only end of stream stops
                        // the loop; a blank page is skipped.
                        string page = ReadPage(sr);
                        if (page == null)
                        {
                            isEOF = sr.EndOfStream;
                        }
                        else
                        {
                            attachments.Add(page);
                        }
                    }

                }

                // now we have the full job, url is turned into the attachment location file path.
                parsedInputFax.OrigCsid = header["FROMFAXNUM"];
                // Any header key missing from the file makes its lookup throw
                // KeyNotFoundException, which the catch below records.
                parsedInputFax.OrigNumber = SuperCommon.StringHelper.StripNonNumeric(header["FROMFAXNUM"]);
                parsedInputFax.ToName = header["TONAME"];
                parsedInputFax.Header = $"->   {header["TOFAXNUM"]}    Talsarex";
                // Only digits are kept: "+1 (555) 123-4567" gives "15551234567", which the next
                // check cuts to its last ten digits, "5551234567".
                parsedInputFax.TermNumber = SuperCommon.StringHelper.StripNonNumeric(header["TOFAXNUM"]);
                // strip handling code and country code
                if (parsedInputFax.TermNumber.Length > 10)
                    parsedInputFax.TermNumber = parsedInputFax.TermNumber.Substring(parsedInputFax.TermNumber.Length - 10);



                parsedInputFax.FromName = header["FROMNAME"];
                parsedInputFax.JobName = Path.GetFileName(dropFileInfo.CurrentFullPath);
                parsedInputFax.BillingCode = header["WHO"];

                parsedInputFax.CoversheetFrom = parsedInputFax.FromName;
                parsedInputFax.CoversheetFromPhone = header["FROMPHONE"];
                parsedInputFax.CoversheetFromFax = header["FROMFAXNUM"];
                parsedInputFax.CoversheetTo = parsedInputFax.ToName;
                // The coversheet gets the trimmed ten-digit number, not the raw header text.
                parsedInputFax.CoversheetToFax = parsedInputFax.TermNumber;


                // write out html page attachments
                parsedInputFax.AttachmentPaths = writeTempFiles(attachments, dropFileInfo);

            }
            catch (Exception ex)
            {
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                // Appended rather than assigned, so any earlier messages are kept.
                dropFileInfo.ParseInfoStr += ex.Message;
            }

            faxInfos.Add(parsedInputFax);
            return faxInfos;
         
        }


        /// <summary>
        /// Reads consecutive lines that start with '&lt;'. Peek does not consume, so the first line
        /// that fails the check is left for ReadPage.
        /// </summary>
        Dictionary<string, string> ReadHeader(StreamReader sr)
        {
            StringBuilder sb = new StringBuilder();
            bool isEOH = false;
            while (!isEOH)
            {
                if (sr.EndOfStream)
                {
                    isEOH = true;
                }
                else
                {
                    if ((char)sr.Peek() == '<')  // header is always <VALUE>
                    {
                        string val = sr.ReadLine();
                        sb.AppendLine(val);
                    }
                    else
                    {
                        isEOH = true;
                    }
                }

            }

            // rip it apart
            string s = sb.ToString().Replace("\r", "").Replace("\n","").Replace("><", sHeaderDelimiterChar.ToString());
            s = s.Replace("<", "");
            s = s.Replace(">", "");


            // Example: the lines "<TONAME:Bob>" and "<WHO:42>" join to "<TONAME:Bob><WHO:42>",
            // then become "TONAME:Bob\bWHO:42" and split into "TONAME:Bob" and "WHO:42".
            var elements1 = s.Split(sHeaderDelimiterChar).ToList<string>();
            Dictionary<string, string> ret = new Dictionary<string, string>();
            elements1.ForEach(i =>
            {
                var components = i.Split(':');
                // Only the text between the first and second colon is kept as the value. An entry
                // with no colon, or an empty header, throws on components[1], and a repeated key
                // throws on Add.
                ret.Add(components[0], components[1]);
            });
  
            return ret;
        }


        /// <summary>
        /// Collects lines until one contains a form feed or the stream ends. Returns null when the
        /// collected text is empty or whitespace, so a blank page and end of stream look the same
        /// to the caller.
        /// </summary>
        string ReadPage(StreamReader sr)
        {
            StringBuilder sb = new StringBuilder();
            bool isEOP = false;
            while (!isEOP)
            {
                if (sr.EndOfStream)
                {
                    isEOP = true;
                }
                else
                {
                    string line = sr.ReadLine();
                    
                    if (line.Contains(sEOPChar)) // exists if this page was the last page in the page
                    {
                        // Text on the same line as the form feed is kept, trimmed, as the page's
                        // last line.
                        line = line.Replace(sEOPChar, "").Trim();
                        isEOP = true;  // set end of page
                        if (!string.IsNullOrEmpty(line))
                        {
                            sb.AppendLine(line);
                        }
                    }
                    else if (line.Length > 0 && line[0] == sHRChar)
                    {
                        // The rest of the marker line is dropped.
                        sb.AppendLine("<hr/>"); // its a page break
                    }
                    else
                    {
                        sb.AppendLine(line);
                    }
                }
            }

            // process html body
            if (sb.Length == 0 || sb.ToString().Trim().Length == 0)
            {
                return null;
            }
            else
            {

                // move text into html
                return pageTemplate.Replace("<!-- PreFormattedBody -->", sb.ToString());
            }
        }

        private string pageTemplate =
               @"
    <html>
    <style>
    body
    {
    font-family: courier;
    font-weight:bold;
    font-size: 18pt;
    width:max-content;
    }
    hr 
    {
    border-top: 1px solid #000000;
    margin:1px;
    }
    pre
    {
    padding-top:50px; 
    }
    </style>
    <body>
    <pre>
    <!-- PreFormattedBody -->
    </pre>
    </body>
    </html>
    ";

        /// <summary>
        /// Writes page n (counting from 1) to "&lt;Id&gt; n.html" in the drop file's folder, using
        /// a literal backslash as the separator. File.WriteAllText replaces any existing file with
        /// that name.
        /// </summary>
        List<string> writeTempFiles(List<string> htmlPages, DropFileInfo dropFileInfo)
        {
            List<string> filePaths = new List<string>();
            int i = 1;
            foreach (string page in htmlPages)
            {
                string filePath = $@"{new FileInfo(dropFileInfo.CurrentFullPath).DirectoryName}\{dropFileInfo.Id.ToString()} {i}.html";
                File.WriteAllText(filePath, page);
                filePaths.Add(filePath);
                i++;
            }

            return filePaths;
        }

    }
}
