// Stands in for the cloud fax service's client SDK, which can't be had here.
using SELVILOR.SDK.Models;

namespace SELVILOR.SDK.Mgt.Internal
{
    /// <summary>
    /// The settings of the fax management calls, which FaxManagementInterface makes.
    /// </summary>
    public static class FaxManagementInterfaceRaw
    {
        public static string RestUrlTemplate { get; set; }
        public static AppType AppType { get; set; }
        public static string AppSource { get; set; }
    }
}
