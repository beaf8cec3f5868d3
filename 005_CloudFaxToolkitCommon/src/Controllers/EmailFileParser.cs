using CloudFaxToolkit.Common.DAL;
using log4net;
using MailKit;
using MimeKit;
using MimeKit.Encodings;
using SuperCommon;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.ServiceProcess;
using System.Windows.Forms;
using SELVILOR.SDK.Fax;
using System.DirectoryServices.AccountManagement;

namespace CloudFaxToolkit.Common.Controllers
{
    public class EmailFileParser : IFileParseController
    {
        public List<FaxInfoOutbound> ParseFile( DropFileInfo dropFileInfo)
        {
            var faxes = new List<FaxInfoOutbound>();
            // Devices are loaded once and matched against every Received and Message-ID header.
            var devices = DalController.DeviceGetAll();

            MimeMessage msg = null;
            try
            {
                msg = MimeMessage.Load(dropFileInfo.CurrentFullPath);

                // find email from
                string emailFrom = "";

                // set up new map
                var map = FileParserHelper.CreateNewMapDictionary();
                // Numbers from X-Receiver and To headers are gathered in first-seen order; each
                // becomes one outgoing fax with the same attachments.
                var termNumbers = new List<string>();

                // Walk the email headers to find fax numbers parsed from different fields
                // Allow multiple terms numbers, which results in duplicate faxes
                foreach (var header in msg.Headers)
                {
                    // get recipients from X-Receiver Name header field
                    if (header.Field.ToLower() == "x-receiver")
                    {
                        // Parse Receiver before the "@" char, if "@" char exists
                        var termNum = header.Value;
                        var delimiter = termNum.IndexOf("@");
                        if (delimiter >= 0)
                            termNum = termNum.Substring(0, delimiter);

                        // Remove all non-numeric chars
                        termNum = StringHelper.StripNonNumeric(termNum);

                        // Use Right most 10 chars if istr > 10. Assumption: Only fax numbers are used in this process.
                        if (termNum.Length > 10)
                            termNum = termNum.Substring(termNum.Length - 10);


                        // add list of unique term numbers
                        if (termNum.Length > 0 && !termNumbers.Contains(termNum))
                            termNumbers.Add(termNum);                  
                    }

                    // get recipients from To header field
                    if (header.Field.ToLower() == "to")
                    {
                        // can have multiple To recipients, so split them by ","
                        var addresses = header.Value.Split(',');
                        // Addresses are split only on commas, so a comma inside a quoted display
                        // name gives extra pieces, each treated as a number.
                        foreach (var address in addresses)
                        {
                            // Parse Receiver before the "@" char, if "@" char exists
                            var termNum = address;
                            var delimiter = termNum.IndexOf("@");
                            if (delimiter >= 0)
                                termNum = termNum.Substring(0, delimiter);

                            // Remove all non-numeric chars
                            termNum = StringHelper.StripNonNumeric(termNum);

                            // Use Right most 10 chars if istr > 10. Assumption: Only fax numbers are used in this process.
                            if (termNum.Length > 10)
                                termNum = termNum.Substring(termNum.Length - 10);

                            // add list of unique term numbers
                            if (termNum.Length > 0 && !termNumbers.Contains(termNum))
                                termNumbers.Add(termNum);
                        }
                    }

                    // find mfp ip & name from message "received" email header fields or message-id field. Doesn't seem to be a spec for this field, and doesn't work for all formats of message-id fields.
                    if (header.Field.ToLower() == "received" || header.Field.ToLower() == "message-id")
                    {
                        // check for a machine name and/or ip in "received" header, and set the map
                        foreach (var device in devices)
                        {
                            // If star of machine name or ip found in header value, inculde in list
                            if (header.Value.IndexOf(device.Name, 0, StringComparison.OrdinalIgnoreCase) >= 0 || header.Value.Contains(device.Ip))
                            {
                                // Every header and device is checked, so when several match, the
                                // last match in header order, then device order, wins.
                                map["DeviceName"] = device.Name;
                                map["DeviceIp"] = device.Ip;
                            }
                        }
                    }

                    // A From header always sets the sender; X-Sender is used only while no sender
                    // has been found yet, so it never replaces an earlier From.
                    if (header.Field.ToLower() == "from")
                        emailFrom = new MailAddress(header.Value).Address;

                    // The MailAddress constructor throws on a malformed address, which sends the
                    // whole file to the error branch with no faxes.
                    if (header.Field.ToLower() == "x-sender" && String.IsNullOrEmpty(emailFrom))
                        emailFrom =  new MailAddress(header.Value).Address;                                   
                }

                // get api login
                map["ApiLoginField"] = emailFrom;
                
                // extract the attachment(s)
                var attachmentPaths = WriteTempFiles(msg, dropFileInfo);

                // create a new fax record for each fax number in the list, if there were more than one
                foreach (var termNumber in termNumbers)
                {
                    
                    // A fresh fax is built per number; all of them share the same attachment path
                    // list.
                    var outboudFax = FileParserHelper.CreateFaxFromConfiguration(dropFileInfo, map);

                    // Feedback goes to the sender only when the source folder enables it, and may
                    // be empty if no From or X-Sender header was found.
                    if (dropFileInfo.SourceFolderConfig.UseEmailFromAddrForFeedback)
                        outboudFax.FeedbackEmail = emailFrom;
                    outboudFax.TermNumber = termNumber;

                    // get device by name or ip
                    var matchingDevices = DalController.DeviceGet(map["DeviceName"], map["DeviceIp"]);
                    if (matchingDevices.Count > 0)
                    {
                        outboudFax.MfpName = matchingDevices[0].Name;
                        outboudFax.MfpIp = matchingDevices[0].Ip;
                        outboudFax.BillingCode = matchingDevices[0].Name;
                    }

                    outboudFax.AttachmentPaths = attachmentPaths;
                    faxes.Add(outboudFax);
                }
            }
            catch (Exception ex)
            {
                // log/ begin/end exception block
                dropFileInfo.ParseProcessStatus = ProcessStatus.Error;
                dropFileInfo.ParseInfoStr += ex.Message;
            }

            // return
            return faxes;
        }

        private static List<string> WriteTempFiles(MimeKit.MimeMessage msg, DropFileInfo dropFileInfo)
        {
            var retVal = new List<string>();
            retVal = WriteTempFiles_Recurse(msg.Body, dropFileInfo);
            return retVal;
        }

        private static List<string> WriteTempFiles_Recurse(MimeKit.MimeEntity entity, DropFileInfo dropFileInfo)
        {
            List<string> retVal = new List<string>();

            // if it's a multi-part, call this method recursively for each sub-part
            if (entity is MimeKit.Multipart)
            {
                var multipart = (MimeKit.Multipart)entity;

                for (var i = 0; i < multipart.Count; i++)
                {
                    retVal.AddRange(WriteTempFiles_Recurse(multipart[i], dropFileInfo));
                }

                return retVal;
            }


            // An attached e-mail is walked into, so attachments inside forwarded messages are
            // saved too.
            if (entity is MimeKit.MessagePart)
            {
                var part = (MimeKit.MessagePart)entity;
                // Message Part est pareil qu un part
                var mimeMessage = part.Message;
                retVal.AddRange(WriteTempFiles_Recurse(mimeMessage.Body, dropFileInfo));
                return retVal;
            }


            // okay, it's not a multi-part, so get it's content
            var mimePart = (MimeKit.MimePart)entity;
            retVal.Add(WriteTempFile(mimePart,dropFileInfo));
            // Only the leaf branch filters, dropping the empty path WriteTempFile returns for
            // parts that are not attachments; results from nested parts are already filtered.
            return retVal.Where(i => !string.IsNullOrEmpty(i)).ToList();
        
        }

        private static string WriteTempFile(MimeKit.MimeEntity entity, DropFileInfo dropFileInfo)
        {
            var path = "";

            // only handle attachments
            if (!entity.IsAttachment)
                return path;

            // try to figure out an extension based on the mime type/subtype
            var ext = ".tiff";
            // The ".tiff" default is replaced by whatever the type map returns for the MIME type.
            ext = MimeTypeMap.GetExtension(entity.ContentType.MimeType, false);

            // cause file name to have number after if exists
            int fileCounter = 1;
            // create file path in temp location
            path = String.Format("{0}\\{1} {2}{3}", new FileInfo(dropFileInfo.CurrentFullPath).DirectoryName, dropFileInfo.Id.ToString(), fileCounter, ext);

            // Names are "<Id> <n><ext>" beside the drop file; n counts up from 1 until the name is
            // free, so earlier attachments and files from an earlier run of the same Id are never
            // overwritten.
            while (File.Exists(path))
            {
                fileCounter++;
                path = String.Format("{0}\\{1} {2}{3}", new FileInfo(dropFileInfo.CurrentFullPath).DirectoryName, dropFileInfo.Id.ToString(), fileCounter, ext);
            }

            var content = GetAttachmentContent(entity);

            File.WriteAllBytes(path, content);

            // return
            return path;
        }

        private static byte[] GetAttachmentContent(MimeKit.MimeEntity entity)
        {
            byte[] retVal = null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // With contentOnly true only the encoded body is written, without headers, so
                // base64 parts still need decoding below; any other transfer encoding is returned
                // as written.
                entity.WriteTo(memoryStream, true);

                if (entity.Headers.Contains(MimeKit.HeaderId.ContentTransferEncoding))
                {
                    switch (entity.Headers[MimeKit.HeaderId.ContentTransferEncoding].ToLower())
                    {
                        case "base64":
                            byte[] rawFileData = memoryStream.ToArray();
                            Base64Decoder base64Decoder = new Base64Decoder();
                            // EstimateOutputLength can exceed the real decoded size, so the buffer
                            // is trimmed to the count Decode returns.
                            retVal = new byte[base64Decoder.EstimateOutputLength(rawFileData.Length)];
                            var decodedLength = base64Decoder.Decode(rawFileData, 0, rawFileData.Length, retVal);
                            Array.Resize(ref retVal, decodedLength);
                            break;
                        default:
                            retVal = memoryStream.ToArray();
                            break;
                    }
                }
                else
                {
                    retVal = memoryStream.ToArray();
                }
            }
            return retVal;
        }
    }
}
