using System;

namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// A cover page (FaxCoverPageCache), global or belonging to the fax line RefEntityId names.
    /// </summary>
    public class CoverPage
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string HtmlContent { get; set; }
        public Guid RefEntityId { get; set; }
        public ACLType RefEntityType { get; set; }
    }
}
