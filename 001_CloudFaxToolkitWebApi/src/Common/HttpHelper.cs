/*
 * Serializes an ApiResult to JSON and wraps it in an HTTP response body. The response keeps its
 * default 200 status, so any success or failure reaches the client only inside the JSON.
 */
using SELVILOR.SDK.Common;
using CloudFaxToolkit.SDK.Models;
using System.Net.Http;
using System.Text;

namespace CloudFaxToolkit.WebApi.Common
{
    internal class HttpHelper
    {
        /// <summary>
        /// Create HttpResponseMessage request
        /// </summary>
        /// <param name="apiResult"></param>
        /// <returns>HttpResponseMessage</returns>
        internal static HttpResponseMessage CreateResponse<T>(ApiResult<T> apiResult)
        {
            // Serialize json string
            string jsonResultString = JSONSerializerHelper.SerializeToString(apiResult);

            // Set http response
            HttpResponseMessage httpResponse = new HttpResponseMessage();
            // StringContent sets the Content-Type header to application/json with a UTF-8 charset
            // to match this encoding.
            httpResponse.Content = new StringContent(jsonResultString, Encoding.UTF8, "application/json");
            return httpResponse;
        }
    }
}
