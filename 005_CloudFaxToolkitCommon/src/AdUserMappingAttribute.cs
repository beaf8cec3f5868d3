/*
 * User attributes that can be mapped; no values are given, so each member's number is its position
 * from 0 (Description is 0, extensionAttribute15 is 27), and inserting a member shifts every later
 * number.
 */
namespace CloudFaxToolkit.Common
{
    public enum AdUserMappingAttribute
    {
        Description,
        DisplayName,
        DistinguishedName,
        EmailAddress,
        EmployeeId,
        GivenName,
        MiddleName,
        Name,
        SamAccountName,
        Sid,
        Surname,
        UserPrincipalName,
        VoiceTelephoneNumber,
        extensionAttribute1,
        extensionAttribute2,
        extensionAttribute3,
        extensionAttribute4,
        extensionAttribute5,
        extensionAttribute6,
        extensionAttribute7,
        extensionAttribute8,
        extensionAttribute9,
        extensionAttribute10,
        extensionAttribute11,
        extensionAttribute12,
        extensionAttribute13,
        extensionAttribute14,
        extensionAttribute15

    }
}
