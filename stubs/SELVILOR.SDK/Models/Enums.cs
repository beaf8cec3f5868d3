// Stands in for the cloud fax service's client SDK, which can't be had here.
using System;

namespace SELVILOR.SDK.Models
{
    /// <summary>
    /// What an ACL entry grants rights on. Product and Account entries name their fax line or
    /// account in EntityId; Admin grants the whole account. The numbers are stored as int by
    /// the callers' caches (cover page RefEntityType).
    /// </summary>
    public enum ACLType
    {
        Login = 0,
        Product = 1,
        Account = 2,
        Admin = 3,
        APPLICATION = 4,
        Basic = 5
    }

    /// <summary>
    /// Role levels in rising order of rights: callers compare them (a role below SendOnly is not
    /// one the user sync may give, Manager and above manage a fax line).
    /// </summary>
    public enum UserRoleLevel
    {
        READ_ONLY_ADMIN = 0,
        SendOnly = 1,
        Manager = 2,
        Admin = 3,
        SysAdmin = 4
    }

    /// <summary>
    /// The outcome of one fax call. Success is 0: the callers' databases keep the number and
    /// take any other value as a failed transmission.
    /// </summary>
    public enum CallResult
    {
        Success = 0,
        Unknown = 1,
        Pending = 2,
        Sending = 3,
        Failed = 4,
        BadNumber = 5,
        InvalidNumber = 6,
        Busy = 7,
        NoAnswer = 8,
        NoFaxDevice = 9,
        ConnectionIterrupt = 10,
        Cancelled = 11,
        Removed = 12
    }

    /// <summary>
    /// The application whose own state a fax carries (see ApplicationState).
    /// </summary>
    public enum ApplicationName
    {
        cft = 0,
        RightFax = 1
    }

    /// <summary>
    /// The state a fax has for one application. A fax no application has marked is in
    /// Complete_Sent_GotResult (outbound) or Complete_Received_GotResult (inbound) for every
    /// application; the others are what an application sets on it.
    /// </summary>
    public enum ApplicationState
    {
        Complete_Sent_GotResult = 0,
        Complete_Received_GotResult = 1,
        CloudFaxToolkit_Sent_GotResult_SyncSkip = 2,
        CloudFaxToolkit_Sent_GotResult_Claimed_Synced = 3,
        CloudFaxToolkit_Received_GotResult_Claimed_Synced = 4,
        PendingNotification = 5,
        Success = 6
    }

    /// <summary>
    /// Direction of a fax. Sent is another name for Outbound.
    /// </summary>
    public enum Direction
    {
        Inbound = 0,
        Outbound = 1,
        Sent = Outbound
    }

    /// <summary>
    /// Format of a fax document asked for.
    /// </summary>
    public enum FileFormat
    {
        Tiff = 0,
        TiffG4 = 1,
        PdfFromRaw = 2
    }

    /// <summary>
    /// Status of a fax at the service. All three are final.
    /// </summary>
    public enum FaxStatus
    {
        Completed = 0,
        Failed = 1,
        Error = 2
    }

    /// <summary>
    /// Kind of product on an account: F2E products are fax lines; the others are not.
    /// </summary>
    public enum ProductType
    {
        F2E = 0,
        Feature = 1,
        VBad = 2
    }

    /// <summary>
    /// Who sees a contact: everyone on the account (Domain), or only its owner, a login or a
    /// fax line (Private).
    /// </summary>
    public enum ContactVisibility
    {
        Private = 0,
        Domain = 1
    }

    /// <summary>
    /// The kind of client application calling the service.
    /// </summary>
    public enum AppType
    {
        CFT = 0
    }

    /// <summary>
    /// What a BulkLoader loads. Account loads the account's profile (its cover pages).
    /// </summary>
    [Flags]
    public enum LoadOptions
    {
        Account = 1,
        Products = 2,
        Logins = 4
    }
}
