using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CloudFaxToolkit.Common
{
    /// <summary>
    /// Merges a freshly loaded ACL group list with the groups currently displayed.
    /// </summary>
    public static class AdSyncGroupMerge
    {
        /// <summary>
        /// Builds the merged ACL group list: every authoritative group that is
        /// not one of <paramref name="displayedOriginals"/> (matched by reference
        /// identity), followed by all of <paramref name="currentGridGroups"/>.
        /// </summary>
        public static List<AclGroupConfig> Merge(
            List<AclGroupConfig> authoritative,
            IEnumerable<AclGroupConfig> displayedOriginals,
            IEnumerable<AclGroupConfig> currentGridGroups)
        {
            List<AclGroupConfig> merged = new List<AclGroupConfig>();

            // Membership is by reference, so a displayed group is dropped from the authoritative
            // list even if its values were edited. A null sequence counts as empty.
            HashSet<AclGroupConfig> originalRefs = new HashSet<AclGroupConfig>(
                displayedOriginals ?? Enumerable.Empty<AclGroupConfig>(),
                ReferenceEqualityComparer<AclGroupConfig>.Instance);

            // Order is kept: surviving authoritative groups first, then grid groups. Duplicates
            // within either input are not removed.
            if (authoritative != null)
            {
                foreach (AclGroupConfig group in authoritative)
                {
                    if (!originalRefs.Contains(group))
                        merged.Add(group);
                }
            }

            if (currentGridGroups != null)
                merged.AddRange(currentGridGroups);

            return merged;
        }
    }

    /// <summary>
    /// Equality comparer that treats two instances as equal only when they are
    /// the same reference, irrespective of any Equals/GetHashCode overrides on T.
    /// </summary>
    internal sealed class ReferenceEqualityComparer<T> : IEqualityComparer<T>
        where T : class
    {
        /// <summary>
        /// Single shared instance; the comparer holds no state.
        /// </summary>
        public static readonly ReferenceEqualityComparer<T> Instance = new ReferenceEqualityComparer<T>();

        private ReferenceEqualityComparer()
        {
        }

        public bool Equals(T x, T y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            // Identity hash, matching Equals and ignoring any GetHashCode override on T.
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
