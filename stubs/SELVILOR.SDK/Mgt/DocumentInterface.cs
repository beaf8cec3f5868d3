// Stands in for the cloud fax service's client SDK, which can't be had here.
using SELVILOR.SDK.Models;

namespace SELVILOR.SDK.Mgt
{
    /// <summary>
    /// The document calls' settings; none of its calls is made by the toolkit.
    /// </summary>
    public static class DocumentInterface
    {
        public static string RestUrlTemplate { get; set; }
        public static AppType AppType { get; set; }
    }
}
