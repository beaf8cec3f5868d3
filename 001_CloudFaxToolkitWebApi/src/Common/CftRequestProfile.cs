/*
 * Pairs a login profile with typed request parameters of T so both travel as one object; the
 * parameterless constructor leaves both null, and the other stores the two given references.
 */
using CloudFaxToolkit.SDK.Models;

namespace CloudFaxToolkit.WebApi.Common
{
    public class CftRequestProfile<T>
    {
        public CftLoginProfile CftLoginProfile { get; set; }
        public ApiReqParams<T> ApiReqParameters { get; set; }

        public CftRequestProfile() { }

        public CftRequestProfile(CftLoginProfile cftLoginProfile, ApiReqParams<T> apiReqParameters)
        {
            this.CftLoginProfile = cftLoginProfile;
            this.ApiReqParameters = apiReqParameters;
        }
    }
}
