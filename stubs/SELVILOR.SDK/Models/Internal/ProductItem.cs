// Stands in for the cloud fax service's client SDK, which can't be had here.
using System;

namespace SELVILOR.SDK.Models.Internal
{
    /// <summary>
    /// A fax line named by the fax management calls (FaxManagementInterface.GetProductsByStatus).
    /// </summary>
    public class ProductItem
    {
        public Guid Id { get; set; }
    }
}
