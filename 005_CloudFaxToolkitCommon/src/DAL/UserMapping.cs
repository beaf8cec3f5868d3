/*
 * Pairs a mapping value with a user id that defaults to a new random Guid.
 */
using System;

namespace CloudFaxToolkit.Common.DAL
{
    public class UserMapping
    {
        public string MappingValue { get; set; } = "";
        public Guid WfUserId { get; set; } = Guid.NewGuid();
    }
}
