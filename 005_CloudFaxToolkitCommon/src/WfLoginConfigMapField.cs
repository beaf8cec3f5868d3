/*
 * Fields of a login configuration that can be mapped, numbered 0 to 4 by position.
 */
namespace CloudFaxToolkit.Common
{
    public enum WfLoginConfigMapField
    {
        Id,
        NameId,
        UserName,
        EmrUserId,
        EmrGroupId
    }
}
