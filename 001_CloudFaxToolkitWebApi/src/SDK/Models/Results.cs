/*
 * Each class is the data part of one API route's answer, carried as the Result of an ApiResult.
 * Every constructor only stores its arguments, so a null or empty list passes through unchanged.
 * The profile result bundles the login, fax lines, contacts and cover pages that the other results
 * each carry alone.
 */
using System.Collections.Generic;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// API/Mgt/Ping: the service answers, and which optional client features it offers.
    /// </summary>
    public class ResultPing
    {
        public bool IsUp { get; set; }
        /// <summary>
        /// The constructor sets only IsUp, so these three flags stay false unless the caller sets
        /// them after construction.
        /// </summary>
        public bool SupportsPrintDriverSettings { get; set; }
        public bool SupportsExtendedCoversheetFields { get; set; }
        public bool SupportsSplitProfileGet { get; set; }

        public ResultPing(bool isUp)
        {
            this.IsUp = isUp;
        }
    }

    /// <summary>
    /// API/Mgt/Authenticate: whether the caller has a toolkit login.
    /// </summary>
    public class ResultAuthenticate
    {
        public bool Authenticated { get; set; }

        /// <summary>
        /// This answer is separate from ApiResult.Success, which reports whether the call itself
        /// worked, so a call can succeed and still answer false here.
        /// </summary>
        public ResultAuthenticate(bool authenticated)
        {
            this.Authenticated = authenticated;
        }
    }

    public class ResultCftLoginGet
    {
        public CftLogin CftLogin { get; set; }

        public ResultCftLoginGet(CftLogin cftLogin)
        {
            this.CftLogin = cftLogin;
        }
    }

    /// <summary>
    /// Holds all of the login's fax lines, while ResultFaxLineForLoginGet below holds a single one.
    /// </summary>
    public class ResultFaxLinesForLoginGet
    {
        public List<FaxLine> FaxLines { get; set; }

        public ResultFaxLinesForLoginGet(List<FaxLine> faxLines)
        {
            this.FaxLines = faxLines;
        }
    }

    public class ResultFaxLineForLoginGet
    {
        public FaxLine FaxLine { get; set; }

        public ResultFaxLineForLoginGet(FaxLine faxLine)
        {
            this.FaxLine = faxLine;
        }
    }

    public class ResultContactsForLoginGet
    {
        public List<Contact> Contacts { get; set; }

        public ResultContactsForLoginGet(List<Contact> contacts)
        {
            this.Contacts = contacts;
        }
    }

    public class ResultCoverPagesForLoginGet
    {
        public List<CoverPage> CoverPages { get; set; }

        public ResultCoverPagesForLoginGet(List<CoverPage> coverPages)
        {
            this.CoverPages = coverPages;
        }
    }

    public class ResultCftLoginProfileGet
    {
        public CftLoginProfile CftLoginProfile { get; set; }

        /// <summary>
        /// The profile keeps the same list references it is given, not copies, so later changes the
        /// caller makes to those lists also show in the profile.
        /// </summary>
        public ResultCftLoginProfileGet(CftLogin cftLogin, List<FaxLine> faxLines, List<Contact> contacts, List<CoverPage> coverPages)
        {
            this.CftLoginProfile = new CftLoginProfile(cftLogin, faxLines, contacts, coverPages);
        }
    }

    /// <summary>
    /// API/FAX/FaxSendFromLogin: whether the fax was queued for the service to send.
    /// </summary>
    public class ResultFaxSendFromLogin
    {
        public bool Queued { get; set; }

        public ResultFaxSendFromLogin(bool queued)
        {
            this.Queued = queued;
        }
    }

    /// <summary>
    /// API/FAX/OutboundFaxInfoListForLoginGet; the route answers no result yet.
    /// </summary>
    public class ResultOutboundFaxInfoListForLoginGet
    {
    }

    /// <summary>
    /// API/FAX/FaxDocumentGet; the route answers no result yet.
    /// </summary>
    public class ResultFaxDocumentGet
    {
    }
}
