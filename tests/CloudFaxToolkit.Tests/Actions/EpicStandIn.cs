using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CloudFaxToolkit.Tests.Actions
{
    /// <summary>
    /// Stands in for the Epic print API that the Epic notification action posts to: an HTTP
    /// listener on 127.0.0.1 at a free port that keeps each request (its method, headers and body)
    /// and answers with the status and text set (200 and none at first).
    /// </summary>
    internal sealed class EpicStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Request> requests = new List<Request>();

        public sealed class Request
        {
            public string Method;
            public string Path;
            public WebHeaderCollection Headers = new WebHeaderCollection();
            public string Body;
        }

        public EpicStandIn()
        {
            // Port 0 lets the system choose a free port. The probe is stopped so that HttpListener
            // can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/api/epic/v1/print/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; }

        public int Status { get; set; } = 200;

        public string Reply { get; set; } = "";

        public List<Request> Requests
        {
            // A copy is taken under the lock so tests can enumerate it while Serve keeps adding
            // requests.
            get { lock (requests) return new List<Request>(requests); }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    var context = listener.GetContext();
                    var request = new Request { Method = context.Request.HttpMethod, Path = context.Request.Url.AbsolutePath };
                    request.Headers.Add(context.Request.Headers);
                    using (var reader = new StreamReader(context.Request.InputStream))
                        request.Body = reader.ReadToEnd();
                    lock (requests) requests.Add(request);
                    // Status and Reply are read for each request, so changing them affects the
                    // next request only.
                    context.Response.StatusCode = Status;
                    var reply = System.Text.Encoding.UTF8.GetBytes(Reply);
                    context.Response.Close(reply, false);
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        public void Dispose()
        {
            // Closing the listener makes GetContext throw, and the catches in Serve end the
            // thread.
            listener.Close();
        }
    }
}
