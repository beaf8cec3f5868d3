// Stands in for the cloud fax service's client SDK, which can't be had here.
namespace SELVILOR.SDK.Models
{
    /// <summary>
    /// The answer of every SDK call. Success tells whether the service did what was asked;
    /// on failure ErrorString says why and InfoString where.
    /// </summary>
    public class ApiResult<T>
    {
        public bool Success { get; private set; }
        public string ErrorString { get; private set; }
        public string InfoString { get; private set; }
        public T Result { get; private set; }

        internal ApiResult(bool success, string errorString, string infoString, T result)
        {
            Success = success;
            ErrorString = errorString;
            InfoString = infoString;
            Result = result;
        }
    }

    /// <summary>
    /// One page of a paged search. PageNumber counts from 1.
    /// </summary>
    public class Page<T>
    {
        public System.Collections.Generic.List<T> Items { get; set; } = new System.Collections.Generic.List<T>();
        public int? TotalItems { get; set; }
        public int PageNumber { get; set; }
    }
}
