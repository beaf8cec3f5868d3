using CloudFaxToolkit.Common.DAL;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Net.Mail;

namespace CloudFaxToolkit.Common.Controllers
{
    /// <summary>
    /// Shared output actions for received faxes: print, e-mail and copy. Errors go to the caller.
    /// </summary>
    public static class GenericActionController
    {
        /// <summary>
        /// Print an image file to the specified printer.
        /// </summary>
        /// <param name="imageFilePath"></param>
        /// <param name="printerName"></param>
        /// <param name="allowLegalSizes"></param>
        /// <param name="limitPages"></param>
        /// <param name="limitPageCount"></param>
        public static void PrintImage(string imageFilePath, string printerName, bool allowLegalSizes = false, bool limitPages = false, int limitPageCount = 1)
        {
            PrintDocument pd = new PrintDocument();
            pd.DefaultPageSettings.PrinterSettings.PrinterName = printerName;
            pd.DefaultPageSettings.Landscape = false;

            PaperSize legalSize = null;
            PaperSize letterSize = null;

            foreach (PaperSize s in pd.PrinterSettings.PaperSizes)
            {
                if (s.Kind == PaperKind.Letter)
                {
                    letterSize = s;
                }
                else if (s.Kind == PaperKind.Legal)
                {
                    legalSize = s;
                }
            }
            // The image stays loaded for the whole print job, because the PrintPage handler reads
            // frames from it on every page.
            Image printImage = Image.FromFile(imageFilePath);
            int pageCount = printImage.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            int count = 0;
            pd.PrintPage += new PrintPageEventHandler((object sender1, PrintPageEventArgs args) =>
            {
                // Page size in inches comes from pixels divided by DPI. For example, 1728 px at
                // 204 DPI gives about 8.47 in.
                float horz = printImage.Width / printImage.HorizontalResolution;
                float vert = printImage.Height / printImage.VerticalResolution;
                bool landscape = horz > vert;
                float longSide = Math.Max(vert, horz);
                float shortSide = Math.Min(vert, horz);

                // Only pages about 8.5 x 14 in, within ±0.05 in, may switch to legal paper, and
                // only when the caller allows it and the printer offers legal paper.
                bool effectiveLetter = (shortSide > 8.45) && (shortSide < 8.55) && (longSide > 13.95) && (longSide < 14.05);
                if (effectiveLetter && allowLegalSizes && legalSize != null)
                {
                    args.PageSettings.PaperSize = legalSize;
                }
                args.PageSettings.Landscape = landscape;
                // Each PrintPage call prints the next TIFF frame. count keeps the frame index
                // across calls.
                printImage.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, count);
                args.Graphics.DrawImage(printImage, args.PageBounds);
                count++;
                // Printing stops at the last frame, or after limitPageCount pages when limitPages
                // is set. For example, 5 frames with a limit of 2 prints 2 pages.
                args.HasMorePages = (count < pageCount) && (!limitPages || (count < limitPageCount));
            });
            try
            {
                pd.Print();
            }
            catch (Exception e)
            {
                // The rethrow keeps only the message, so the original stack trace and exception
                // type are lost.
                throw new Exception("Local Printer Error: " + e.Message);
            }
            finally
            {
                printImage.Dispose();
            }
        }

        /// <summary>
        /// Print a string to the specified printer.
        /// </summary>
        /// <param name="stringToPrint"></param>
        /// <param name="printerName"></param>
        public static void PrintString(string stringToPrint, string printerName)
        {
            PrintDocument pd = new PrintDocument();
            pd.DefaultPageSettings.PrinterSettings.PrinterName = printerName;
            pd.DefaultPageSettings.Landscape = false;

            pd.PrintPage += new PrintPageEventHandler((object sender1, PrintPageEventArgs e) =>
            {
                int charactersOnPage = 0;
                int linesPerPage = 0;

                // Sets the value of charactersOnPage to the number of characters 
                // of stringToPrint that will fit within the bounds of the page.
                // Sets the value of linesPerPage to the number of lines 
                // of stringToPrint that will fit within the bounds of the page.
                Font myFont = new Font("Arial", 10);
                // charactersOnPage tells how much of the text fits, so later pages continue with
                // the rest of the text.
                e.Graphics.MeasureString(stringToPrint, myFont, e.MarginBounds.Size,
                    StringFormat.GenericTypographic, out charactersOnPage, out linesPerPage);

                // Prints as much of the string as fits on the page.
                e.Graphics.DrawString(stringToPrint, myFont, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                // Remove the portion of the string that has been printed.
                stringToPrint = stringToPrint.Substring(charactersOnPage);
                // Check to see if more pages are to be printed.
                e.HasMorePages = (stringToPrint.Length > 0);

            });
            pd.Print();
        }

        /// <summary>
        /// Send an email with the provided file as an attachment.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="emailAddress"></param>
        /// <param name="faxInfoInbound"></param>
        public static void SendEmail(string fileName, string emailAddress, FaxInfoInbound faxInfoInbound)
        {
            // Get SMTP configuration.
            SmtpClientConfig smtpConfig = DalController.SmtpClientConfigGet();
            // Both configurations must be present. Each missing one throws a separate message, so
            // the caller's log names which one is missing.
            InboundEmailMessageConfig inboundEmailMessageConfig = DalController.InboundEmailMessageConfigGet();

            if (smtpConfig == null)
            {
                throw new Exception("Cannot send e-mail - no SMTP configuration found.");
            }

            if (inboundEmailMessageConfig == null)
            {
                throw new Exception("Cannot send e-mail - no Inbound Message configuration found.");
            }

            // Failures from the server, port or send step go to the caller, which records them on
            // the action.
            using (SmtpClient client = new SmtpClient(smtpConfig.SmtpServer))
            {
                client.Port = smtpConfig.Port; // Exceptions are handled in the upper level to provide better context

                // Select the SMTP authentication method and credentials
                switch (smtpConfig.AuthType)
                {
                    // Anonymous and configured credentials both turn off the Windows identity.
                    // Only the configured case sets a user name and password.
                    case SmtpClientConfig.SMTPAuthType.Anonymous:
                        client.UseDefaultCredentials = false;
                        break;
                    case SmtpClientConfig.SMTPAuthType.DefaultNetworkCredentials:
                        client.UseDefaultCredentials = true;
                        break;
                    case SmtpClientConfig.SMTPAuthType.ConfiguredCredentials:
                        client.UseDefaultCredentials = false;
                        client.Credentials = new NetworkCredential(smtpConfig.UserName, smtpConfig.Password);
                        break;
                }

                // Set SSL based on configuration
                client.EnableSsl = smtpConfig.UseSSL;

                // Create the email message
                MailMessage message = new MailMessage
                {
                    From = new MailAddress(inboundEmailMessageConfig.FromEmailAddress),
                    Subject = FaxController.ReplaceMergeFieldsInbound(inboundEmailMessageConfig.Subject, faxInfoInbound),
                    Body = FaxController.ReplaceMergeFieldsInbound(inboundEmailMessageConfig.Body, faxInfoInbound),
                    IsBodyHtml = inboundEmailMessageConfig.UseHtml // Set to true if the body content is HTML
                };

                // Add recipient(s)
                message.To.Add(emailAddress);

                // Attach file
                message.Attachments.Add(new Attachment(fileName));

                // Send the email
                try
                {
                    client.Send(message);
                }
                finally
                {
                    message.Dispose();
                }
            }
        }

        /// <summary>
        /// Save the file to the provided path.
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="destinationPath"></param>
        public static void SaveFile(string sourcePath, string destinationPath)
        {
            // Overwrite is off, so copying to an existing file throws and the action is marked as
            // an error.
            System.IO.File.Copy(sourcePath, destinationPath);
        }
    }
}
