/*
 * Runs a small SMTP server for tests on a background thread. The constructor starts the loopback
 * listener and the accept loop, and Talk answers one client at a time until QUIT or disconnect.
 * Each DATA body is added under a lock to the list that Messages copies out, and Dispose stops the
 * listener, which ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CloudFaxToolkit.Tests.Actions
{
    /// <summary>
    /// Stands in for the mail server the inbound email action sends through: SMTP on 127.0.0.1 at a
    /// free port, one session at a time, keeping each message it is given (its DATA, as sent).
    /// </summary>
    internal sealed class SmtpStandIn : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port, which Port reads back once the listener has
        /// started.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> messages = new List<string>();

        public SmtpStandIn()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public List<string> Messages
        {
            // The copy is taken under the lock, so a caller's list does not change when the server
            // thread adds a message.
            get { lock (messages) return new List<string>(messages); }
        }

        private void Serve()
        {
            try
            {
                while (true)
                    using (var client = listener.AcceptTcpClient())
                        Talk(client.GetStream());
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Talk(Stream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine("220 localhost SMTP");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var verb = line.Split(' ')[0].ToUpperInvariant();
                if (verb == "QUIT")
                {
                    writer.WriteLine("221 Bye");
                    return;
                }
                if (verb == "DATA")
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    var data = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                        data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    lock (messages) messages.Add(data.ToString());
                }
                // Every other command, and the end of a DATA body, gets 250 OK.
                writer.WriteLine("250 OK");
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
