/*
 * Serializable configuration linking a group name and optional domain to a product by Id, with a
 * feedback flag and a note. The product name is resolved from AppConfig.Products at read time and
 * is not stored.
 */
using SELVILOR.SDK.Models;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class GroupConfig : iAdGroup
    {
        public string GroupName { get; set; }
        public bool UseFeedback { get; set; }
        public Guid ProductId { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// This property is get-only, so XmlSerializer skips it. A missing product makes
        /// FirstOrDefault return null, and the .Name access throws; a null product list makes the
        /// lookup throw. Both cases are caught and return the placeholder text.
        /// </summary>
        public string ProductName
        {
            get
            {
                string retVal;
                try
                {
                    retVal = AppConfig.Products.FirstOrDefault(i => i.Id == ProductId).Name;
                }
                catch
                {
                    retVal = "Error Retrieving Product";
                }
                return retVal;
            }
        }
        public string DomainName { get; set; } = null;

        /// <summary>
        /// This field is excluded from both binary and XML serialization, so it holds runtime state
        /// only and is false after loading.
        /// </summary>
        [NonSerializedAttribute]
        [XmlIgnore]
        public bool InActiveDirectory = false;

        public GroupConfig()
        {
        }

        public GroupConfig(string groupName, Guid productId, bool useFeedBack, string domainName)
        {
            GroupName = groupName;
            ProductId = productId;
            UseFeedback = useFeedBack;
            DomainName = domainName;
        }
    }
}
