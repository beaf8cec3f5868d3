// Stands in for System.DirectoryServices.AccountManagement.PrincipalSearchResult<T>: the principals a
// search or a membership query of the stand-in directory found.
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalSearchResult<T> : IEnumerable<T>
    {
        private readonly IEnumerable<T> results;

        internal PrincipalSearchResult(IEnumerable<T> results)
        {
            this.results = results;
        }

        public IEnumerator<T> GetEnumerator() => results.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
