/*
 * Serializable container for a list of ACL group configurations; a new instance starts with an
 * empty list.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class AclGroupConfigList
    {
        public List<AclGroupConfig> Groups = new List<AclGroupConfig>();
    }
}
