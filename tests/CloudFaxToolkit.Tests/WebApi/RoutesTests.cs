extern alias WebApi;

using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using AppConfig = WebApi::CloudFaxToolkit.WebApi.Config.AppConfig;
using WebApiConfig = WebApi::CloudFaxToolkit.WebApi.WebApiConfig;

namespace CloudFaxToolkit.Tests.WebApi
{
    /// <summary>
    /// The site as Global.asax starts it (routes, then AppConfig.Init with no SQL Server), served in
    /// memory. Each request runs with an HttpContext as under fastcgi-mono-server4, where the caller's
    /// Windows identity (LogonUserIdentity) can't be read.
    /// </summary>
    [Collection("WebApi")]
    public class RoutesTests
    {
        static readonly HttpClient Client;

        /// <summary>
        /// One in-memory server serves the whole class. Routes are registered before
        /// AppConfig.Init, in the order Global.asax uses.
        /// </summary>
        static RoutesTests()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            AppConfig.Init();
            Client = new HttpClient(new HttpServer(config));
        }

        static HttpResponseMessage Post(string path, string body = null)
        {
            var url = "http://localhost/" + path;
            // Each request gets its own HttpContext with no Windows identity behind it, as under
            // fastcgi-mono-server4.
            HttpContext.Current = new HttpContext(new HttpRequest("", url, ""), new HttpResponse(TextWriter.Null));
            return Client.PostAsync(url, new StringContent(body ?? "", Encoding.UTF8, "application/json")).Result;
        }

        static JObject Json(HttpResponseMessage response)
        {
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void Ping_AnswersUp_WithNoOptionalClientFeatures()
        {
            var response = Post("API/Mgt/Ping");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var json = Json(response);
            Assert.True((bool)json["Success"]);
            Assert.True((bool)json["Result"]["IsUp"]);
            // Ping reports each optional client feature as unsupported.
            Assert.False((bool)json["Result"]["SupportsPrintDriverSettings"]);
            Assert.False((bool)json["Result"]["SupportsExtendedCoversheetFields"]);
            Assert.False((bool)json["Result"]["SupportsSplitProfileGet"]);
        }

        [Fact]
        public void EveryRoute_TakesPostOnly()
        {
            var routes = new[] { "API/Mgt/Ping", "API/Mgt/Authenticate", "API/Mgt/CftLoginGet", "API/Mgt/FaxLinesForLoginGet",
                "API/Mgt/ContactsForLoginGet", "API/Mgt/CoverPagesForLoginGet", "API/Mgt/FaxLineForLoginGet", "API/Mgt/CftLoginProfileGet",
                "API/FAX/FaxSendFromLogin", "API/FAX/OutboundFaxInfoListForLoginGet", "API/FAX/FaxDocumentGet" };

            foreach (var route in routes)
            {
                // GET on each known route gives 405, while an unknown POST below gives 404. That
                // shows these routes exist but take POST only.
                Assert.Equal(HttpStatusCode.MethodNotAllowed, Client.GetAsync("http://localhost/" + route).Result.StatusCode);
            }
            Assert.Equal(HttpStatusCode.NotFound, Post("API/Mgt/Unknown").StatusCode);
        }

        [Fact]
        public void FaxLineForLoginGet_WithoutFaxLineId_IsRefusedBeforeTheLogin()
        {
            // With no body, the missing FaxLineId is reported before any login lookup that would
            // need the Windows identity.
            var json = Json(Post("API/Mgt/FaxLineForLoginGet"));

            Assert.False((bool)json["Success"]);
            Assert.Equal("FaxLineId is required.", (string)json["ErrorString"]);
        }

        [Fact]
        public void WithoutWindowsIdentity_FaxSendFromLoginAnswersAFailedResult_TheMgtRoutesFail()
        {
            var send = Post("API/FAX/FaxSendFromLogin", "{\"Application\":\"CloudFax\",\"Parameters\":{\"OutboundFaxInfo\":{\"TermNumber\":\"5551234567\"}}}");

            // A failed send still answers 200, with Success and Queued false. Authenticate instead
            // lets the missing identity surface as 500.
            Assert.Equal(HttpStatusCode.OK, send.StatusCode);
            var json = Json(send);
            Assert.False((bool)json["Success"]);
            Assert.Contains("Error creating fax.", (string)json["ErrorString"]);
            Assert.False((bool)json["Result"]["Queued"]);

            Assert.Equal(HttpStatusCode.InternalServerError, Post("API/Mgt/Authenticate").StatusCode);
        }
    }
}
