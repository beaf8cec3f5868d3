using CloudFaxToolkit.SDK.Models;
using CloudFaxToolkit.WebApi.Common;
using CloudFaxToolkit.WebApi.Config;
using System.Net.Http;
using System.Web.Http;

namespace CloudFaxToolkit.WebApi.Controllers
{
    /// <summary>
    /// CloudFax management api controller
    /// Handles HTTP calls for API requests to the "API/Mgt/" controller.
    /// </summary>
    public class MgtApiController : ApiController
    {
        #region API Methods

        /// <summary>
        /// Ping - confirms connectivity and provides its version.
        /// </summary>
        /// <returns>JSON serialized ResultPing</returns>
        [Route("API/Mgt/Ping"), HttpPost]
        public HttpResponseMessage Ping()
        {
            // Every action in this controller answers through HttpHelper.CreateResponse, so
            // callers always get JSON with status 200 and must read the success flag in the body.
            var apiResult = MgtHelper.Ping();
            //  Build the HTTP Response Message
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(apiResult);
            return httpResponse;
        }

        /// <summary>
        /// Web API attribute routes match case-insensitively, so "API/Mgt" and the fax controller's
        /// "API/FAX" prefixes share the same "API" segment.
        /// </summary>
        [Route("API/Mgt/Authenticate"), HttpPost]
        public HttpResponseMessage Authenticate()
        {
            var apiResult = MgtHelper.Authenticate();
            //  Build the HTTP Response Message
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(apiResult);
            return httpResponse;
        }

        [Route("API/Mgt/CftLoginGet"), HttpPost]
        public HttpResponseMessage CftLoginGet()
        {
            var apiResult = MgtHelper.CftLoginGet();
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(apiResult);
            return httpResponse;
        }


        /// <summary>
        /// This action and the contacts and cover pages actions pass null as the single argument to
        /// their MgtHelper methods.
        /// </summary>
        [Route("API/Mgt/FaxLinesForLoginGet"), HttpPost]
        public HttpResponseMessage FaxLinesForLoginGet()
        {
            //  Build the HTTP Response Message
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(MgtHelper.FaxLinesForLoginGet(null));
            return httpResponse;
        }


        /// <summary>
        /// The public URL is ContactsForLoginGet even though the method is named ContactsGet;
        /// renaming the method does not change the route.
        /// </summary>
        [Route("API/Mgt/ContactsForLoginGet"), HttpPost]
        public HttpResponseMessage ContactsGet()
        {
            //  Build the HTTP Response Message
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(MgtHelper.ContactsForLoginGet(null));
            return httpResponse;
        }


        [Route("API/Mgt/CoverPagesForLoginGet"), HttpPost]
        public HttpResponseMessage CoverPagesForLoginGet()
        {
            //  Build the HTTP Response Message
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(MgtHelper.CoverPagesForLoginGet(null));
            return httpResponse;
        }

        [Route("API/Mgt/FaxLineForLoginGet"), HttpPost]
        public HttpResponseMessage FaxLineForLoginGet()
        {
            //  Build the HTTP Response Message
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(MgtHelper.FaxLineForLoginGet());
            return httpResponse;
        }
        
        [Route("API/Mgt/CftLoginProfileGet"), HttpPost]
        public HttpResponseMessage CftLoginProfileGet()
        {
            var apiResult = MgtHelper.CftLoginProfileGet();
            //  Build the HTTP Response Message
            HttpResponseMessage httpResponse = HttpHelper.CreateResponse(apiResult);
            return httpResponse;
        }
        #endregion
    }
}
