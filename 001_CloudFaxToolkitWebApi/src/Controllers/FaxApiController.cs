/*
 * Exposes three POST routes under API/FAX. Each calls a matching FaxHelper method with no
 * arguments and returns its ApiResult as JSON through HttpHelper.CreateResponse. None of these
 * methods reads or passes on anything from the request, and the controller keeps no state.
 */
using CloudFaxToolkit.SDK.Models;
using CloudFaxToolkit.WebApi.Common;
using System.Net.Http;
using System.Web.Http;

namespace CloudFaxToolkit.WebApi.Controllers
{
    /// <summary>
    /// HTTP Web API controller
    /// Handles HTTP calls for API requests to the "API/Fax/" controller.
    /// </summary>
    public class FaxApiController : ApiController
    {
        #region API Methods

        [Route("API/FAX/FaxSendFromLogin"), HttpPost]
        public HttpResponseMessage FaxSendFromLogin()
        {
            return HttpHelper.CreateResponse(FaxHelper.FaxSendFromLogin());
        }

        /// <summary>
        /// Clients must use the route string, which differs from the C# method name.
        /// </summary>
        [Route("API/FAX/OutboundFaxInfoListForLoginGet"), HttpPost]
        public HttpResponseMessage FaxInfoOutboundListForLoginGet()
        {
            return HttpHelper.CreateResponse(FaxHelper.OutboundFaxInfoListForLoginGet());
        }

        [Route("API/FAX/FaxDocumentGet"), HttpPost]
        public HttpResponseMessage FaxDocumentGet()
        {
            return HttpHelper.CreateResponse(FaxHelper.FaxDocumentGet());
        }
        #endregion
    }
}
