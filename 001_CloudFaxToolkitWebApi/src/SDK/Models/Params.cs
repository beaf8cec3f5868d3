using System;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// The parameters of API/FAX/FaxSendFromLogin.
    /// </summary>
    public class ParamsFaxSendFromLogin
    {
        public OutboundFaxInfo OutboundFaxInfo { get; set; }
    }

    /// <summary>
    /// The parameters of API/Mgt/FaxLineForLoginGet.
    /// </summary>
    public class ParamsFaxLineForLoginGet
    {
        public Guid FaxLineId { get; set; }
    }
}
