using SELVILOR.SDK.Models;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common
{
    /// <summary>
    /// Group Config base interface
    /// </summary>
    public interface iAdGroup
    {
        /// <summary>
        /// Implemented by AclGroupConfig and GroupConfig, both serializable config types.
        /// </summary>
        string GroupName { get; set; }
        string DomainName { get; set; } // Name of the domain where the item was found. can be null if the same as the server().
    }

}
