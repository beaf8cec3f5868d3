/*
 * Two login info attributes, EmrUserId at 0 and EmrGroupId at 1, numbered by position.
 */
namespace CloudFaxToolkit.Common
{
    public enum LoginInfoMappingAttribute
    {
        EmrUserId,
        EmrGroupId
    }
}
