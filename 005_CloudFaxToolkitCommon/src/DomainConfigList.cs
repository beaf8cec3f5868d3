/*
 * DomainConfig holds a domain name with a user name and password, and DomainConfigList is a
 * serializable container holding a list of them, empty on a new instance.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.Common
{
    [System.Serializable]
    public class DomainConfig
    {
        public string DomainName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    [System.Serializable]
    public class DomainConfigList
    {
        public List<DomainConfig> Domains = new List<DomainConfig>();
    }
}
