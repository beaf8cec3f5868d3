namespace CloudFaxToolkit.Common
{
    public interface iAdGroup
    {
        string GroupName { get; set; }
        string DomainName { get; set; }
    }
}
