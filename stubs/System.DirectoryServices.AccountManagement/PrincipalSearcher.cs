// Stands in for System.DirectoryServices.AccountManagement.PrincipalSearcher: query by example over
// the stand-in directory file (see DirectoryFile.cs).
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalSearcher
    {
        private readonly Principal queryFilter;

        public PrincipalSearcher(Principal queryFilter)
        {
            this.queryFilter = queryFilter;
        }

        /// <summary>
        /// The principals of the filter's context and kind whose attributes match every attribute set
        /// on the filter (case-insensitive, * matching any run of characters).
        /// </summary>
        public PrincipalSearchResult<Principal> FindAll()
        {
            bool groups = queryFilter is GroupPrincipal;
            var conditions = queryFilter.Attributes.Where(a => a.Value != null)
                .Select(a => new { a.Key, Pattern = new Regex("^" + Regex.Escape(a.Value!).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase) })
                .ToList();
            return new PrincipalSearchResult<Principal>(queryFilter.Context.Domain.Objects
                .Where(o => o.IsGroup == groups && conditions.All(c => o.Attributes.TryGetValue(c.Key, out string? v) && c.Pattern.IsMatch(v)))
                .Select(o => Principal.Create(queryFilter.Context, o))
                .ToList());
        }
    }
}
