/*
 * Thirteen kinds of configuration, numbered 0 to 12 without gaps, so each value also matches its
 * position.
 */
using System;

namespace CloudFaxToolkit.Common
{
    public enum ConfigType
    {
        Inbound = 0,
        AllowedSenderSync = 1,
        UserSync = 2,
        Domain = 3,
        SmtpClient = 4,
        InboundEmailMessage = 5,
        Global = 6,
        Version = 7,
        OutboundSync = 8,
        RfConnect = 9,
        Outbound = 10,
        Archiver = 11,
        PrintDriver = 12
    }
}
